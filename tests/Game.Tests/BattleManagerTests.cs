/*
 * Drives BattleManager through simulated frames of keyboard and mouse input and checks which Lua
 * methods on the global Battle table it calls, with which numbers, along with its swipe direction,
 * stored positions, reset and time scale. Each test builds a fresh EventSystem and a Lua Battle
 * table whose stubs must be called as methods with an empty string and append "name number" to
 * calls. Calls joins that list and empties it, so each assertion sees only the calls since the
 * last read.
 */
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    public class BattleManagerTests : SceneTest
    {
        readonly LuaState lua = new LuaState();
        readonly EventSystem events;
        readonly BattleManager battle;

        public BattleManagerTests()
        {
            events = Make<EventSystem>();
            battle = BattleManager.getInstance();
            // The handler names, OnKeDirectionArrow included, are the ones the tests expect
            // BattleManager to call; a failed assert raises a Lua error rather than recording the
            // call.
            lua.doString(@"calls = {}
Battle = {}
for _, name in ipairs({'OnKeySpaceDown', 'OnKeDirectionArrow', 'ClickMouseDown', 'ClickScreen', 'ClickUpScreen'}) do
  Battle[name] = function(self, s, n) assert(self == Battle and s == '') calls[#calls + 1] = name .. ' ' .. n end
end");
        }

        string Calls() => (string)lua.doString("local s = table.concat(calls, ', ') calls = {} return s");

        /// <summary>
        /// Each Mouse or Key call sets the input state and then runs exactly one 1/60 s frame, so a
        /// press and its release always land in separate frames.
        /// </summary>
        static void Mouse(bool pressed, float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.SetMouseButton(0, pressed);
            Host.Frame(1 / 60f);
        }

        static void Key(KeyCode key)
        {
            Input.SetKeyDown(key);
            Host.Frame(1 / 60f);
        }

        [Fact]
        public void KeysReachBattleWithTheirDirectionNumbers()
        {
            foreach (var key in new[] { KeyCode.Space, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow })
                Key(key);
            Assert.Equal("OnKeySpaceDown 0, OnKeDirectionArrow 1, OnKeDirectionArrow 2, OnKeDirectionArrow 3, OnKeDirectionArrow 4", Calls());
        }

        [Fact]
        public void AMissingLuaHandlerIsLoggedByName()
        {
            lua.doString("Battle.OnKeySpaceDown = nil");
            Key(KeyCode.Space);
            Assert.Contains(errors, e => e.Contains("Battle:OnKeySpaceDown"));
        }

        [Fact]
        public void APressOffUiSendsClickScreenOnceAndItsReleaseClickUpScreen()
        {
            // With the EventSystem destroyed, the press is expected to count as off UI; the three
            // extra held frames check that ClickScreen is sent once rather than once per frame.
            Object.DestroyImmediate(events.gameObject);
            Mouse(true, 10, 10);
            Frames(3);
            Mouse(false, 10, 10);
            Assert.Equal("ClickMouseDown 0, ClickScreen 0, ClickUpScreen 0", Calls());
        }

        [Fact]
        public void APressOverUiSendsNoClickScreenNorClickUpScreen()
        {
            // Over UI only on the press frame: the release is expected to send nothing because the
            // press began over UI.
            events.pointerOverUI = true;
            Mouse(true, 10, 10);
            events.pointerOverUI = false;
            Mouse(false, 10, 10);
            Assert.Equal("ClickMouseDown 0", Calls());
        }

        [Fact]
        public void WhilePausedKeysAndMouseDownStillArrive()
        {
            // Paused, only the key and ClickMouseDown are expected; ClickScreen and ClickUpScreen
            // are not.
            battle.SetPause(true);
            Key(KeyCode.Space);
            Mouse(true, 10, 10);
            Mouse(false, 10, 10);
            Assert.Equal("OnKeySpaceDown 0, ClickMouseDown 0", Calls());
        }

        [Fact]
        public void SwipeDirectionIsTheNearestOfTheFour()
        {
            // From (100,100) to (130,0) the move is (30,-100), mostly down, so 2; the tie (50,50)
            // is expected to give 1, and no movement gives 0.
            Mouse(true, 100, 100);
            Mouse(false, 130, 0);
            Assert.Equal(2, battle.GetMoveDirIndex());
            Assert.Equal(new Vector3(100, 100, 0), battle.GetClickMousePosition());
            Mouse(true, 0, 0);
            Mouse(false, 50, 50);
            Assert.Equal(1, battle.GetMoveDirIndex());
            Mouse(true, 7, 7);
            Mouse(false, 7, 7);
            Assert.Equal(0, battle.GetMoveDirIndex());
        }

        [Fact]
        public void ResetDropsThePressAndSetTimeScaleScalesDeltaTime()
        {
            Mouse(true, 100, 100);
            Assert.Equal(new Vector3(100, 100, 3), battle.GetMousePosition());
            battle.Reset();
            Mouse(false, 100, 0);
            Assert.Equal(Vector3.zero, battle.GetMousePosition());
            Assert.DoesNotContain("ClickUpScreen", Calls());
            // 0.5 × 0.1 s gives 0.05, compared to five decimal places.
            battle.SetTimeScale(0.5f);
            Host.Frame(0.1f);
            Assert.Equal(0.05f, Time.deltaTime, 5);
        }
    }
}
