/*
 * Shared base for the scene tests. Parallel runs are turned off for the whole assembly because
 * every test uses the static Host scene and Unity's global log event. Dispose unhooks the log
 * handler so later tests do not write into this instance's lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // Each test starts from a cleared scene and collects what is logged.
    public abstract class SceneTest : IDisposable
    {
        protected readonly List<string> logs = new List<string>();
        protected readonly List<string> errors = new List<string>();

        protected SceneTest()
        {
            Host.Clear();
            Application.logMessageReceived += OnLog;
        }

        public void Dispose() => Application.logMessageReceived -= OnLog;

        /// <summary>
        /// Only LogType.Error goes to errors; every other type, including Exception and Assert,
        /// goes to logs.
        /// </summary>
        void OnLog(string text, string stackTrace, LogType type) => (type == LogType.Error ? errors : logs).Add(text);

        protected static void Frames(int count, float deltaTime = 1 / 60f)
        {
            // Each pass advances one frame of deltaTime; the default is 1/60 s.
            for (int i = 0; i < count; i++) Host.Frame(deltaTime);
        }

        protected static T Make<T>(string name = "go") where T : Component => new GameObject(name).AddComponent<T>();
    }
}
