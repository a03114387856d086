using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// Games started from a saved board, as a returning player would: tutorial done, the board,
    /// maximum and streak in PlayerPrefs, then PlayBtn restores it.
    /// </summary>
    public abstract class SeededBoardTest : GameTest
    {
        /// <summary>
        /// 10 and 11 alternate, so no two touching tiles are equal, except (0,3) and (0,4), two
        /// 7s: merging them leaves a dead board, whatever new tile (1..6) falls into (0,4).
        /// Cell i is column i / 5, row i % 5; changes are (x, y, value).
        /// </summary>
        protected static int[] Cells(params (int x, int y, int v)[] changes)
        {
            int[] cells = Enumerable.Range(0, 25).Select(i => (i / 5 + i % 5) % 2 == 0 ? 10 : 11).ToArray();
            cells[3] = 7;
            cells[4] = 7;
            foreach ((int x, int y, int v) in changes)
            {
                cells[x * 5 + y] = v;
            }
            return cells;
        }

        protected void PlaySaved(int[] cells, int max = 11, int streak = 0)
        {
            PlaySavedGame(cells, max, streak);
            Run("wait 1");
        }

        /// <summary>
        /// Merges the pair at (0,3) and (0,4) and waits; 3 s is enough for the game-over window.
        /// </summary>
        protected void MergeThePair(float wait = 3)
        {
            Run("tap 0 3", "tap 0 3", "wait " + wait.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The board as GameMgr holds it, cell i = column i / 5, row i % 5.
        /// </summary>
        protected static int[] Board()
        {
            int[,] a = GameMgr._Instance.numArr;
            return Enumerable.Range(0, 25).Select(i => a[i / 5, i % 5]).ToArray();
        }

        protected static bool Shown(string name)
        {
            return GameObject.Find(name) != null;
        }
    }
}
