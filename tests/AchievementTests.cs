/*
 * Checks the achievement list against a stored best merge number. A best of 10 is saved, and the
 * eight entries for 8 to 15 are checked as complete or locked. The best is then cleared by a host
 * message, and reopening the list must show every entry locked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class AchievementTests : GameTest
    {
        [Fact]
        public void EntriesAboveTheStoredBestAreLockedAndReopeningRefreshes()
        {
            Load("Main");
            // Stored in the encrypted form the game reads; Restart keeps PlayerPrefs, so the fresh
            // Main load picks up 10.
            PlayerPrefs.SetString("PlayerMaxNumBtnNum", EncryptionAndDecryption.MD5Encrypt("10"));
            Restart();

            Run("click AchievementBtn", "wait 0.2");
            Transform content = GameObject.Find("AchievementContent").transform;
            Assert.Equal(8, content.childCount);
            Achievement[] entries = Enumerable.Range(0, 8).Select(i => content.GetChild(i).GetComponent<Achievement>()).ToArray();
            for (int i = 0; i < 8; i++)
            {
                // Entry i stands for value 8 + i, so entries 0 to 2 (8, 9, 10) are at or under the
                // best and complete, and only 10 gets the extra line.
                int value = 8 + i;
                Assert.Equal("合成" + value + "达人", entries[i].text0.text);
                if (value <= 10)
                {
                    string text = "恭喜！你合到了" + value + "!" + (value == 10 ? "\n离提现又近了一步" : "");
                    Assert.Equal(("Texture/Achievement/Icon/" + value, text, true),
                        (entries[i].icon.sprite.name, entries[i].text1.text, entries[i].isComplete.activeSelf));
                }
                else
                {
                    Assert.Equal(("Texture/Achievement/Icon/-1", "合到" + value, false),
                        (entries[i].icon.sprite.name, entries[i].text1.text, entries[i].isComplete.activeSelf));
                }
            }

            // The entries array still holds the first list's objects, so the checks below show
            // reopening updates them in place rather than adding rows.
            Run("click AchievementCloseBtn", "wait 0.2", "send AndroidStudioCallEvents ClearMaxMergeNum");
            Run("click AchievementBtn");
            Assert.Equal(8, content.childCount);
            Assert.All(entries, e => Assert.False(e.isComplete.activeSelf));
            Assert.Equal("合到8", entries[0].text1.text);
        }
    }
}
