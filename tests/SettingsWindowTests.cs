/*
 * Tests the settings window: it scales in from below 0.2 to full size within 0.2 s, each toggle
 * flips its own label, sprite and AudioSource mute, a muted effect creates no source, and closing
 * scales out before deactivating unless SetBtn reopens it first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class SettingsWindowTests : GameTest
    {
        [Fact]
        public void SetBtnOpensTogglesMuteAndSetCloseBtnCloses()
        {
            Load("Main");
            Run("click SetBtn");
            GameObject window = GameObject.Find("SetWindow");
            Assert.True(window.transform.localScale.x < 0.2f);
            Run("wait 0.2");
            Assert.Equal(1f, window.transform.localScale.x, 3);

            Text bgmText = GameObject.Find("BgmText").GetComponent<Text>();
            Text effectText = GameObject.Find("EffectText").GetComponent<Text>();
            Image bgmImg = GameObject.Find("BgmBtn").GetComponent<Image>();
            Image effectImg = GameObject.Find("EffectBtn").GetComponent<Image>();
            MusicMgr music = MusicMgr._Instance;

            Run("click BgmBtn");
            // Each tuple checks text, sprite and both mute flags in one assert, so muting music
            // leaves effects on and muting effects leaves music off.
            Assert.Equal(("音乐：关", "Texture/Set/bgmClose", true, false),
                (bgmText.text, bgmImg.sprite.name, music.bgm.mute, music.soundEffect.mute));
            Run("click EffectBtn");
            Assert.Equal(("音效：关", "Texture/Set/effectClose", true, true),
                (effectText.text, effectImg.sprite.name, music.soundEffect.mute, music.bgm.mute));
            // While effects are muted PlaySoundEffect adds no child source; once unmuted it adds
            // one that is gone again 1.1 s later.
            int sources = music.transform.childCount;
            music.PlaySoundEffect(SoundEffectList.goodJob);
            Assert.Equal(sources, music.transform.childCount);
            Run("click BgmBtn", "click EffectBtn");
            music.PlaySoundEffect(SoundEffectList.goodJob);
            Assert.NotEqual(sources, music.transform.childCount);
            Run("wait 1.1");
            Assert.Equal(sources, music.transform.childCount);
            Assert.Equal(("音乐：开", "Texture/Set/bgmOpen", false), (bgmText.text, bgmImg.sprite.name, music.bgm.mute));
            Assert.Equal(("音效：开", "Texture/Set/effectOpen", false), (effectText.text, effectImg.sprite.name, music.soundEffect.mute));

            // Opened again while the close still plays: it stays open.
            Run("click SetCloseBtn", "wait 0.1", "click SetBtn", "wait 0.2");
            Assert.True(window.activeSelf);
            Assert.Equal(1f, window.transform.localScale.x, 3);
            // The close still runs right after the click and has finished 0.2 s later, when the
            // window is inactive.
            Run("click SetCloseBtn");
            Assert.True(window.activeSelf);
            Run("wait 0.2");
            Assert.False(window.activeSelf);
        }
    }
}
