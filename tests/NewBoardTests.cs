/*
 * Checks how a board is dealt and how tile numbers are rolled. The first test deals a seeded
 * board, matches all 25 tiles against GameMgr's numArr and numObjArr, then checks the hint finger:
 * shown at once for a new player, and only after 5 s idle once NewPlayer is 0. The theory rebuilds
 * each weight table's pick by reading Random.value under the same seed that GetRandom then uses.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class NewBoardTests : GameTest
    {
        /// <summary>
        /// True when (x, y) equals its neighbour at x+1 or y+1; the x &lt; 4 and y &lt; 4 checks
        /// keep the index inside the 5 by 5 array.
        /// </summary>
        private static bool HasEqualNeighbour(int[,] numArr, int x, int y)
        {
            return (x < 4 && numArr[x, y] == numArr[x + 1, y]) || (y < 4 && numArr[x, y] == numArr[x, y + 1]);
        }

        /// <summary>
        /// Passes only if FingerTip sits on a tile with an equal neighbour ahead of it, so the
        /// finger must be on the lower-x or lower-y tile of a pair, because HasEqualNeighbour looks
        /// only forward.
        /// </summary>
        private static void AssertFingerOnAPair()
        {
            GameMgr game = GameMgr._Instance;
            GameObject finger = GameObject.Find("FingerTip");
            Assert.NotNull(finger);
            Vector3 at = finger.transform.position;
            bool onPair = false;
            for (int i = 0; i < 25; i++)
            {
                // Cell i is column i / 5, row i % 5, so i = 7 is (1, 2); the |= keeps scanning all
                // 25 cells rather than stopping at a match.
                onPair |= game.numObjArr[i / 5, i % 5].transform.position == at && HasEqualNeighbour(game.numArr, i / 5, i % 5);
            }
            Assert.True(onPair);
        }

        [Fact]
        public void NewBoardHas25TilesFromTheTableAndAFingerForANewPlayerThenWhenIdle()
        {
            // Marks the tutorial as done and fixes the seed, so the same board is dealt on every
            // run.
            PlayerPrefs.SetString("NoviceGuidance", "False");
            Random.InitState(5);
            Load("Main");
            Run("click PlayBtn", "wait 0.5");
            GameMgr game = GameMgr._Instance;
            Assert.Equal(25, GameObject.Find("NumBtnRect").transform.childCount);
            // Indexed by tile number with slot 0 unused; the board must hold at least one 1, one 2
            // and one 3.
            bool[] seen = new bool[4];
            for (int i = 0; i < 25; i++)
            {
                NumBtn tile = game.numObjArr[i / 5, i % 5].GetComponent<NumBtn>();
                Assert.Equal(game.numArr[i / 5, i % 5], tile.num);
                Assert.InRange(tile.num, 1, 3);
                Assert.Equal("Texture/NumBtnNum/" + tile.num, tile.img.sprite.name);
                Assert.Equal(new Vector2(i / 5, i % 5), tile.arrPosition);
                seen[tile.num] = true;
            }
            Assert.True(seen[1] && seen[2] && seen[3]);
            AssertFingerOnAPair();
            // GetInt defaults to 1 here, so a 0 proves dealing the first board wrote NewPlayer as
            // 0.
            Assert.Equal(0, PlayerPrefs.GetInt("NewPlayer", 1));

            // No longer a new player: the finger only comes after fingerTipTime (5 s) idle.
            Restart();
            // 4.8 s idle is just short of the 5 s fingerTipTime, so no finger yet; the next 0.2 s
            // crosses it.
            Run("click PlayBtn", "wait 4.8");
            Assert.Null(GameObject.Find("FingerTip"));
            Run("wait 0.2");
            AssertFingerOnAPair();
            Assert.NotNull(GameObject.Find("FingerTipText"));
        }

        [Theory]
        [InlineData(3, new[] { 0.450, 0.350, 0.200, 0, 0, 0 })]
        [InlineData(4, new[] { 0.425, 0.365, 0.205, 0.005, 0, 0 })]
        [InlineData(5, new[] { 0.415, 0.355, 0.215, 0.010, 0.005, 0 })]
        [InlineData(6, new[] { 0.400, 0.350, 0.220, 0.015, 0.010, 0.005 })]
        [InlineData(7, new[] { 0.378, 0.335, 0.232, 0.025, 0.020, 0.010 })]
        [InlineData(8, new[] { 0.370, 0.330, 0.230, 0.030, 0.025, 0.015 })]
        [InlineData(9, new[] { 0.365, 0.325, 0.225, 0.035, 0.030, 0.020 })]
        public void EachMaximumHasItsTableAndARollPicksTheFirstRunningTotalReachingIt(int max, double[] weights)
        {
            Load("Main");
            // Setting the maximum and then calling UpdateRandom selects that maximum's table;
            // weights[k] is the chance of rolling k + 1.
            GameMgr._Instance.maxNumBtnNum = max;
            RandomProbability._Instance.UpdateRandom();
            int[] picked = new int[7];
            // Each seed is set twice so Random.value and GetRandom see the same first roll; the
            // expected pick is the first k whose running total reaches the roll. For max 3, a roll
            // of 0.6 passes 0.45 and stops at 0.80, giving 2.
            for (int seed = 0; seed < 4000; seed++)
            {
                Random.InitState(seed);
                double roll = Random.value;
                Random.InitState(seed);
                int pick = RandomProbability._Instance.GetRandom();
                double total = 0;
                int expected = 0;
                for (int i = 0; i < weights.Length && expected == 0; i++)
                {
                    total += weights[i];
                    expected = roll <= total ? i + 1 : 0;
                }
                Assert.Equal(expected, pick);
                picked[pick]++;
            }
            // Over 4000 rolls every tile with a nonzero weight must come up and every zero-weight
            // tile never, so 6 appears only from max 6 up.
            for (int n = 1; n <= 6; n++)
            {
                Assert.Equal(weights[n - 1] > 0, picked[n] > 0);
            }
            // The probability-setting error message must never be logged for any of these tables.
            Assert.DoesNotContain("概率设置错误", output.ToString());
        }
    }
}
