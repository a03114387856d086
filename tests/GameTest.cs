using System;
using System.Collections.Generic;
using System.IO;
using AndroidHost;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// What every test starts from, as the start does: a fresh engine, its own PlayerPrefs file,
    /// the game server stand-in with the Android host pointed at it, and the start's scenes. The
    /// console is captured, since the game and the host print what they do.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly GameServer.Server server = new GameServer.Server();
        protected readonly StringWriter output = new StringWriter();
        private readonly TextWriter console = Console.Out;
        private readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");

        protected GameTest()
        {
            Console.SetOut(output);
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
            PlayerLoop.Reset();
            Host.Reset();
            server.Start();
            Host.ServerUrl = server.Url;
            Scenes.Register(server.Url);
        }

        /// <summary>
        /// Loads a scene the start builds and runs its first frames.
        /// </summary>
        protected void Load(string scene, float seconds = 1)
        {
            SceneManager.LoadScene(scene);
            PlayerLoop.Run(seconds);
        }

        /// <summary>
        /// Quits nothing: the engine is reset as a new start would find it, PlayerPrefs kept.
        /// </summary>
        protected void Restart(string scene = "Main")
        {
            PlayerLoop.Reset();
            Host.Reset();
            Load(scene);
        }

        /// <summary>
        /// A returning player's saved game: tutorial done, the board (cell i is column i / 5, row
        /// i % 5), maximum and streak in PlayerPrefs; Main loads and PlayBtn restores it.
        /// </summary>
        protected void PlaySavedGame(IEnumerable<int> cells, int max, int streak)
        {
            PlayerPrefs.SetString("NoviceGuidance", "False");
            PlayerPrefs.SetInt("NewPlayer", 0);
            PlayerPrefs.SetString("LocalNumData", string.Join(",", cells));
            PlayerPrefs.SetInt("LocalMaxNum", max);
            PlayerPrefs.SetInt("LocalSoundNum", streak);
            Load("Main");
            Run("click PlayBtn", "wait 0.5");
        }

        protected void Run(params string[] commands)
        {
            foreach (string command in commands)
            {
                Commands.Run(command);
            }
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
            server.Stop();
            Console.SetOut(console);
            File.Delete(prefsFile);
        }
    }
}
