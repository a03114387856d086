/*
 * Tests selecting and merging on restored boards. A tap raises the group of orthogonally touching
 * equal tiles; tapping a raised tile merges the group into one tile one higher at the tapped cell,
 * tiles above each emptied cell slide down in order, and new tiles fill the tops. A universal tile
 * takes the number of the group reaching it. Helpers read GameMgr's numArr and numObjArr by column
 * x and row y.
 */
using System.Linq;
using AndroidHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class SelectAndMergeTests : GameTest
    {
        /// <summary>
        /// Starts a saved board: columns left to right, each listed from row 0 (bottom) up.
        /// </summary>
        private void PlaySavedBoard(int max, int streak, params int[][] columns)
        {
            // SelectMany flattens the columns so column x, row y lands at index x * 5 + y.
            PlaySavedGame(columns.SelectMany(c => c), max, streak);
        }

        private static NumBtn Tile(int x, int y)
        {
            return GameMgr._Instance.numObjArr[x, y].GetComponent<NumBtn>();
        }

        private static int[] Column(int x)
        {
            return Enumerable.Range(0, 5).Select(y => GameMgr._Instance.numArr[x, y]).ToArray();
        }

        /// <summary>
        /// Lists raised tiles (state 1) as (x,y) in column-major order, so a whole group compares
        /// as one string; "" means nothing is raised.
        /// </summary>
        private static string Raised()
        {
            string raised = "";
            for (int i = 0; i < 25; i++)
            {
                raised += Tile(i / 5, i % 5).state == 1 ? "(" + i / 5 + "," + i % 5 + ")" : "";
            }
            return raised;
        }

        [Fact]
        public void TapRaisesTheGroupAndTapAgainMergesItIntoANewMaximum()
        {
            // Maximum 5, streak 2; the 5s at (1,1), (1,2) and (2,2) are the group merged below.
            PlaySavedBoard(5, 2,
                new[] { 1, 2, 1, 2, 1 },
                new[] { 3, 5, 5, 4, 2 },
                new[] { 2, 1, 5, 1, 3 },
                new[] { 1, 4, 3, 4, 1 },
                new[] { 4, 1, 4, 1, 4 });
            GameMgr game = GameMgr._Instance;
            Run("wait 2");
            Text title = GameObject.Find("TipsTitleText").GetComponent<Text>();
            Text streak = GameObject.Find("SoundTips").GetComponent<Text>();

            // A lone tile is refused: nothing rises.
            Run("tap 4 0", "wait 0.2");
            Assert.Equal("", Raised());
            Assert.Equal(-360f, Tile(4, 0).transform.localPosition.y);
            Assert.True(game.canOnClick);

            Run("tap 2 2", "wait 0.2");
            Assert.Equal("(1,1)(1,2)(2,2)", Raised());
            // Rows sit 180 apart with row 2 at 0, so the raised (2,2) is 15 above its resting 0.
            Assert.Equal(15f, Tile(2, 2).transform.localPosition.y);
            // Column 1's tiles outside the group, kept to prove rows 3 and 4 slide to rows 1 and 2
            // as the same objects.
            GameObject[] kept = { game.numObjArr[1, 0], game.numObjArr[1, 3], game.numObjArr[1, 4] };

            // Three 5s merge into a 6 at (2,2); the streak goes from 2 to 3, leaving 6 merges, and
            // 6 beats the maximum of 5, so the word art shows and the best is stored encrypted,
            // decrypting to 6.
            Run("tap 2 2", "wait 0.1");
            Assert.Equal(6, game.numArr[2, 2]);
            Assert.True(Tile(2, 2).transform.localPosition.y < 15f);
            Assert.Equal("还差合成6次，即可获得道具。", streak.text);
            Assert.Contains("umMergeNum(6)", Host.Calls);
            Assert.Contains("updateGameAd(D-L-N-K-J-M)", Host.Calls);
            Assert.NotNull(GameObject.Find("WordArt"));
            Assert.True(title.transform.localPosition.y > 0);
            string best = PlayerPrefs.GetString("PlayerMaxNumBtnNum");
            Assert.NotEqual("6", best);
            Assert.Equal("6", EncryptionAndDecryption.MD5Decrypt(best));

            // Column 1 lost rows 1 and 2: rows 3 and 4 close up in order, two new tiles on top.
            Run("wait 1");
            Assert.Null(GameObject.Find("WordArt"));
            // A second new maximum soon after keeps its art up for the full 0.8 s.
            game.wordArtAction.ShowWordArt();
            Run("wait 0.5");
            game.wordArtAction.ShowWordArt();
            Run("wait 0.5");
            Assert.NotNull(GameObject.Find("WordArt"));
            Assert.Equal(kept, new[] { game.numObjArr[1, 0], game.numObjArr[1, 1], game.numObjArr[1, 2] });
            Assert.Equal(new[] { 3, 4, 2 }, Column(1).Take(3));
            // Column 1 is at x -180 and row 2 at y 0, so the slid tile rests at (-180, 0, 0).
            Assert.Equal(new Vector3(-180, 0, 0), kept[2].transform.localPosition);
            Assert.Equal(new Vector2(1, 2), kept[2].GetComponent<NumBtn>().arrPosition);
            Assert.DoesNotContain(game.numObjArr[1, 3], kept);
            Assert.Equal(Tile(1, 4).num, game.numArr[1, 4]);
            Assert.Equal(new[] { 2, 1, 6, 1, 3 }, Column(2));
            Assert.Equal("Texture/NumBtnNum/6", Tile(2, 2).img.sprite.name);
            // Still 25 tiles: each merged-away tile is matched by a new one.
            Assert.Equal(25, GameObject.Find("NumBtnRect").transform.childCount);
            Assert.True(game.canOnClick);
        }

        [Fact]
        public void GroupIsTheTouchingEqualTilesAndAnotherTapMovesOrDropsIt()
        {
            PlaySavedBoard(4, 0,
                new[] { 2, 2, 2, 1, 3 },
                new[] { 1, 4, 2, 1, 3 },
                new[] { 2, 1, 2, 2, 4 },
                new[] { 4, 2, 1, 2, 1 },
                new[] { 1, 3, 4, 2, 2 });

            // A path of 2s through four columns; the 2s that touch it only diagonally stay out.
            string path = "(0,0)(0,1)(0,2)(1,2)(2,2)(2,3)(3,3)(4,3)(4,4)";
            // The excluded 2s are (2,0) and (3,1), which meet the path only at corners.
            Run("tap 0 0");
            Assert.Equal(path, Raised());
            // Tapping outside the group raises the 3s at (0,4) and (1,4) instead; the lone 1 at
            // (1,0) then drops all, and (0,4) returns to row 4's 360.
            Run("tap 0 4");
            Assert.Equal("(0,4)(1,4)", Raised());
            Run("tap 1 0", "wait 0.2");
            Assert.Equal("", Raised());
            Assert.Equal(360f, Tile(0, 4).transform.localPosition.y);

            // Raised from (4,4), merged by tapping (0,0): the 3 lands where the second tap was.
            Run("tap 4 4");
            Assert.Equal(path, Raised());
            // Nine 2s merge into a 3 at (0,0) and each column closes up; column 0 keeps its 1 and
            // 3 from rows 3 and 4, giving 3, 1, 3.
            Run("tap 0 0", "wait 1");
            Assert.Equal(new[] { 3, 1, 3 }, Column(0).Take(3));
            Assert.Equal(new[] { 1, 4, 1, 3 }, Column(1).Take(4));
            Assert.Equal(new[] { 2, 1, 4 }, Column(2).Take(3));
            Assert.Equal(new[] { 4, 2, 1, 1 }, Column(3).Take(4));
            Assert.Equal(new[] { 1, 3, 4 }, Column(4).Take(3));
            Assert.Equal("", Raised());
            Assert.Equal(25, GameObject.Find("NumBtnRect").transform.childCount);
        }

        [Fact]
        public void UniversalTileTakesTheNumberOfTheGroupReachingItAndLinksThrough()
        {
            PlaySavedBoard(4, 0,
                new[] { 2, 1, 3, 1, 3 },
                new[] { 4, 3, 1, 4, 1 },
                new[] { 2, 1, 3, 1, 3 },
                new[] { 2, 3, 1, 3, 1 },
                new[] { 1, 4, 3, 4, 3 });
            GameMgr game = GameMgr._Instance;
            // Turns the 4 at (1,0) universal, so row 0 reads 2, U, 2, 2, 1.
            game.CreateUniversalNumBtn(game.numObjArr[1, 0], false);
            Run("wait 1");
            Assert.True(Tile(1, 0).isUniversal);
            // Nothing hands input back after this (unused) reward, so the test does.
            game.canOnClick = true;

            // Tapped first the universal tile raises nothing; reached from (3,0) through (2,0) it
            // becomes a 2 and links on to (0,0).
            Run("tap 1 0");
            Assert.Equal("", Raised());
            Run("tap 3 0");
            Assert.Equal("(0,0)(1,0)(2,0)(3,0)", Raised());
            Assert.Equal(2, game.numArr[1, 0]);
            Assert.Equal(2, Tile(1, 0).num);
            // Four 2s merge into a 3 at (3,0); columns 0 and 1 lose row 0 and slide down, and no
            // tile stays universal.
            Run("tap 3 0", "wait 1");
            Assert.Equal(3, game.numArr[3, 0]);
            Assert.Equal(new[] { 1, 3, 1 }, Column(0).Take(3));
            Assert.Equal(new[] { 3, 1, 4 }, Column(1).Take(3));
            Assert.DoesNotContain(game.numObjArr.Cast<GameObject>(), o => o.GetComponent<NumBtn>().isUniversal);
        }
    }
}
