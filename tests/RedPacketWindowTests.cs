/*
 * Tests the red packet window opened by a streak-of-eight board's next merge. Accepting requests
 * video ad 1; once the host sends AfterWatchVideoEvent the claim is posted, the window closes and
 * the balance counts up from 10,000 to 12,000. Closing without watching shows ad 1 only on every
 * fourth close.
 */
using System.Collections.Generic;
using System.Linq;
using AndroidHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class RedPacketWindowTests : StreakBoardTest
    {
        private int AdOneCount()
        {
            // Counts ShowAd(1) calls, the video ad that both Accept and every fourth close
            // request.
            return Host.Calls.Count(call => call == "ShowAd(1)");
        }

        [Fact]
        public void WatchingTheVideoClaimsARedPacketThatFliesToTheBalance()
        {
            PlayWithStreakOfEight();
            // Two taps on (0,0) merge the 2s there as the ninth merge of the streak; 2 s is enough
            // for the window to appear.
            Run("tap 0 0", "tap 0 0", "wait 2");
            Assert.NotNull(GameObject.Find("RedPacketBg"));
            Assert.True(GameObject.Find("CloseBtn").GetComponent<Button>().interactable);
            Assert.Equal(0, AdOneCount());

            Run("click AcceptBtn");
            Assert.Equal(1, AdOneCount());
            Assert.False(GameObject.Find("AcceptBtn").GetComponent<Button>().interactable);

            // Sends the host's video-watched event; the claim goes out as postHongbao(1) and the
            // server credits 2,000 gold.
            Run("send AndroidStudioCallEvents AfterWatchVideoEvent", "wait 0.3");
            Assert.Contains("postHongbao(1)", Host.Calls);
            Assert.Equal(12000, server.GetGold(Host.UserUid));
            Assert.Null(GameObject.Find("RedPacketWindow"));
            Assert.NotEqual(0, GameObject.Find("GetRedPacketActions").transform.childCount);
            Text balance = GameObject.Find("RedPacketNum").GetComponent<Text>();
            List<string> shown = new List<string>();
            // Frames are stepped one at a time to record every balance text; more than three
            // distinct values shows a count-up rather than a jump, and the coins under
            // GetRedPacketActions are gone by frame 120.
            for (int i = 0; i < 120; i++)
            {
                shown.Add(balance.text);
                PlayerLoop.RunFrame();
            }
            Assert.Equal("10,000", shown[0]);
            Assert.True(shown.Distinct().Count() > 3);
            Assert.Equal("12,000", balance.text);
            Assert.Equal(0, GameObject.Find("GetRedPacketActions").transform.childCount);
        }

        [Fact]
        public void EveryFourthCloseShowsTheVideoAdAndTheTipCountsTheClaimUp()
        {
            PlayWithStreakOfEight();
            RedPacketWindowAction window = UserInfo._Instance.redPacketWindowAction;
            List<int> ads = new List<int>();
            for (int close = 1; close <= 4; close++)
            {
                // Show(0) reopens the window each round; the close count carries across rounds, so
                // the ad count reads 0, 0, 0, 1.
                window.Show(0);
                Run("wait 0.1", "click CloseBtn", "wait 0.3");
                Assert.False(window.gameObject.activeSelf);
                ads.Add(AdOneCount());
            }
            Assert.Equal(new[] { 0, 0, 0, 1 }, ads);

            // After the video event the tip's amount counts up from 0 through 1,000 to 2,000 coins
            // over 90 frames; 12,000 coins show as 1.20 yuan, that is 10,000 coins per yuan.
            Run("send AndroidStudioCallEvents AfterWatchVideoEvent", "wait 0.5");
            window.Show(0);
            window.ShowRedPacketTip();
            Text added = GameObject.Find("RptAddNum").GetComponent<Text>();
            List<string> shown = new List<string>();
            for (int i = 0; i < 90; i++)
            {
                shown.Add(added.text);
                PlayerLoop.RunFrame();
            }
            Assert.Equal("0金币", shown[0]);
            Assert.Contains("1,000金币", shown);
            Assert.Equal("2,000金币", added.text);
            Assert.Equal("我的钱币:$12,000≈1.20元", GameObject.Find("RptCoinNum").GetComponent<Text>().text);
        }
    }
}
