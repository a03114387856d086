/*
 * Checks HttpMgr's get and post against the test server and the failure paths. A hongbao post
 * credits 2,000 gold and UserInfo takes the new balance; a reward check with no answer or no
 * network gives input back after a set delay; an empty URL or an unhandled reply is only logged.
 */
using System.Linq;
using AndroidHost;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ServerOverHttpTests : GameTest
    {
        /// <summary>
        /// The form the reward posts send: the host's user id and a type.
        /// </summary>
        private static WWWForm Form(string type)
        {
            WWWForm form = new WWWForm();
            form.AddField("uid", Host.UserUid);
            form.AddField("type", type);
            return form;
        }

        [Fact]
        public void GetAndPostReachTheServerAndItsAnswerIsHandedOn()
        {
            Load("Main");
            HttpMgr._Instance.SendGetInstruct(default(GetInstruct), "/Index/appConfig");
            HttpMgr._Instance.SendPostInstruct(PostInstruct.Hongbao, "/Users/hongbao", Form("1"));
            Run("wait 0.1");

            // The get's reply reaches the log, and the post lifts gold from 10,000 to 12,000 on
            // the server and in UserInfo, with add_gold 2,000.
            Assert.Contains("{\"code\":200,\"result\":{}}", output.ToString());
            Assert.Equal(12000, server.GetGold(Host.UserUid));
            Assert.Equal(12000, UserInfo._Instance.gold);
            Assert.Equal(2000, UserInfo._Instance.add_gold);
        }

        /// <summary>
        /// With the server stopped the request fails after 0.85 s, then waits 0.4 s more; offline
        /// it fails at once and waits only 0.4 s.
        /// </summary>
        [Theory]
        [InlineData(false, "Cannot connect to destination host", 0.85f + 0.4f)]
        [InlineData(true, "没有网络中...", 0.4f)]
        public void ARewardCheckWithNoAnswerOrNoNetworkFailsAndGivesInputBack(bool offline, string logged, float giveBack)
        {
            Load("Main");
            if (offline)
            {
                Application.internetReachability = NetworkReachability.NotReachable;
            }
            else
            {
                server.Stop();
            }
            // Cleared by hand so the checks below can see exactly when the failure path sets it
            // back to true.
            GameMgr._Instance.canOnClick = false;
            HttpMgr._Instance.SendPostInstruct(PostInstruct.Probability, "/Users/probability", Form("2"));

            // Input must still be off 0.05 s before the give-back time and on 0.05 s after it.
            PlayerLoop.Run(giveBack - 0.05f);
            Assert.False(GameMgr._Instance.canOnClick);
            PlayerLoop.Run(0.1f);
            Assert.True(GameMgr._Instance.canOnClick);
            Assert.Contains(logged, output.ToString());
        }

        [Fact]
        public void AnEmptyUrlOrAnUnknownReplyIsOnlyLogged()
        {
            Load("Main");
            // With path and url both empty, the get and the post each log the empty-URL message
            // once, so exactly two such lines.
            HttpMgr._Instance.path = "";
            HttpMgr._Instance.SendGetInstruct(default(GetInstruct), "");
            HttpMgr._Instance.SendPostInstruct(PostInstruct.Hongbao, "", Form("1"));
            // AppConfig hits the disabled-method branch and 99 matches no case; neither throws,
            // and gold stays 10,000 since the post never reached the server.
            HttpPostInstruct._Instance.PostInstructEvent(PostInstruct.AppConfig, "{\"code\":200,\"result\":{}}");
            HttpPostInstruct._Instance.PostInstructEvent((PostInstruct)99, "{\"code\":200,\"result\":{}}");
            Run("wait 0.1");

            string log = output.ToString();
            Assert.Equal(2, log.Split('\n').Count(line => line.Trim() == "URL不能为空"));
            Assert.Contains("这个方法禁用", log);
            Assert.DoesNotContain("Exception", log);
            Assert.Equal(10000, server.GetGold(Host.UserUid));
        }
    }
}
