using System.Linq;
using AndroidHost;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ReviveTests : SeededBoardTest
    {
        [Fact]
        public void ReviveVideoRebuildsTheBoardSortedOnce()
        {
            PlaySaved(Cells());
            MergeThePair();
            int[] lost = Board();
            Run("click ReviveBtn");
            Assert.Contains("showVideo()", Host.Calls);

            Run("send AndroidStudioCallEvents ReviveGame", "wait 0.6");
            Assert.Equal(lost.OrderBy(n => n), Board());
            Assert.False(Shown("GameOverWindow"));
            Run("tap 0 2", "tap 0 2", "wait 1");
            Assert.Equal(11, GameMgr._Instance.numArr[0, 2]);
            Run("pause");
            Assert.Equal("False", PlayerPrefs.GetString("PlayerCanRevive"));
        }

        /// <summary>
        /// Reaching 15 ends the game with a revive left; the revived board keeps the 15.
        /// </summary>
        [Fact]
        public void ReviveAfterFifteenKeepsEveryValue()
        {
            PlaySaved(Cells((0, 3, 14), (0, 4, 14)));
            MergeThePair();
            int[] lost = Board();
            Assert.Contains(15, lost);
            Run("click ReviveBtn", "send AndroidStudioCallEvents ReviveGame", "wait 0.6");
            Assert.Equal(lost.OrderBy(n => n), Board());
        }

        /// <summary>
        /// A used-up revive is read back at the next start: no revive button at game over; a new
        /// game from the game-over window gives the revive back.
        /// </summary>
        [Fact]
        public void UsedReviveIsKeptUntilANewGame()
        {
            PlayerPrefs.SetString("PlayerCanRevive", "False");
            PlaySaved(Cells());
            MergeThePair();
            Assert.True(Shown("GameOverWindow"));
            Assert.False(Shown("ReviveBtn"));

            Run("click OverAgainBtn", "wait 1", "quit");
            Assert.Equal("True", PlayerPrefs.GetString("PlayerCanRevive"));
        }
    }
}
