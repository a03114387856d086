/*
 * Walks the pause window on a restored game: pausing closes ad 4 and Continue shows it again, Home
 * keeps the board for the next PlayBtn, and Again deals a fresh board with streak and maximum
 * reset. The second test shows PauseBtn does nothing while the tutorial runs.
 */
using System.Linq;
using AndroidHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class PauseAgainHomeTests : SeededBoardTest
    {
        [Fact]
        public void PauseContinueHomeThenAgainStartsAFreshGame()
        {
            // A streak of 4 plus merging the two 9s gives soundNum 5, still held after Home and
            // Play.
            PlaySaved(Cells((4, 0, 9), (4, 1, 9)), 11, 4);
            MergeThePair(1);
            int[] board = Board();
            Run("click PauseBtn", "wait 0.3");
            Assert.True(Shown("StopWindow"));
            Assert.Contains("CloseAd(4)", Host.Calls);
            Run("click ContinueBtn", "wait 0.3");
            Assert.False(Shown("StopWindow"));
            Assert.Contains("ShowAd(4)", Host.Calls);

            Run("click PauseBtn", "wait 0.3", "click HomeBtn");
            Assert.True(Shown("MainWindow"));
            Assert.False(Shown("GameWindow"));
            Run("click PlayBtn", "wait 2");
            Assert.Equal(board, Board());
            Assert.Equal(5, GameMgr._Instance.soundNum);

            // Clearing the call log means the ShowAd(4) found below came from Again, not from the
            // earlier Continue.
            Host.Calls.Clear();
            Run("click PauseBtn", "wait 0.3", "click AgainBtn");
            Assert.Equal("开始游戏！", GameObject.Find("TipsTitleText").GetComponent<Text>().text);
            Run("wait 1");
            Assert.False(Shown("StopWindow"));
            Assert.Contains("ShowAd(4)", Host.Calls);
            Assert.Contains("umAgainGame()", Host.Calls);
            // Again resets the streak to 0, so the tip asks for all 9 merges, and maxNumBtnNum
            // back to 3, so every dealt tile is 1 to 3.
            Assert.Equal(0, GameMgr._Instance.soundNum);
            Assert.Equal("还差合成9次，即可获得道具。", GameObject.Find("SoundTips").GetComponent<Text>().text);
            Assert.Equal(3, GameMgr._Instance.maxNumBtnNum);
            Assert.All(Board(), n => Assert.InRange(n, 1, 3));
        }

        [Fact]
        public void PauseIsRefusedDuringTheTutorial()
        {
            Load("Main");
            Run("click PlayBtn", "wait 1", "click PauseBtn", "wait 0.3");
            Assert.True(GameMgr._Instance.isNoviceGuidance);
            Assert.False(Shown("StopWindow"));
            Assert.DoesNotContain("CloseAd(4)", Host.Calls);
        }
    }
}
