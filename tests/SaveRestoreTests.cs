using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class SaveRestoreTests : SeededBoardTest
    {
        [Fact]
        public void PauseSavesTheBoardThatTheNextStartRestores()
        {
            PlaySaved(Cells((4, 0, 9), (4, 1, 9)), 11, 2);
            Assert.True(UserInfo._Instance.isOldUser);
            MergeThePair(1);
            int[] board = Board();
            Run("pause");
            Assert.Equal(string.Join(",", board), PlayerPrefs.GetString("LocalNumData"));
            Assert.Equal(11, PlayerPrefs.GetInt("LocalMaxNum"));
            Assert.Equal(3, PlayerPrefs.GetInt("LocalSoundNum"));

            Restart();
            Run("click PlayBtn", "wait 0.5");
            Assert.Equal(board, Board());
            Assert.Equal(11, GameMgr._Instance.maxNumBtnNum);
            Assert.Equal(3, GameMgr._Instance.soundNum);
            Assert.Equal("还差合成6次，即可获得道具。", GameObject.Find("SoundTips").GetComponent<Text>().text);
            Assert.Contains(Enumerable.Range(0, 500).Select(i => RandomProbability._Instance.GetRandom()), n => n > 3);
        }

        /// <summary>
        /// Quitting in the middle of a merge saves a board with an empty cell; quitting a finished
        /// game saves "". Either way the next start deals a new board (no 4 or more before a merge).
        /// </summary>
        [Theory]
        [InlineData(0.1, false)]
        [InlineData(3, true)]
        public void BoardWithAHoleOrAFinishedGameIsNotRestored(double quitAfter, bool over)
        {
            PlaySaved(Cells());
            MergeThePair((float)quitAfter);
            Run("quit");
            string saved = PlayerPrefs.GetString("LocalNumData");
            Assert.Equal(over, saved == "");
            Assert.Equal(!over, saved.Split(',').Contains("0"));

            Restart();
            Run("click PlayBtn", "wait 0.5");
            Assert.All(Board(), n => Assert.InRange(n, 1, 3));
        }
    }
}
