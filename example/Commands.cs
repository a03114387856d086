/*
 * Turns one line of typed input into a host-side action on the running game, then advances the
 * engine's player loop. Run wraps Execute so that a bad number prints a message and input keeps
 * going. Execute picks a case by the first word and the word count. It then calls Click, Tap,
 * Swipe or Look, the loop's pause, quit or message calls, or PlayerLoop.Run. Cases that break
 * share one frame at the end, while wait, swipe, look, quit and unknown input return early with
 * their own frames or none. Click and Tap call button listeners directly, and Swipe drives Input's
 * mouse state.
 */
using System;
using System.Globalization;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The host's part: what the phone's touch screen and the Android app would deliver, one
    /// typed command a line. Click, tap, send, pause and resume are followed by one frame; a swipe
    /// takes two.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// Runs one command; false when the game has quit.
        /// </summary>
        public static bool Run(string line)
        {
            // Only FormatException, thrown by int.Parse or float.Parse on a bad argument, is
            // caught here. Returning true keeps the command loop reading; other exceptions
            // propagate.
            try
            {
                return Execute(line);
            }
            catch (FormatException)
            {
                Console.WriteLine("not a number in: " + line.Trim());
                return true;
            }
        }

        private static bool Execute(string line)
        {
            // The limit of four words keeps the rest of a send line, spaces included, as its TEXT
            // argument: "send Obj Method a b" gives send, Obj, Method and "a b".
            string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }
            // Each case also checks the word count, so a known command with the wrong number of
            // arguments falls through to default.
            switch (words[0])
            {
                case "click" when words.Length == 2:
                    Click(words[1]);
                    break;
                case "tap" when words.Length == 3:
                    Tap(int.Parse(words[1]), int.Parse(words[2]));
                    break;
                case "wait" when words.Length == 2:
                    // The loop runs for the given seconds, and the command returns without the
                    // extra frame below.
                    PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    return true;
                case "send" when words.Length >= 3:
                    UnityPlayer.UnitySendMessage(words[1], words[2], words.Length == 4 ? words[3] : "");
                    break;
                case "swipe" when words.Length == 4 || words.Length == 5:
                    // The four-word split may have merged the last coordinates, so the line is
                    // split again without a limit to get all four numbers.
                    string[] xy = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    Swipe(Number(xy[1]), Number(xy[2]), Number(xy[3]), Number(xy[4]));
                    return true;
                case "pause" when words.Length == 1:
                    PlayerLoop.ApplicationPause(true);
                    break;
                case "resume" when words.Length == 1:
                    PlayerLoop.ApplicationPause(false);
                    break;
                case "quit" when words.Length == 1:
                    PlayerLoop.ApplicationQuit();
                    return false;
                case "look" when words.Length == 1:
                    Look();
                    return true;
                default:
                    Console.WriteLine("unknown command: " + line.Trim());
                    return true;
            }
            // Only cases that break reach this single frame, which lets the game react to the
            // click, tap, message or pause change.
            PlayerLoop.RunFrame();
            return true;
        }

        private static float Number(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        private static void Click(string name)
        {
            // GameObject.Find returns only active objects, so a button in a hidden window reports
            // as missing.
            GameObject go = GameObject.Find(name);
            Button button = go == null ? null : go.GetComponent<Button>();
            if (button == null)
            {
                Console.WriteLine("no active button named " + name);
            }
            else if (button.interactable)
            {
                // A button that is not interactable is skipped without any message.
                button.onClick.Invoke();
            }
        }

        private static void Tap(int x, int y)
        {
            GameObject tile = null;
            // Both indexes are checked against 0 to 4 before the board array is read, and an empty
            // cell also reports no tile.
            if (GameMgr._Instance != null && GameMgr._Instance.numObjArr != null && x >= 0 && x < 5 && y >= 0 && y < 5)
            {
                tile = GameMgr._Instance.numObjArr[x, y];
            }
            if (tile == null)
            {
                Console.WriteLine("no tile at " + x + " " + y);
                return;
            }
            tile.GetComponent<Button>().onClick.Invoke();
        }

        /// <summary>
        /// The pointer enters the swipe area, presses at the first point and releases at the
        /// second, a frame each.
        /// </summary>
        private static void Swipe(float x1, float y1, float x2, float y2)
        {
            GameObject area = GameObject.Find("SwipeArea");
            IPointerEnterHandler handler = area == null ? null : area.GetComponent<IPointerEnterHandler>();
            if (handler == null)
            {
                Console.WriteLine("no swipe area here");
                return;
            }
            handler.OnPointerEnter(new PointerEventData());
            Input.SetMouse(new Vector3(x1, y1, 0), true, false);
            PlayerLoop.RunFrame();
            Input.SetMouse(new Vector3(x2, y2, 0), false, true);
            PlayerLoop.RunFrame();
        }

        /// <summary>
        /// Prints each active object's path with its text or sprite name.
        /// </summary>
        private static void Look()
        {
            foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
            {
                Look(root.transform, root.name);
            }
        }

        private static void Look(Transform t, string path)
        {
            // An inactive object ends the walk for its whole subtree, children included.
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            Text text = t.GetComponent<Text>();
            Image image = t.GetComponent<Image>();
            // Text wins over Image, and an Image without a sprite prints the bare path.
            if (text != null)
            {
                // Newlines are escaped so each object stays on one output line.
                Console.WriteLine(path + ": \"" + text.text.Replace("\n", "\\n") + "\"");
            }
            else if (image != null && image.sprite != null)
            {
                Console.WriteLine(path + " [" + image.sprite.name + "]");
            }
            else
            {
                Console.WriteLine(path);
            }
            for (int i = 0; i < t.childCount; i++)
            {
                // Paths grow by child name, for example Canvas/MainWindow/PlayBtn.
                Look(t.GetChild(i), path + "/" + t.GetChild(i).name);
            }
        }
    }
}
