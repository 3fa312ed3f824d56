/*
 * Exposes the ChangeNumber component to Lua scripts through SLua. Each static callback reads its
 * arguments off the Lua stack, forwards them to a ChangeNumber instance or to the static Get, and
 * pushes true before any result. reg builds the Lua type table and wires the three methods and
 * four properties to these callbacks. Instance callbacks take the object from stack slot 1 and
 * their arguments from slot 2 onward. Any exception while reading or calling is handed to error(l,
 * e), and its return value goes back to Lua.
 */
using LuaInterface;
using SLua;
using System;
using UnityEngine;
public class Lua_ChangeNumber : LuaObject
{

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int StartChange(IntPtr l)
    {
        try
        {
            // Slot 1 holds the target object, so the three float arguments start at slot 2. A
            // missing or non-float argument throws before StartChange runs, and the call goes to
            // the catch block.
            ChangeNumber self = (ChangeNumber)checkSelf(l);
            System.Single a1;
            checkType(l, 2, out a1);
            System.Single a2;
            checkType(l, 3, out a2);
            System.Single a3;
            checkType(l, 4, out a3);
            self.StartChange(a1, a2, a3);
            // Only the success flag is pushed, so 1 is returned as the count of values left on the
            // Lua stack.
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int SetPause(IntPtr l)
    {
        try
        {
            ChangeNumber self = (ChangeNumber)checkSelf(l);
            System.Boolean a1;
            checkType(l, 2, out a1);
            self.SetPause(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int Get_s(IntPtr l)
    {
        try
        {
            UnityEngine.GameObject a1;
            // Get is static and needs no self, so its GameObject argument comes from slot 1, not
            // slot 2.
            checkType(l, 1, out a1);
            var ret = ChangeNumber.Get(a1);
            pushValue(l, true);
            pushValue(l, ret);
            // Two values are pushed, the flag and the result of Get, so 2 is returned to tell Lua
            // how many results to take.
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_stepcallback(IntPtr l)
    {
        try
        {
            ChangeNumber self = (ChangeNumber)checkSelf(l);

            ChangeNumber.stepCallBack v;
            // checkDelegate reports how the Lua side assigned. 0 replaces the delegate, 1 adds v
            // to it and 2 removes v. Any other code leaves stepcallback unchanged but still pushes
            // true.
            int op = LuaDelegation.checkDelegate(l, 2, out v);
            if (op == 0)
                self.stepcallback = v;
            else if (op == 1)
                self.stepcallback += v;
            else if (op == 2)
                self.stepcallback -= v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_interValTime(IntPtr l)
    {
        try
        {
            ChangeNumber self = (ChangeNumber)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.interValTime);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_interValTime(IntPtr l)
    {
        try
        {
            ChangeNumber self = (ChangeNumber)checkSelf(l);

            System.Single v;
            checkType(l, 2, out v);
            self.interValTime = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_interValStep(IntPtr l)
    {
        try
        {
            ChangeNumber self = (ChangeNumber)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.interValStep);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_interValStep(IntPtr l)
    {
        try
        {
            ChangeNumber self = (ChangeNumber)checkSelf(l);

            System.Single v;
            checkType(l, 2, out v);
            self.interValStep = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_sPreStr(IntPtr l)
    {
        try
        {
            ChangeNumber self = (ChangeNumber)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.sPreStr);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_sPreStr(IntPtr l)
    {
        try
        {
            ChangeNumber self = (ChangeNumber)checkSelf(l);

            System.String v;
            checkType(l, 2, out v);
            self.sPreStr = v;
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
        getTypeTable(l, "ChangeNumber");
        addMember(l, StartChange);
        addMember(l, SetPause);
        addMember(l, Get_s);
        // With a null getter, stepcallback can only be written from Lua. The true flag marks these
        // as instance members, matching accessors that read self from slot 1 through checkSelf.
        addMember(l, "stepcallback", null, set_stepcallback, true);
        addMember(l, "interValTime", get_interValTime, set_interValTime, true);
        addMember(l, "interValStep", get_interValStep, set_interValStep, true);
        addMember(l, "sPreStr", get_sPreStr, set_sPreStr, true);
        // Completes the type table opened by getTypeTable. MonoBehaviour is passed as the base
        // type, so it must come after every addMember above.
        createTypeMetatable(l, null, typeof(ChangeNumber), typeof(UnityEngine.MonoBehaviour));
    }
}
