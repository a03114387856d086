/*
 * Tests the ninth-merge reward on the streak-of-eight board. The ninth merge puts a Flower on the
 * merged tile and posts a probability check; the first win opens the red packet window, while a
 * later streak's win posts the hongbao at once and counts the balance up by 300. A timeout, a
 * refusal or no network gives input back after a pause and never opens the window.
 */
using System.Collections.Generic;
using System.Linq;
using AndroidHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StreakRewardTests : StreakBoardTest
    {
        [Fact]
        public void NinthMergeGivesARedPacketThenACoinThatCountsTheBalanceUp()
        {
            PlayWithStreakOfEight();
            Text balance = GameObject.Find("RedPacketNum").GetComponent<Text>();

            // Merging the 2s at (0,0) and (0,1) is the ninth merge; the Flower is under (0,0)
            // within 0.2 s.
            Run("tap 0 0", "tap 0 0", "wait 0.2");
            Assert.NotNull(GameMgr._Instance.numObjArr[0, 0].transform.GetComponentInChildren<Flower>());
            Run("wait 1.5");
            Assert.Contains("postProbability(1)", Host.Calls);
            Assert.NotNull(GameObject.Find("RedPacketWindow"));
            Run("click CloseBtn", "wait 0.5");
            Assert.Null(GameObject.Find("RedPacketWindow"));

            // The next streak's 9th merge, as a restored streak of 8 would make it.
            GameMgr._Instance.soundNum = 8;
            // (2,1) and (2,2) are the 1s; this win posts probability type 2 then hongbao type 2,
            // adding 300 gold with no window.
            Run("tap 2 1", "tap 2 1", "wait 0.5");
            Assert.Contains("postProbability(2)", Host.Calls);
            Assert.Contains("postHongbao(2)", Host.Calls);
            Assert.Equal(10300, server.GetGold(Host.UserUid));
            List<string> shown = new List<string>();
            // The balance steps from 10,000 through several values to 10,300 over 120 frames.
            for (int i = 0; i < 120; i++)
            {
                shown.Add(balance.text);
                PlayerLoop.RunFrame();
            }
            Assert.Equal("10,000", shown[0]);
            Assert.Equal("10,300", balance.text);
            Assert.True(shown.Distinct().Count() > 3);
            Assert.Equal("+300", GameObject.Find("GameWindow").GetComponent<GameWindow>().addNumText.text);
            Assert.Null(GameObject.Find("RedPacketWindow"));
            Assert.True(GameMgr._Instance.canOnClick);
        }

        [Theory]
        [InlineData("timeout")]
        [InlineData("refusal")]
        [InlineData("offline")]
        public void AFailedCheckGivesInputBackAfterAPause(string failure)
        {
            PlayWithStreakOfEight();
            // Offline, no probability post is made and the no-network message is logged; otherwise
            // the post goes out but gets no answer.
            if (failure == "offline")
            {
                Application.internetReachability = NetworkReachability.NotReachable;
            }
            else
            {
                // No answer comes from the host unless the test sends one.
                server.Stop();
            }
            Run("tap 0 0", "tap 0 0");
            // Runs at most 60 frames until the post or the no-network message appears, so the
            // pause below is timed from there.
            for (int i = 0; i < 60 && !Host.Calls.Contains("postProbability(1)") && !output.ToString().Contains("没有网络中..."); i++)
            {
                PlayerLoop.RunFrame();
            }
            Assert.Equal(failure != "offline", Host.Calls.Contains("postProbability(1)"));
            if (failure == "refusal")
            {
                // A reply with is_send 0 comes through the same callback a win would use.
                Run("send AndroidStudioCallEvents RetrunPostProbability {\"code\":200,\"result\":{\"is_send\":0}}");
            }

            // A timeout costs 0.85 s plus the 0.4 s pause, the other cases only the 0.4 s; input
            // must be off 0.05 s before and back 0.05 s after.
            float giveBack = failure == "timeout" ? 0.85f + 0.4f : 0.4f;
            PlayerLoop.Run(giveBack - 0.05f);
            Assert.False(GameMgr._Instance.canOnClick);
            PlayerLoop.Run(0.1f);
            Assert.True(GameMgr._Instance.canOnClick);

            if (failure == "timeout")
            {
                // A win that comes after the timeout is dropped.
                Run("send AndroidStudioCallEvents RetrunPostProbability {\"code\":200,\"result\":{\"is_send\":1}}", "wait 1.5");
            }
            // Whichever failure happened, the red packet window stays closed.
            Assert.Null(GameObject.Find("RedPacketWindow"));
        }
    }
}
