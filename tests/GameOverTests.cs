using System.Linq;
using AndroidHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class GameOverTests : SeededBoardTest
    {
        [Fact]
        public void MergeLeavingNoPairShowsTheGameOverWindow()
        {
            PlaySaved(Cells());
            MergeThePair(1.3f);
            Assert.Equal("没有可合成的数字！游戏失败！", GameObject.Find("TipsTitleText").GetComponent<Text>().text);
            Assert.False(Shown("GameOverWindow"));

            Run("wait 1.7");
            Transform rect = GameMgr._Instance.numBtnRect;
            int[] bounced = Enumerable.Range(0, rect.childCount).Select(i => rect.GetChild(i).GetComponent<NumBtn>())
                .Where(t => t != null).Select(t => t.num).ToArray();
            Assert.Equal(bounced.OrderByDescending(n => n), bounced);
            Assert.Equal(new[] { 11, 10, 8 }, bounced.Distinct().Take(3));
            Assert.True(Shown("GameOverWindow"));
            Assert.True(Shown("ReviveBtn"));
            Assert.Equal("Texture/NumBtnNum/11", GameObject.Find("OverNumBtnImg").GetComponent<Image>().sprite.name);
            Assert.Equal(36, GameObject.Find("OverFlowerRect").transform.childCount);
            Assert.Equal("Music/SoundEffect/gameOver", MusicMgr._Instance.soundEffect.played.Last());
            Assert.Contains("CloseAd(4)", Host.Calls);
        }

        /// <summary>
        /// After the merge one pair is left: in the inner 4x4 part, the top row or the right
        /// column (each scanned by its own loop), so play goes on; merging two 14s into 15 ends
        /// the game even with a pair left, and the new maximum's title gives way to the game-over one.
        /// </summary>
        [Theory]
        [InlineData(2, 2, 2, 3, 7, false)]
        [InlineData(3, 4, 4, 4, 7, false)]
        [InlineData(4, 0, 4, 1, 7, false)]
        [InlineData(4, 0, 4, 1, 14, true)]
        public void OnlyNoPairLeftOrFifteenEndsTheGame(int x1, int y1, int x2, int y2, int merged, bool over)
        {
            PlaySaved(Cells((0, 3, merged), (0, 4, merged), (x1, y1, 9), (x2, y2, 9)));
            MergeThePair();
            Assert.Equal(merged + 1, GameMgr._Instance.numArr[0, 3]);
            Assert.Equal(over, Shown("GameOverWindow"));
            Assert.Equal(over, GameObject.Find("TipsTitleText").GetComponent<Text>().text == "没有可合成的数字！游戏失败！");
        }
    }
}
