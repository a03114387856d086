/*
 * Plays the first-run tutorial end to end in the Main scene with a seeded random generator. A
 * fixed board with masks, tip text and a pointing finger guides two merges. The second merge pays
 * coins to the test server while the balance display counts up, and the game then switches to a
 * normal generated board. After Restart the saved NoviceGuidance flag keeps the tutorial from
 * running again. Board, Shown and Text read the live scene and GameMgr state.
 */
using System.Collections.Generic;
using System.Linq;
using AndroidHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class TutorialTests : GameTest
    {
        /// <summary>
        /// The tutorial board in row-major order; indexes 12 and 13 are the two 1s at row 2,
        /// columns 2 and 3, that the first step merges.
        /// </summary>
        private static readonly int[] FixedBoard =
        {
            3, 2, 3, 2, 1, 2, 1, 2, 3, 2, 1, 3, 1, 1, 4, 2, 1, 2, 3, 2, 3, 2, 3, 2, 1
        };

        private static int[] Board()
        {
            int[,] numArr = GameMgr._Instance.numArr;
            // Flattens numArr row by row: index i reads row i / 5, column i % 5, so i = 12 gives
            // [2, 2].
            return Enumerable.Range(0, 25).Select(i => numArr[i / 5, i % 5]).ToArray();
        }

        private static bool Shown(string name)
        {
            return GameObject.Find(name) != null;
        }

        private static string Text(string name)
        {
            return GameObject.Find(name).GetComponent<Text>().text;
        }

        [Fact]
        public void FirstPlayTeachesTwoMergesPaysACoinThenStartsANormalBoard()
        {
            // Seeds Unity's generator so the board made after the tutorial is the same on every
            // run.
            Random.InitState(4);
            Load("Main");
            Run("click PlayBtn", "wait 0.5");
            GameMgr game = GameMgr._Instance;
            Assert.True(game.isNoviceGuidance);
            Assert.Equal(FixedBoard, Board());
            Assert.True(Shown("BlackBg1"));
            Assert.False(Shown("BlackBg3"));
            Assert.Equal("点击相连的数字1，可以合成2", Text("ShowTipsText"));
            Assert.True(Shown("FingerTip"));
            Assert.False(Shown("FingerTipText"));
            Assert.Equal(game.numObjArr[2, 2].transform.position, GameObject.Find("FingerTip").transform.position);

            // The 1s at (2,2) and (2,3) merge into a 2; column 2 closes up under a new top tile.
            Run("tap 2 2", "tap 2 2", "wait 0.2");
            Assert.True(Shown("BlackBg3"));
            Assert.False(Shown("BlackBg1"));
            Run("wait 0.5");
            Assert.Equal(new[] { 1, 3, 2, 4 }, Board().Skip(10).Take(4));
            Assert.True(Shown("BlackBg2"));
            Assert.Equal("点击相连的数字2，可以合成3", Text("ShowTipsText"));
            Assert.Equal(game.numObjArr[1, 2].transform.position, GameObject.Find("FingerTip").transform.position);

            // The 2s at (1,2), (2,2) and (3,2) merge into a 3; the reward is a coin.
            Run("tap 2 2", "tap 2 2", "wait 0.5");
            Assert.Equal(3, game.numArr[2, 2]);
            Assert.Equal("金币可以兑换微信红包哦", Text("ShowTipsText"));
            Text balance = GameObject.Find("RedPacketNum").GetComponent<Text>();
            List<string> shown = new List<string>();
            // Samples the balance text once per frame for 240 frames, so the test can see it pass
            // through several values rather than jump from 10,000 to 10,300.
            for (int i = 0; i < 240; i++)
            {
                PlayerLoop.RunFrame();
                shown.Add(balance.text);
            }
            Assert.Contains("postProbability(2)", Host.Calls);
            Assert.Contains("postHongbao(2)", Host.Calls);
            Assert.Equal(10300, server.GetGold(Host.UserUid));
            Assert.Equal("10,000", shown[0]);
            Assert.Equal("10,300", shown.Last());
            Assert.True(shown.Distinct().Count() > 3);

            // The tutorial ends with a normal board, remembered for the next start.
            Assert.False(game.isNoviceGuidance);
            Assert.Equal("False", PlayerPrefs.GetString("NoviceGuidance"));
            Assert.Equal("简单吧？看看你最高能合成数字几？", ShowTipsMgr._Instance.text.text);
            Assert.False(Shown("BlackBg2"));
            Assert.False(Shown("BlackBg3"));
            Assert.NotEqual(FixedBoard, Board());
            Assert.All(Board(), n => Assert.InRange(n, 1, 3));
            Assert.Equal("还差合成9次，即可获得道具。", Text("SoundTips"));

            // The second play checks that the saved False flag survives Restart and skips the
            // tutorial.
            Restart();
            Run("click PlayBtn", "wait 0.5");
            Assert.False(GameMgr._Instance.isNoviceGuidance);
            Assert.False(Shown("BlackBg1"));
            Assert.False(Shown("BlackBg3"));
            Assert.NotEqual(FixedBoard, Board());
        }
    }
}
