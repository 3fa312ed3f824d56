/*
 * Lets Lua scripts read and write ClientDefine's static settings through SLua. Each get_ callback
 * pushes true, then the current static value, and returns 2. Each set_ callback converts stack
 * slot 2 to the member's type, assigns it, and pushes true alone. None of the callbacks read a
 * self object, and reg registers every member with the instance flag false, so they all sit on the
 * ClientDefine type table itself. A conversion failure or any other exception becomes a Lua error
 * through error(l, e), and the setter's assignment is then skipped.
 */
using LuaInterface;
using SLua;
using System;
using UnityEngine;
public class Lua_ClientDefine : LuaObject
{

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_bInited(IntPtr l)
    {
        try
        {
            // The leading true is a success flag, so Lua receives two values: the flag, then
            // bInited.
            pushValue(l, true);
            pushValue(l, ClientDefine.bInited);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_bInited(IntPtr l)
    {
        try
        {
            // Static setters still read the new value from slot 2, the same slot the instance
            // setters use. Nothing in these callbacks reads slot 1.
            System.Boolean v;
            checkType(l, 2, out v);
            // Assigning here changes the shared static member. Every script and every C# caller
            // reading bInited afterwards sees the new value, not a per-script copy.
            ClientDefine.bInited = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_PLAT_FORM_TYPE(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // The cast means Lua receives a plain integer rather than the C# value itself. reg
            // gives this member no setter, so scripts cannot write it back.
            pushValue(l, (int)ClientDefine.PLAT_FORM_TYPE);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_IOS_GREEN_TIME(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine.IOS_GREEN_TIME);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_IOS_GREEN_TIME(IntPtr l)
    {
        try
        {
            System.DateTime v;
            // DateTime is a struct, so it is read with checkValueType instead of checkType. A
            // wrong-typed argument throws before the assignment, and IOS_GREEN_TIME keeps its
            // previous value.
            checkValueType(l, 2, out v);
            ClientDefine.IOS_GREEN_TIME = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_PROJECT_NAME(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // PROJECT_NAME has only this getter registered, so it is read-only from Lua, even
            // though C# code can still change it.
            pushValue(l, ClientDefine.PROJECT_NAME);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_APP_NAME(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine.APP_NAME);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_APP_NAME(IntPtr l)
    {
        try
        {
            System.String v;
            // The string from slot 2 is assigned unchanged. The binding does no trimming,
            // validation or empty check, so whatever checkType returns becomes the new APP_NAME.
            checkType(l, 2, out v);
            ClientDefine.APP_NAME = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_LUA_NAME(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine.LUA_NAME);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_LUA_NAME(IntPtr l)
    {
        try
        {
            System.String v;
            checkType(l, 2, out v);
            // LUA_NAME is overwritten like APP_NAME. The change is visible to every later reader
            // of the static member, including C# code outside this binding.
            ClientDefine.LUA_NAME = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_LOCAL_PROGRAM_VERSION(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // The version strings are passed through unchanged. No parsing or comparison of
            // versions happens in this binding.
            pushValue(l, ClientDefine.LOCAL_PROGRAM_VERSION);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_LOCAL_PROGRAM_VERSION(IntPtr l)
    {
        try
        {
            System.String v;
            checkType(l, 2, out v);
            // Writing LOCAL_PROGRAM_VERSION from Lua replaces the static value directly. Callers
            // that compare versions later read whatever was stored here.
            ClientDefine.LOCAL_PROGRAM_VERSION = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_LOCAL_SOURCE_VERSION(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine.LOCAL_SOURCE_VERSION);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_LOCAL_SOURCE_VERSION(IntPtr l)
    {
        try
        {
            System.String v;
            checkType(l, 2, out v);
            // Same pattern as LOCAL_PROGRAM_VERSION. The two version strings are independent
            // members, and setting one does not touch the other.
            ClientDefine.LOCAL_SOURCE_VERSION = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_VERSION_CODE(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine.VERSION_CODE);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_VERSION_CODE(IntPtr l)
    {
        try
        {
            System.Int32 v;
            // VERSION_CODE is an Int32 on the C# side, so checkType converts the Lua value to
            // System.Int32 before the assignment. A value it cannot convert ends in the catch
            // block.
            checkType(l, 2, out v);
            ClientDefine.VERSION_CODE = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_VERSION_SERVER_IP(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine.VERSION_SERVER_IP);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_VERSION_SERVER_IP(IntPtr l)
    {
        try
        {
            System.String v;
            checkType(l, 2, out v);
            // The server address is stored as a plain string. The binding does not check its
            // format or whether it is empty.
            ClientDefine.VERSION_SERVER_IP = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_LOGIN_SERVER_IP(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine.LOGIN_SERVER_IP);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_LOGIN_SERVER_IP(IntPtr l)
    {
        try
        {
            System.String v;
            checkType(l, 2, out v);
            // Like VERSION_SERVER_IP, the login address is replaced as given. The port is a
            // separate member with its own setter.
            ClientDefine.LOGIN_SERVER_IP = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_LOGIN_SERVER_PORT(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine.LOGIN_SERVER_PORT);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_LOGIN_SERVER_PORT(IntPtr l)
    {
        try
        {
            System.Int32 v;
            // The port is read as an Int32, and the binding applies no range check. Any integer
            // that checkType accepts, including zero or a negative number, is assigned.
            checkType(l, 2, out v);
            ClientDefine.LOGIN_SERVER_PORT = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_GAME_IN_DEVELOPING(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine.GAME_IN_DEVELOPING);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_GAME_IN_DEVELOPING(IntPtr l)
    {
        try
        {
            System.Int32 v;
            // GAME_IN_DEVELOPING is an Int32, not a Boolean, so Lua must pass a number here,
            // unlike the Boolean members below.
            checkType(l, 2, out v);
            ClientDefine.GAME_IN_DEVELOPING = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_THIRD_PARTY_SDK(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine.THIRD_PARTY_SDK);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_THIRD_PARTY_SDK(IntPtr l)
    {
        try
        {
            System.Boolean v;
            // THIRD_PARTY_SDK is read with the Boolean overload of checkType, so the Lua argument
            // must convert to System.Boolean.
            checkType(l, 2, out v);
            ClientDefine.THIRD_PARTY_SDK = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_LUA_MODULE(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine.LUA_MODULE);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_LUA_MODULE(IntPtr l)
    {
        try
        {
            System.Boolean v;
            checkType(l, 2, out v);
            // LUA_MODULE follows the same Boolean pattern. The new value takes effect for any code
            // that reads the static member afterwards.
            ClientDefine.LUA_MODULE = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_bEnableLog(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine.bEnableLog);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_bEnableLog(IntPtr l)
    {
        try
        {
            System.Boolean v;
            checkType(l, 2, out v);
            // bEnableLog is a Boolean and is assigned straight from the converted argument, with
            // no side effects in the binding itself.
            ClientDefine.bEnableLog = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get__IsFirstUseStreamingAssets(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine._IsFirstUseStreamingAssets);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set__IsFirstUseStreamingAssets(IntPtr l)
    {
        try
        {
            System.Boolean v;
            checkType(l, 2, out v);
            // Members whose names start with an underscore are exposed to Lua under exactly the
            // same names, leading underscore included, as reg shows.
            ClientDefine._IsFirstUseStreamingAssets = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get__OpenGuideFlag(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine._OpenGuideFlag);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set__OpenGuideFlag(IntPtr l)
    {
        try
        {
            System.Int32 v;
            checkType(l, 2, out v);
            // _OpenGuideFlag is an Int32, so a fractional Lua number goes through checkType's
            // integer conversion before it is stored.
            ClientDefine._OpenGuideFlag = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get__ShowGuideSwitch(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine._ShowGuideSwitch);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set__ShowGuideSwitch(IntPtr l)
    {
        try
        {
            System.Int32 v;
            checkType(l, 2, out v);
            // _ShowGuideSwitch is an Int32 like _OpenGuideFlag, read from slot 2 and stored
            // unchanged.
            ClientDefine._ShowGuideSwitch = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get__OpenNotice(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine._OpenNotice);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set__OpenNotice(IntPtr l)
    {
        try
        {
            System.Int32 v;
            checkType(l, 2, out v);
            // _OpenNotice is also an Int32. The binding places no limit on which integers are
            // allowed.
            ClientDefine._OpenNotice = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get__DoNotCheckVersion(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine._DoNotCheckVersion);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set__DoNotCheckVersion(IntPtr l)
    {
        try
        {
            System.Boolean v;
            checkType(l, 2, out v);
            // _DoNotCheckVersion is a Boolean, read with the same checkType overload as the other
            // Boolean members.
            ClientDefine._DoNotCheckVersion = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get__LoginType(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, ClientDefine._LoginType);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set__LoginType(IntPtr l)
    {
        try
        {
            System.Int32 v;
            checkType(l, 2, out v);
            // _LoginType is an Int32. Its value is stored as given, and nothing here checks it
            // against a fixed set.
            ClientDefine._LoginType = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    static public void reg(IntPtr l)
    {
        // Opens the table that Lua scripts reach by the name ClientDefine. Every addMember below
        // fills it, and createTypeMetatable at the end completes it, so members must be added
        // between the two calls.
        getTypeTable(l, "ClientDefine");
        // The false flag registers each member as static, which fits getters and setters that
        // never call checkSelf.
        addMember(l, "bInited", get_bInited, set_bInited, false);
        // A null setter is what makes PLAT_FORM_TYPE read-only. PROJECT_NAME uses the same pattern
        // two lines below, and every other member has both accessors.
        addMember(l, "PLAT_FORM_TYPE", get_PLAT_FORM_TYPE, null, false);
        addMember(l, "IOS_GREEN_TIME", get_IOS_GREEN_TIME, set_IOS_GREEN_TIME, false);
        addMember(l, "PROJECT_NAME", get_PROJECT_NAME, null, false);
        addMember(l, "APP_NAME", get_APP_NAME, set_APP_NAME, false);
        addMember(l, "LUA_NAME", get_LUA_NAME, set_LUA_NAME, false);
        addMember(l, "LOCAL_PROGRAM_VERSION", get_LOCAL_PROGRAM_VERSION, set_LOCAL_PROGRAM_VERSION, false);
        addMember(l, "LOCAL_SOURCE_VERSION", get_LOCAL_SOURCE_VERSION, set_LOCAL_SOURCE_VERSION, false);
        addMember(l, "VERSION_CODE", get_VERSION_CODE, set_VERSION_CODE, false);
        addMember(l, "VERSION_SERVER_IP", get_VERSION_SERVER_IP, set_VERSION_SERVER_IP, false);
        addMember(l, "LOGIN_SERVER_IP", get_LOGIN_SERVER_IP, set_LOGIN_SERVER_IP, false);
        addMember(l, "LOGIN_SERVER_PORT", get_LOGIN_SERVER_PORT, set_LOGIN_SERVER_PORT, false);
        addMember(l, "GAME_IN_DEVELOPING", get_GAME_IN_DEVELOPING, set_GAME_IN_DEVELOPING, false);
        addMember(l, "THIRD_PARTY_SDK", get_THIRD_PARTY_SDK, set_THIRD_PARTY_SDK, false);
        addMember(l, "LUA_MODULE", get_LUA_MODULE, set_LUA_MODULE, false);
        addMember(l, "bEnableLog", get_bEnableLog, set_bEnableLog, false);
        addMember(l, "_IsFirstUseStreamingAssets", get__IsFirstUseStreamingAssets, set__IsFirstUseStreamingAssets, false);
        addMember(l, "_OpenGuideFlag", get__OpenGuideFlag, set__OpenGuideFlag, false);
        addMember(l, "_ShowGuideSwitch", get__ShowGuideSwitch, set__ShowGuideSwitch, false);
        addMember(l, "_OpenNotice", get__OpenNotice, set__OpenNotice, false);
        addMember(l, "_DoNotCheckVersion", get__DoNotCheckVersion, set__DoNotCheckVersion, false);
        addMember(l, "_LoginType", get__LoginType, set__LoginType, false);
        // MonoBehaviour is named as the base type for the ClientDefine table, as in the
        // ChangeNumber binding, even though every member registered here is static.
        createTypeMetatable(l, null, typeof(ClientDefine), typeof(UnityEngine.MonoBehaviour));
    }
}
