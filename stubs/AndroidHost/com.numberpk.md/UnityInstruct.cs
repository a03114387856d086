// Stand-in for the Android app's Java class com.numberpk.md.UnityInstruct: the device's user id
// and the apk's channel, version and product id (host settings); initApp only prints the call.
using AndroidHost;

namespace com.numberpk.md
{
    public static class UnityInstruct
    {
        public static string getUserUid()
        {
            Host.Record("getUserUid");
            return Host.UserUid;
        }

        /// <summary>0: channel, 1: version, 2: product id; anything else: empty.</summary>
        public static string getApkInfo(int index)
        {
            Host.Record("getApkInfo", index);
            switch (index)
            {
                case 0:
                    return Host.Channel;
                case 1:
                    return Host.Version;
                case 2:
                    return Host.ProductId;
                default:
                    return "";
            }
        }

        public static void initApp()
        {
            Host.Print("initApp");
        }
    }
}
