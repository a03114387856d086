// Stand-in for the Android app's Java debug class com.DefaultCompany.AddUpTen.Test: print shows
// the call; getStr joins its two strings.
using AndroidHost;

namespace com.DefaultCompany.AddUpTen
{
    public static class Test
    {
        public static void print(string a, string b)
        {
            Host.Print("print", a, b);
        }

        public static string getStr(string a, string b)
        {
            Host.Print("getStr", a, b);
            return a + b;
        }
    }
}
