/*
 * Drives UserInfo by sending RetrunPostUserInfo payloads built by UserJson. It checks the sign-in
 * button, the red dot, the daily amounts and the withdraw line shown above the board. SeedBoard
 * and the stored best number set up a saved game, so the line can be read after Play. The theories
 * pin the day and tier picked for each case.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class UserInfoTests : GameTest
    {
        /// <summary>
        /// Four withdraw tiers ordered by continue_login 8, 10, 12 and 14.
        /// </summary>
        private const string AllTiers = "[{\"id\":1,\"money\":0.3,\"continue_login\":8},{\"id\":2,\"money\":5,\"continue_login\":10},"
            + "{\"id\":3,\"money\":20,\"continue_login\":12},{\"id\":4,\"money\":50,\"continue_login\":14}]";

        private static string UserJson(bool oldUser, string tiers, bool signedFinish, int isSigned, int finishedDays)
        {
            // Seven days with gold 10, 20 and so on up to 70; the first finishedDays are marked
            // finished, so 3 gives 10, 20 and 30 finished.
            string days = string.Join(",", Enumerable.Range(0, 7).Select(i => "{\"gold\":" + (i + 1) * 10 + ",\"finish\":" + (i < finishedDays ? "true" : "false") + "}"));
            return "send AndroidStudioCallEvents RetrunPostUserInfo {\"status\":200,\"result\":{\"id\":\"7\",\"uname\":\"A\",\"pic\":\"\",\"gold\":0,"
                + "\"isOldUser\":" + (oldUser ? "true" : "false") + ",\"withdraw_rule\":" + tiers
                + ",\"signed_finish\":" + (signedFinish ? "true" : "false") + ",\"is_signed\":" + isSigned + ",\"daily_gold\":[" + days + "]}}";
        }

        private static void SeedBoard()
        {
            // Skips the tutorial and saves a board of 25 ones with a best of 3 for the next load.
            PlayerPrefs.SetString("NoviceGuidance", "False");
            PlayerPrefs.SetString("LocalNumData", string.Join(",", Enumerable.Repeat("1", 25)));
            PlayerPrefs.SetInt("LocalMaxNum", 3);
        }

        [Fact]
        public void UserInfoSetsSignInStateNextAmountAndTheWithdrawLine()
        {
            Load("Main");
            SeedBoard();
            GameObject signIn = GameObject.Find("SignInBtn");
            GameObject redPoint = GameObject.Find("RedPoint");
            Assert.True(redPoint.activeSelf);
            Run(UserJson(false, AllTiers, true, 1, 3));
            Assert.False(signIn.activeSelf);
            Assert.False(redPoint.activeSelf);
            Assert.Equal(40, UserInfo._Instance.nextDayHongBaoNum);

            Run("click PlayBtn", "wait 2");
            Assert.Equal("合成8可以提现0.3元微信红包", GameObject.Find("TipsTitleText").GetComponent<Text>().text);
        }

        /// <summary>
        /// Worked cases: 3 finished days point at the fourth, 40; 7 finished wraps to the first,
        /// 10; signed with none finished gives 0.
        /// </summary>
        [Theory]
        [InlineData(0, 0, 10)]
        [InlineData(0, 3, 40)]
        [InlineData(0, 7, 10)]
        [InlineData(1, 3, 40)]
        [InlineData(1, 7, 10)]
        [InlineData(1, 0, 0)]
        public void AmountIsTheDayAfterTheLastFinishedOne(int isSigned, int finishedDays, int expected)
        {
            Load("Main");
            Run(UserJson(true, AllTiers, false, isSigned, finishedDays));
            UserInfo info = UserInfo._Instance;
            Assert.Equal(expected, isSigned == 1 ? info.nextDayHongBaoNum : info.todayHongBaoNum);
            Assert.Equal(isSigned == 0, info.redPoint.activeSelf);
            Assert.True(info.siginInBtn.activeSelf);
        }

        /// <summary>
        /// An old user with best 5 skips the 8 tier. A best past every tier keeps the last one, and
        /// an empty list falls back to a generic line.
        /// </summary>
        [Theory]
        [InlineData(true, 5, AllTiers, "合成10可以提现5元微信红包")]
        [InlineData(false, 8, AllTiers, "合成8可以提现0.3元微信红包")]
        [InlineData(false, 10, AllTiers, "合成12可以提现20元微信红包")]
        [InlineData(true, 15, AllTiers, "合成14可以提现50元微信红包")]
        [InlineData(true, 5, "[{\"id\":3,\"money\":20,\"continue_login\":12}]", "合成12可以提现20元微信红包")]
        [InlineData(true, 5, "[]", "尝试合成4！")]
        public void WithdrawLineShowsTheFirstOpenTierNotYetReached(bool oldUser, int best, string tiers, string expected)
        {
            Load("Main");
            SeedBoard();
            // The best number is stored as its MD5 hash, and Restart makes the game read it at
            // start.
            PlayerPrefs.SetString("PlayerMaxNumBtnNum", EncryptionAndDecryption.MD5Encrypt(best.ToString()));
            Restart();
            Run(UserJson(oldUser, tiers, false, 0, 0), "click PlayBtn", "wait 2");
            Assert.Equal(expected, GameObject.Find("TipsTitleText").GetComponent<Text>().text);
        }
    }
}
