/*
 * Checks the scrolling cash-out ticker in the Main scene. A generated line matching Generated
 * shows at start, and lines queued through CashOutEvent play in arrival order ahead of generated
 * ones. RollInfo.SetPosition moves, hides or restores the ticker.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class TickerTests : GameTest
    {
        /// <summary>
        /// Matches only generated lines: two lowercase letters, three asterisks, two digits and one
        /// of seven fixed amounts.
        /// </summary>
        private const string Generated = @"^[a-z]{2}\*\*\*\d{2} 通过提现获得了(0\.3|1|1\.5|2|30|50|100)元 微信红包$";

        [Fact]
        public void QueuedCashOutLinesScrollBeforeGeneratedOnesAndSetPositionMovesIt()
        {
            Load("Main");
            Text info = GameObject.Find("RollInfoText").GetComponent<Text>();
            Assert.Matches(Generated, info.text);
            Assert.True(info.transform.localPosition.x < 1000 && info.transform.localPosition.x > 0);

            // Each payload is a name and an amount joined by &*, so Ann&*5 shows as Ann with 5元.
            Run("send AndroidStudioCallEvents CashOutEvent Ann&*5", "send AndroidStudioCallEvents CashOutEvent Bob&*0.3");
            Run("wait 4.5");
            Assert.Equal("Ann 通过提现获得了 5元 微信红包", info.text);
            // Each 5.34-second wait advances the ticker by one line, as the three checks in a row
            // show.
            Run("wait 5.34");
            Assert.Equal("Bob 通过提现获得了 0.3元 微信红包", info.text);
            Run("wait 5.34");
            Assert.Matches(Generated, info.text);

            RollInfo roll = RollInfo._Instance;
            roll.SetPosition(1);
            Assert.Equal(new Vector3(0, 700, 0), roll.transform.localPosition);
            roll.SetPosition(0);
            Assert.Equal(new Vector3(0, 400, 0), roll.transform.localPosition);
            // -1 hides the ticker and freezes its text, and -2 shows it again with a fresh
            // generated line.
            roll.SetPosition(-1);
            Assert.False(roll.gameObject.activeSelf);
            string hidden = info.text;
            Run("wait 5.34");
            Assert.Equal(hidden, info.text);
            roll.SetPosition(-2);
            Assert.True(roll.gameObject.activeSelf);
            Assert.NotEqual(hidden, info.text);
            Assert.Matches(Generated, info.text);
        }
    }
}
