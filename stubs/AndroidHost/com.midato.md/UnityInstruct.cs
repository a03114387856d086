// Stand-in for the Android app's Java class com.midato.md.UnityInstruct: ads, sign-in, lucky spin,
// idiom game, cash-out, JD card, statistics, the init window and the video player only print the
// call; the server posts are made for real and answered through UnitySendMessage; GetMemory reads
// this process's memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using AndroidHost;

namespace com.midato.md
{
    public static class UnityInstruct
    {
        public static void ShowAd(int index)
        {
            Host.Print("ShowAd", index);
        }

        public static void SwitchBannerAd()
        {
            Host.Print("SwitchBannerAd");
        }

        public static void CloseAd(int index)
        {
            Host.Print("CloseAd", index);
        }

        public static void SignInBtnOnClick()
        {
            Host.Print("SignInBtnOnClick");
        }

        public static void LuckSpinBtnOnClick()
        {
            Host.Print("LuckSpinBtnOnClick");
        }

        public static void GuessIdiomBtnOnClick()
        {
            Host.Print("GuessIdiomBtnOnClick");
        }

        public static void ShowCashOutWindow()
        {
            Host.Print("ShowCashOutWindow");
        }

        public static void SetMaxMergeNum(int num)
        {
            Host.Print("SetMaxMergeNum", num);
        }

        public static string getFirstMergeNum()
        {
            Host.Print("getFirstMergeNum");
            return "";
        }

        public static string getSecondMergeNum()
        {
            Host.Print("getSecondMergeNum");
            return "";
        }

        public static void umMergeNum(int num)
        {
            Host.Print("umMergeNum", num);
        }

        public static void setReturnTextData(string appId, string appKey)
        {
            Host.Print("setReturnTextData", appId, appKey);
        }

        public static void showInitWindow()
        {
            Host.Print("showInitWindow");
        }

        public static void umJdCard()
        {
            Host.Print("umJdCard");
        }

        public static void showVideo()
        {
            Host.Print("showVideo");
        }

        public static void umAgainGame()
        {
            Host.Print("umAgainGame");
        }

        public static void updateGameAd(string text)
        {
            Host.Print("updateGameAd", text);
        }

        public static void postUserInfo()
        {
            Host.Print("postUserInfo");
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["uid"] = Host.UserUid;
            Answer("postUserInfo", "/Users/info", fields, "RetrunPostUserInfo");
        }

        public static void postProbability(int type)
        {
            Host.Print("postProbability", type);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["uid"] = Host.UserUid;
            fields["type"] = type.ToString(CultureInfo.InvariantCulture);
            Answer("postProbability", "/Users/probability", fields, "RetrunPostProbability");
        }

        public static void postHongbao(int type)
        {
            Host.Print("postHongbao", type);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields["uid"] = Host.UserUid;
            fields["type"] = type.ToString(CultureInfo.InvariantCulture);
            Answer("postHongbao", "/Users/hongbao", fields, "RetrunPostHongbao");
        }

        public static float GetMemory()
        {
            Host.Record("GetMemory");
            return Environment.WorkingSet / (1024f * 1024f);
        }

        private static void Answer(string method, string path, Dictionary<string, string> fields, string callback)
        {
            string body = Host.Post(method, path, fields);
            if (body != null)
            {
                global::com.unity3d.player.UnityPlayer.UnitySendMessage("AndroidStudioCallEvents", callback, body);
            }
        }
    }
}
