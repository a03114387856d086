// Stand-in for the Android app's own state: its settings (user id, channel, version, product id),
// where its game server is, and a record of every call the game made into it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;

namespace AndroidHost
{
    public static class Host
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public static readonly List<string> Calls = new List<string>();

        /// <summary>The game server's base url, without trailing slash; null means no server.</summary>
        public static string ServerUrl;

        public static string UserUid { get; private set; }
        public static string Channel { get; private set; }
        public static string Version { get; private set; }
        public static string ProductId { get; private set; }

        static Host()
        {
            ReadSettings();
        }

        public static void Reset()
        {
            lock (Calls)
            {
                Calls.Clear();
            }
            ReadSettings();
        }

        /// <summary>Records the call and prints it as "[host] Method(args)".</summary>
        public static void Print(string method, params object[] args)
        {
            Console.WriteLine("[host] " + Record(method, args));
        }

        /// <summary>Records the call without printing it; returns "Method(args)".</summary>
        internal static string Record(string method, params object[] args)
        {
            string[] parts = new string[args == null ? 0 : args.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = Convert.ToString(args[i], CultureInfo.InvariantCulture);
            }
            string call = method + "(" + string.Join(", ", parts) + ")";
            lock (Calls)
            {
                Calls.Add(call);
            }
            return call;
        }

        /// <summary>
        /// POSTs the form fields to the server's path and returns the body, or prints why not and
        /// returns null.
        /// </summary>
        internal static string Post(string method, string path, Dictionary<string, string> fields)
        {
            if (string.IsNullOrEmpty(ServerUrl))
            {
                Console.WriteLine("[host] " + method + ": no game server set, no answer");
                return null;
            }
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, ServerUrl.TrimEnd('/') + path);
                request.Content = new FormUrlEncodedContent(fields);
                using (HttpResponseMessage response = client.Send(request))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        Console.WriteLine("[host] " + method + ": game server answered "
                            + (int)response.StatusCode + ", no answer");
                        return null;
                    }
                    using (StreamReader reader = new StreamReader(response.Content.ReadAsStream(), Encoding.UTF8))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("[host] " + method + ": game server not reachable (" + e.Message + "), no answer");
                return null;
            }
        }

        private static void ReadSettings()
        {
            UserUid = Setting("HOST_USER_UID", "10001");
            Channel = Setting("HOST_CHANNEL", "local");
            Version = Setting("HOST_VERSION", "1.0");
            ProductId = Setting("HOST_PRODUCT_ID", "1");
        }

        private static string Setting(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
