/*
 * Sends AndroidStudioCallEvents messages the way the Android host would and checks what each one
 * does. The messages toggle the sign-in button, report and clear the best merge number, return app
 * data and animate the no-video tip. They also store the uid and post user info. Host.Calls
 * records the game's calls back to the host.
 */
using AndroidHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class HostMessageTests : GameTest
    {
        [Fact]
        public void EachHostMessageReachesItsGameCall()
        {
            Load("Main");
            GameObject signIn = GameObject.Find("SignInBtn");
            Run("send AndroidStudioCallEvents SetSignInBtnActive 0");
            Assert.False(signIn.activeSelf);
            Run("send AndroidStudioCallEvents SetSignInBtnActive 1");
            Assert.True(signIn.activeSelf);

            PlayerPrefs.SetString("PlayerMaxNumBtnNum", EncryptionAndDecryption.MD5Encrypt("9"));
            Run("send AndroidStudioCallEvents GetMaxMergeNum", "send AndroidStudioCallEvents ImplementUpdateGameAd");
            Assert.Contains("SetMaxMergeNum(9)", Host.Calls);
            Assert.Contains("updateGameAd(D-L-N-K-J-M-W-P-Q)", Host.Calls);
            Run("send AndroidStudioCallEvents ClearMaxMergeNum", "send AndroidStudioCallEvents GetMaxMergeNum");
            // The stored best is cleared to 0, yet the next report still sends 5.
            Assert.Equal(0, GameMgr._Instance.playerMaxNumBtnNum);
            Assert.Contains("SetMaxMergeNum(5)", Host.Calls);

            Run("send AndroidStudioCallEvents GetReturnTextData");
            Assert.Contains("setReturnTextData(YOUR_APP_ID, YOUR_APP_KEY)", Host.Calls);

            Run("send AndroidStudioCallEvents NoRewardVideoCanPlay");
            GameObject noVideo = GameObject.Find("NoVideoTip");
            // The tip starts low, rises within half a second and is hidden after one second.
            Assert.InRange(noVideo.transform.localPosition.y, -167f, -150f);
            Run("wait 0.5");
            Assert.InRange(noVideo.transform.localPosition.y, -70f, -40f);
            Run("wait 0.5");
            Assert.False(noVideo.activeSelf);

            // Cleared so the exact call lists below hold only calls made from here on.
            Host.Calls.Clear();
            Run("send AndroidStudioCallEvents SetUserUid u42", "send AndroidStudioCallEvents ShowSignTip");
            Assert.Equal("u42", UserInfo._Instance.uid);
            // SetUserUid posts user info once; ShowSignTip alone shows no tip.
            Assert.Equal(new[] { "postUserInfo()" }, Host.Calls);
            Assert.Null(GameObject.Find("ShowTips"));
            Run("send AndroidStudioCallEvents GetUserInfo", "wait 0.1");
            Assert.Equal(new[] { "postUserInfo()", "postUserInfo()" }, Host.Calls);
            Assert.Equal("签到可以获取10元红包哦", GameObject.Find("ShowTipsText").GetComponent<Text>().text);
        }
    }
}
