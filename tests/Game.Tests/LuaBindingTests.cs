/*
 * Exercises ChangeNumber both directly and through the SLua bindings, and checks that
 * ClientDefine's static fields can be read and written from Lua. The direct test advances time
 * with Host.Frame and reads the Text component that ChangeNumber.Get leaves on the object, with
 * sPreStr as the prefix. The Lua tests run scripts in a fresh LuaState and compare what they leave
 * in Lua globals or in the C# statics.
 */
using System;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class LuaBindingTests : SceneTest
    {
        [Fact]
        public void ChangeNumberCountsOneIntervalAStep()
        {
            var go = new GameObject("score");
            var number = ChangeNumber.Get(go);
            var steps = new List<float>();
            number.stepcallback = (o, value, s) => steps.Add(value);
            number.sPreStr = "x";
            number.interValTime = 0.1f;
            number.StartChange(0, 1, 0.5f);
            var text = go.GetComponent<Text>();
            Assert.Equal("x0", text.text);
            // With a 0.1 s interval, 0.06 s is not enough for a step; a second 0.06 s frame (0.12
            // s in total) produces the first step, 0.5.
            Host.Frame(0.06f);
            Assert.Equal("x0", text.text);
            Host.Frame(0.06f);
            Assert.Equal("x0.5", text.text);
            number.SetPause(true);
            // Three paused 0.1 s frames leave the text unchanged; three more after unpausing reach
            // the end value 1.
            Frames(3, 0.1f);
            Assert.Equal("x0.5", text.text);
            number.SetPause(false);
            Frames(3, 0.1f);
            Assert.Equal("x1", text.text);
            // The start value 0 never reaches the step callback; only the two steps do.
            Assert.Equal(new[] { 0.5f, 1f }, steps);
        }

        [Fact]
        public void ChangeNumberFromLua()
        {
            var lua = new LuaState();
            var go = new GameObject("score");
            ((LuaFunction)lua.doString(@"return function(go)
  steps = {}
  number = ChangeNumber.Get(go)
  number.sPreStr = 'S'
  number.interValTime = 0.1
  number.interValStep = 3
  assert(number.sPreStr == 'S' and number.interValStep == 3 and math.abs(number.interValTime - 0.1) < 1e-6)
  f = function(o, v, s) assert(o == go) steps[#steps + 1] = 'f' .. v end
  g = function(o, v, s) steps[#steps + 1] = 'g' .. v end
  number.stepcallback = f
  number.stepcallback = {'+=', g}
  number:StartChange(0, 3, 1)
end")).call(go);
            Assert.Equal("S0", go.GetComponent<Text>().text);
            // After one 0.1 s frame both f and g have run once (f1.0 g1.0); removing f with the
            // '-=' form leaves only g for the second frame, and the paused third frame adds
            // nothing.
            Host.Frame(0.1f);
            lua.doString("number.stepcallback = {'-=', f}");
            Host.Frame(0.1f);
            lua.doString("number:SetPause(true)");
            Host.Frame(0.1f);
            Assert.Equal("f1.0 g1.0 g2.0", lua.doString("return table.concat(steps, ' ')"));
            // The callback is write-only from Lua: reading it raises an error that names the
            // member.
            Assert.Contains("stepcallback", Assert.Throws<Exception>(() => lua.doString("return number.stepcallback")).Message);
        }

        [Fact]
        public void ClientDefineFromLua()
        {
            var lua = new LuaState();
            // Writing each listed field back to itself shows that every one has both a Lua getter
            // and a Lua setter.
            lua.doString(@"for _, name in ipairs({'bInited', 'IOS_GREEN_TIME', 'APP_NAME', 'LUA_NAME', 'LOCAL_PROGRAM_VERSION',
    'LOCAL_SOURCE_VERSION', 'VERSION_CODE', 'VERSION_SERVER_IP', 'LOGIN_SERVER_IP', 'LOGIN_SERVER_PORT',
    'GAME_IN_DEVELOPING', 'THIRD_PARTY_SDK', 'LUA_MODULE', 'bEnableLog', '_IsFirstUseStreamingAssets',
    '_OpenGuideFlag', '_ShowGuideSwitch', '_OpenNotice', '_DoNotCheckVersion', '_LoginType'}) do
  ClientDefine[name] = ClientDefine[name]
end
ClientDefine.APP_NAME = 'from lua'
ClientDefine.LOGIN_SERVER_PORT = 9001
ClientDefine.THIRD_PARTY_SDK = true");
            Assert.Equal(("from lua", 9001, true), (ClientDefine.APP_NAME, ClientDefine.LOGIN_SERVER_PORT, ClientDefine.THIRD_PARTY_SDK));

            ClientDefine._LoginType = 7;
            ClientDefine.IOS_GREEN_TIME = new DateTime(2030, 5, 6);
            // Values set in C# are visible to Lua at once, and Lua numbers come back as double.
            Assert.Equal(7.0, lua.doString("return ClientDefine._LoginType"));
            Assert.Equal((double)(int)ClientDefine.PLAT_FORM_TYPE, lua.doString("return ClientDefine.PLAT_FORM_TYPE"));
            Assert.Equal("Game", lua.doString("return ClientDefine.PROJECT_NAME"));
            // The DateTime travels out to a Lua global and back unchanged.
            lua.doString("greenTime = ClientDefine.IOS_GREEN_TIME");
            ClientDefine.IOS_GREEN_TIME = DateTime.MinValue;
            lua.doString("ClientDefine.IOS_GREEN_TIME = greenTime");
            Assert.Equal(new DateTime(2030, 5, 6), ClientDefine.IOS_GREEN_TIME);

            // PROJECT_NAME and PLAT_FORM_TYPE are read-only from Lua, and the error message names
            // the field.
            foreach (var name in new[] { "PROJECT_NAME", "PLAT_FORM_TYPE" })
                Assert.Contains(name, Assert.Throws<Exception>(() => lua.doString($"ClientDefine.{name} = 1")).Message);
            int code = ClientDefine.VERSION_CODE;
            // Assignments of the wrong Lua type throw, and the int field keeps its earlier value.
            Assert.Throws<Exception>(() => lua.doString("ClientDefine.VERSION_CODE = 'abc'"));
            Assert.Throws<Exception>(() => lua.doString("ClientDefine.bEnableLog = 1"));
            Assert.Equal(code, ClientDefine.VERSION_CODE);
        }
    }
}
