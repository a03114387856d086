// Part of the Unity stand-in: what the Unity player itself does, for the host (the start and the
// tests) to drive: run frames, send the application's pause and quit messages, and reset the
// engine between tests.
using System;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>
        /// One frame: host messages, Start, Update, coroutines, invokes, then destroys.
        /// </summary>
        public static void RunFrame()
        {
            Engine.RunFrame();
        }

        /// <summary>
        /// Runs frames for that much game time.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 60 - 1e-3);
            for (int i = 0; i < frames; i++)
            {
                Engine.RunFrame();
            }
        }

        public static void ApplicationPause(bool pause)
        {
            Engine.Broadcast("OnApplicationPause", new object[] { pause });
        }

        public static void ApplicationQuit()
        {
            Engine.Broadcast("OnApplicationQuit", new object[0]);
        }

        /// <summary>
        /// Destroys every object, kept ones too, and starts the clock, the network, the input and
        /// PlayerPrefs (from PLAYERPREFS_FILE) afresh. Registered scenes stay registered.
        /// </summary>
        public static void Reset()
        {
            Engine.Reset();
        }
    }
}
