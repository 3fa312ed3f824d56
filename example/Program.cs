// The host's part: what the engine and SLua's start-up would do. Makes the Lua state and the
// scene, plays the input file one event a line, and prints what the game ends with.
using System;
using System.IO;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

class Program
{
    const float FrameTime = 1f / 60;

    static int Main(string[] args)
    {
        var lua = new LuaState();
        lua.doFile(Path.Combine(AppContext.BaseDirectory, "main.lua"));

        var eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
        BattleManager.getInstance();
        var score = new GameObject("Score", typeof(RectTransform), typeof(Text));
        ((LuaFunction)lua["Start"]).call(score);

        string[] lines = File.ReadAllLines(args[0]);
        for (int n = 1; n <= lines.Length; n++)
        {
            string[] word = lines[n - 1].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = 1;
            try
            {
                switch (word.Length == 0 ? "" : word[0])
                {
                    case "key":
                        Input.SetKeyDown(Enum.Parse<KeyCode>(word[1]));
                        break;
                    case "press":
                    case "release":
                        Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
                        Input.SetMouseButton(0, word[0] == "press");
                        break;
                    case "ui":
                        eventSystem.pointerOverUI = word[1] == "on" ? true : word[1] == "off" ? false : throw new FormatException();
                        frames = 0;
                        break;
                    case "frames":
                        frames = int.Parse(word[1]);
                        break;
                    default:
                        throw new FormatException();
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine($"line {n}: cannot read \"{lines[n - 1]}\", skipped");
                continue;
            }
            for (int i = 0; i < frames; i++) Host.Frame(FrameTime);
        }

        Console.WriteLine("Score: " + score.GetComponent<Text>().text);
        Console.WriteLine("Swipe direction: " + BattleManager.getInstance().GetMoveDirIndex());
        Console.WriteLine("ClientDefine.bInited: " + ClientDefine.bInited);
        return 0;
    }
}
