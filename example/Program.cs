using System;
using AndroidHost;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The start: runs the game server stand-in, points the Android host stand-in at it, loads the
    /// scene named on the command line (Loading by default) and plays the host's part, reading
    /// commands from standard input. The end of the input quits as quit does.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            Server server = new Server();
            server.Start();
            Host.ServerUrl = server.Url;
            Scenes.Register(server.Url);
            SceneManager.LoadScene(args.Length > 0 ? args[0] : "Loading");
            ShowStart();
            Console.WriteLine("ready: click NAME, tap X Y, wait SECONDS, send OBJECT METHOD [TEXT], swipe X1 Y1 X2 Y2, pause, resume, look, quit");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!Commands.Run(line))
                {
                    break;
                }
            }
            if (line == null)
            {
                PlayerLoop.ApplicationQuit();
            }
            server.Stop();
            return 0;
        }

        /// <summary>
        /// Runs the first second of frames, showing the loading progress while it lasts.
        /// </summary>
        private static void ShowStart()
        {
            string shown = null;
            for (int i = 0; i < 60; i++)
            {
                PlayerLoop.RunFrame();
                GameObject progress = SceneManager.GetActiveScene().name == "Loading" ? GameObject.Find("ProgressText") : null;
                if (progress != null && progress.GetComponent<Text>().text != shown)
                {
                    shown = progress.GetComponent<Text>().text;
                    Console.WriteLine("[screen] loading " + shown);
                }
            }
        }
    }
}
