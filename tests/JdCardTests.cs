/*
 * Opens the JD card window, which must reach full scale and report umJdCard() to the host; its get
 * button then shows a tip and its close button hides the window.
 */
using AndroidHost;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class JdCardTests : GameTest
    {
        [Fact]
        public void JdCardBtnOpensAndTellsTheHostJdGetBtnTipsJdCloseBtnCloses()
        {
            Load("Main");
            Run("click JdCardBtn", "wait 0.2");
            GameObject window = GameObject.Find("JdWindow");
            Assert.Equal(1f, window.transform.localScale.x, 3);
            Assert.Contains("umJdCard()", Host.Calls);

            Run("click JdGetBtn");
            Assert.True(ShowTipsMgr._Instance.gameObject.activeSelf);
            Assert.Equal("合成数字16才可以领取哦！", ShowTipsMgr._Instance.text.text);

            Run("click JdCloseBtn", "wait 0.2");
            Assert.False(window.activeSelf);
        }
    }
}
