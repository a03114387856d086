/*
 * Checks two kinds of effect on Main. The ones that start by themselves must move or rescale
 * within half a second. After a long wait, their first background shapes and stars must be gone
 * while new ones exist. The on-demand ones (button flash, pass tip, next level, flowers, light
 * sweep) are started by hand and must show, then hide or clear themselves. The light's width and
 * pause are driven directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EffectsTests : GameTest
    {
        /// <summary>
        /// Depth-first by name: each child is matched, else its subtree searched, so the first
        /// match in child order wins; null when nothing matches.
        /// </summary>
        private static Transform Child(Transform t, string name)
        {
            for (int i = 0; i < t.childCount; i++)
            {
                Transform found = t.GetChild(i).name == name ? t.GetChild(i) : Child(t.GetChild(i), name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static Transform[] Children(string name)
        {
            Transform t = GameObject.Find(name).transform;
            return Enumerable.Range(0, t.childCount).Select(t.GetChild).ToArray();
        }

        [Fact]
        public void SelfStartingEffectsKeepMovingAndRemoveWhatTheySpawn()
        {
            // Four seconds of frames, after which the background must hold exactly four shapes.
            Load("Main", 4);
            Transform[] firstShapes = Children("Bg");
            Assert.Equal(4, firstShapes.Length);
            Transform[] moving =
            {
                firstShapes[0], GameObject.Find("PlayBtn").transform, GameObject.Find("LuckSpinBtn").transform,
                GameObject.Find("PigSay").transform, GameObject.Find("PointStar").transform, GameObject.Find("VideoBtn").transform,
            };
            // Vector3 is a struct, so these arrays keep the values from this moment.
            Vector3[] positions = moving.Select(t => t.localPosition).ToArray();
            Vector3[] scales = moving.Select(t => t.localScale).ToArray();
            Run("wait 0.5");
            for (int i = 0; i < moving.Length; i++)
            {
                // Either a move or a rescale passes; the object's name labels a failure.
                Assert.True(positions[i] != moving[i].localPosition || scales[i] != moving[i].localScale, moving[i].name);
            }
            Assert.All(firstShapes, shape => Assert.Equal(0.5f, shape.localScale.x, 3));
            Transform[] firstStars = Children("SmallStars");
            Assert.NotEmpty(firstStars);

            Run("wait 36");
            // Each first shape must now compare equal to null, meaning it was removed, while Bg
            // holds newer ones.
            Assert.All(firstShapes, shape => Assert.True(shape == null));
            Assert.NotEmpty(Children("Bg"));
            Assert.All(firstStars, star => Assert.True(star == null));
            Assert.InRange(Children("SmallStars").Length, 1, 2);
        }

        [Fact]
        public void OnDemandEffectsRunAndHideThemselves()
        {
            PlayerPrefs.SetString("NoviceGuidance", "False");
            Load("Main");
            Run("click SetBtn");
            // The flash starts at the clicked button's world position.
            Assert.Equal(GameObject.Find("SetBtn").transform.position, GameObject.Find("ButtonAction").transform.position);
            Run("wait 0.4");
            Assert.Null(GameObject.Find("ButtonAction"));

            Run("click SetCloseBtn", "click PlayBtn", "wait 0.5");
            Transform props = GameObject.Find("PropsReward").transform;
            PassTipAction passTip = Child(props, "PassTip").GetComponent<PassTipAction>();
            NextLevelAction nextLevel = Child(props, "NextLevel").GetComponent<NextLevelAction>();
            PropsRewardFlowerAction flowers = props.GetComponentInChildren<PropsRewardFlowerAction>();
            PropsRewardLightActioin light = props.GetComponentInChildren<PropsRewardLightActioin>();
            // Started directly rather than through the game's own flow, so their timing counts
            // from here.
            passTip.Init("合成奖励");
            nextLevel.Init();
            flowers.CreateFlower();
            Run("wait 1.2");
            Assert.True(passTip.gameObject.activeSelf);
            Assert.Equal("合成奖励", passTip.text.text);
            Assert.True(nextLevel.gameObject.activeSelf);
            // After 1.2 s all three still show; by 2 s they are hidden and the 18 flowers removed.
            Assert.Equal(18, flowers.transform.childCount);
            Run("wait 0.8");
            Assert.False(passTip.gameObject.activeSelf);
            Assert.False(nextLevel.gameObject.activeSelf);
            Assert.Equal(0, flowers.transform.childCount);

            RectTransform rect = light.GetComponent<RectTransform>();
            float height = rect.sizeDelta.y;
            List<float> widths = new List<float>();
            // Steps 0, 1 and 3 give widths 0, 99 and 305, not a straight multiple of 99, and the
            // height never changes.
            foreach (int step in new[] { 0, 1, 3 })
            {
                light.SetRectTransformWidth(step);
                widths.Add(rect.sizeDelta.x);
            }
            Assert.Equal(new[] { 0f, 99f, 305f }, widths);
            Assert.Equal(height, rect.sizeDelta.y);

            Transform sweep = light.lightImg.transform;
            // A paused sweep stays put for 0.2 s; resuming moves it again.
            light.SetActionState(false);
            Vector3 paused = sweep.localPosition;
            Run("wait 0.2");
            Assert.Equal(paused, sweep.localPosition);
            light.SetActionState(true);
            Run("wait 0.2");
            Assert.NotEqual(paused, sweep.localPosition);
        }
    }
}
