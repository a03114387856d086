// Stand-in for the game's HTTP server: an HttpListener on a loopback port chosen at start,
// answering the /Users/* and /Index/* requests with the JSON the game reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class Server
    {
        // Every new uid is given this much gold as a new-user gift.
        private const double NewUserGold = 10000;

        private readonly Dictionary<string, UserRecord> users = new Dictionary<string, UserRecord>();
        private readonly object gate = new object();
        private HttpListener listener;
        private Thread thread;

        public string Url { get; private set; }

        public Server()
        {
        }

        public void Start()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Url = "http://127.0.0.1:" + port.ToString(CultureInfo.InvariantCulture);
            listener = new HttpListener();
            listener.Prefixes.Add(Url + "/");
            listener.Start();

            thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Name = "GameServer";
            thread.Start();
        }

        public void Stop()
        {
            if (listener == null)
            {
                return;
            }
            listener.Close();
            listener = null;
            if (thread != null)
            {
                thread.Join(2000);
                thread = null;
            }
        }

        /// <summary>The uid's balance; 0 for a uid the server has never seen.</summary>
        public double GetGold(string uid)
        {
            lock (gate)
            {
                UserRecord record;
                return users.TryGetValue(uid ?? "", out record) ? record.Gold : 0;
            }
        }

        private void Serve()
        {
            HttpListener own = listener;
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = own.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine("[server] " + e.Message);
                    try
                    {
                        context.Response.Abort();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string query = request.Url.Query.TrimStart('?');
            string body = "";
            if (request.HasEntityBody)
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
            }
            Dictionary<string, string> fields = ParseForm(query);
            foreach (KeyValuePair<string, string> pair in ParseForm(body))
            {
                fields[pair.Key] = pair.Value;
            }

            string uid;
            fields.TryGetValue("uid", out uid);
            string type;
            fields.TryGetValue("type", out type);

            string json;
            switch (request.Url.AbsolutePath)
            {
                case "/Users/info":
                    json = UserInfoJson(uid ?? "");
                    break;
                case "/Users/probability":
                    json = "{\"code\":200,\"result\":{\"is_send\":1}}";
                    break;
                case "/Users/hongbao":
                    json = HongbaoJson(uid ?? "", type);
                    break;
                default:
                    json = "{\"code\":200,\"result\":{}}";
                    break;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(json);
            HttpListenerResponse response = context.Response;
            response.StatusCode = 200;
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }

        private UserRecord GetOrCreate(string uid)
        {
            UserRecord record;
            if (!users.TryGetValue(uid, out record))
            {
                record = new UserRecord();
                record.Id = (users.Count + 1).ToString(CultureInfo.InvariantCulture);
                record.Uname = "Player" + uid;
                record.Pic = "";
                record.Gold = NewUserGold;
                users.Add(uid, record);
            }
            return record;
        }

        private string UserInfoJson(string uid)
        {
            UserRecord record;
            double gold;
            lock (gate)
            {
                record = GetOrCreate(uid);
                gold = record.Gold;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("{\"status\":200,\"result\":{");
            sb.Append("\"id\":").Append(Quote(record.Id));
            sb.Append(",\"uname\":").Append(Quote(record.Uname));
            sb.Append(",\"pic\":").Append(Quote(record.Pic));
            sb.Append(",\"gold\":").Append(Number(gold));
            sb.Append(",\"isOldUser\":true");
            sb.Append(",\"withdraw_rule\":[");
            sb.Append("{\"id\":1,\"money\":0.3,\"continue_login\":8},");
            sb.Append("{\"id\":2,\"money\":5,\"continue_login\":10},");
            sb.Append("{\"id\":3,\"money\":20,\"continue_login\":12},");
            sb.Append("{\"id\":4,\"money\":50,\"continue_login\":14}]");
            sb.Append(",\"signed_finish\":false");
            sb.Append(",\"is_signed\":0");
            sb.Append(",\"daily_gold\":[");
            for (int i = 1; i <= 7; i++)
            {
                if (i > 1)
                {
                    sb.Append(',');
                }
                sb.Append("{\"gold\":").Append(i * 10).Append(",\"finish\":false}");
            }
            sb.Append("]}}");
            return sb.ToString();
        }

        private string HongbaoJson(string uid, string type)
        {
            double amount;
            switch (type)
            {
                case "1":
                    amount = 2000;
                    break;
                case "2":
                    amount = 300;
                    break;
                default:
                    amount = 100;
                    break;
            }

            double gold;
            lock (gate)
            {
                UserRecord record = GetOrCreate(uid);
                record.Gold += amount;
                gold = record.Gold;
            }
            return "{\"code\":200,\"result\":{\"user_gold\":" + Number(gold)
                + ",\"hongbao_gold\":" + Number(amount) + "}}";
        }

        private static string Number(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private static string Quote(string value)
        {
            return System.Text.Json.JsonSerializer.Serialize(value ?? "");
        }

        private static Dictionary<string, string> ParseForm(string text)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(text))
            {
                return fields;
            }
            foreach (string part in text.Split('&'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                int eq = part.IndexOf('=');
                string key = eq < 0 ? part : part.Substring(0, eq);
                string value = eq < 0 ? "" : part.Substring(eq + 1);
                fields[Decode(key)] = Decode(value);
            }
            return fields;
        }

        private static string Decode(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }
    }
}
