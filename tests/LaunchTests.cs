/*
 * Follows a cold start. Loading is run frame by frame while its progress text is recorded, and
 * then Main must be active. After more frames, the host init calls, the player's server balance
 * and, later still, the host's channel data must have reached the game.
 */
using System.Collections.Generic;
using System.Linq;
using AndroidHost;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LaunchTests : GameTest
    {
        [Fact]
        public void LoadingClimbsToFullThenMainShowsTheServersBalance()
        {
            SceneManager.LoadScene("Loading");
            Text progress = GameObject.Find("ProgressText").GetComponent<Text>();
            List<string> shown = new List<string>();
            // Loading's objects go when Main loads, so the text then compares equal to null and
            // the loop ends.
            while (progress != null)
            {
                shown.Add(progress.text);
                PlayerLoop.RunFrame();
            }
            Assert.Equal(new[] { "0%", "33%", "66%", "100%" }, shown.Distinct());
            Assert.Equal("Main", SceneManager.GetActiveScene().name);

            PlayerLoop.Run(0.4f);
            Assert.Contains("initApp()", Host.Calls);
            Assert.Contains("showInitWindow()", Host.Calls);
            Assert.Contains("ShowAd(2)", Host.Calls);
            Assert.Equal(Host.UserUid, UserInfo._Instance.uid);
            Assert.Equal(10000, server.GetGold(Host.UserUid));
            Assert.Equal("10,000", GameObject.Find("WithdrawalText").GetComponent<Text>().text);
            // Channel data is still missing at 0.4 s and present 0.2 s later.
            Assert.Null(AndroidStudioCallEvents._Instance.Channel);

            PlayerLoop.Run(0.2f);
            Assert.Equal(Host.Channel, AndroidStudioCallEvents._Instance.Channel);
            Assert.Equal(Host.Version, AndroidStudioCallEvents._Instance.Version);
            Assert.Equal(Host.ProductId, AndroidStudioCallEvents._Instance.Chanpin_id);
        }
    }
}
