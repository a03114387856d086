/*
 * Checks the ShowTips popup. The sign-in tip built from user info names the next unfinished daily
 * amount, sits at y 65 and hides between 1.45 and 1.65 seconds after showing. A Show call during
 * that hide keeps the new tip up for its own full time. The tutorial tip sits at y 400 and stays
 * up.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class TipsTests : GameTest
    {
        /// <summary>
        /// is_signed is 1 and only the first of two daily_gold entries is finished, so the tip
        /// names the second entry's 20.
        /// </summary>
        private const string SignedUser = "{\"status\":200,\"result\":{\"id\":\"1\",\"uname\":\"A\",\"pic\":\"\",\"gold\":0,\"isOldUser\":true,"
            + "\"withdraw_rule\":[],\"signed_finish\":false,\"is_signed\":1,\"daily_gold\":[{\"gold\":10,\"finish\":true},{\"gold\":20,\"finish\":false}]}}";

        [Fact]
        public void SignTipShowsTodaysAmountAndHidesAfterOneAndAHalfSeconds()
        {
            Load("Main");
            Run("send AndroidStudioCallEvents ShowSignTip", "send AndroidStudioCallEvents GetUserInfo", "wait 0.25");
            GameObject tips = GameObject.Find("ShowTips");
            Assert.Equal("签到可以获取10元红包哦", tips.GetComponent<ShowTipsMgr>().text.text);
            Assert.Equal(new Vector3(0, 65, 0), tips.transform.localPosition);
            Assert.Equal(1f, tips.transform.localScale.x, 3);
            Run("wait 1.2");
            Assert.True(tips.activeSelf);
            Run("wait 0.4");
            Assert.False(tips.activeSelf);
        }

        [Fact]
        public void SignedTipNamesTomorrowAndAShowDuringTheHideKeepsTheNewTip()
        {
            Load("Main");
            Run("send AndroidStudioCallEvents ShowSignTip", "send AndroidStudioCallEvents RetrunPostUserInfo " + SignedUser);
            ShowTipsMgr tips = ShowTipsMgr._Instance;
            Assert.Equal("明天继续签到可以获取20元红包哦", tips.text.text);
            Run("wait 1.6");
            // Shows again at 1.6 s, within the first tip's hide window; the new tip must still be
            // up at full scale 1.4 s later and gone 0.4 s after that.
            tips.Show("again");
            Run("wait 1.4");
            Assert.True(tips.gameObject.activeSelf);
            Assert.Equal(1f, tips.transform.localScale.x, 3);
            Run("wait 0.4");
            Assert.False(tips.gameObject.activeSelf);
        }

        [Fact]
        public void TutorialTipStaysUpHigh()
        {
            Load("Main");
            Run("click PlayBtn", "wait 1");
            ShowTipsMgr tips = ShowTipsMgr._Instance;
            Assert.Equal("点击相连的数字1，可以合成2", tips.text.text);
            Assert.Equal(new Vector3(0, 400, 0), tips.transform.localPosition);
            Run("wait 3");
            Assert.True(tips.gameObject.activeSelf);
        }
    }
}
