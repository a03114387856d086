using System.Linq;

namespace Tests
{
    /// <summary>
    /// A saved game of an old player, restored by PlayBtn: a fixed board whose every column holds
    /// a pair (so no merge ends the game) and a streak of 8, so the next merge is the 9th.
    /// </summary>
    public abstract class StreakBoardTest : GameTest
    {
        // Cell i is column i/5, row i%5: (0,0)-(0,1) are 2s, (2,1)-(2,2) are 1s.
        private const string Board = "2,2,1,3,1,1,3,3,1,2,3,1,1,2,3,2,2,3,1,1,1,3,2,3,2";

        protected void PlayWithStreakOfEight()
        {
            UnityEngine.Random.InitState(7);
            PlaySavedGame(Board.Split(',').Select(int.Parse), 3, 8);
        }
    }
}
