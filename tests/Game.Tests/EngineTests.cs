/*
 * Runs the game's own MonoBehaviours with frames stepped by hand. It covers DeemoDelay's
 * hide-then-show coroutine, CloundMove's drift and wrap on each fixed step on a copy made by
 * Instantiate, and the background prefab's bubbles and clouds over a long run. The assembly
 * attribute below turns off parallel test runs. The tests share static engine state such as
 * Time.fixedDeltaTime and the player loop, which parallel runs would mix.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // The game's own behaviours on the engine stand-in: lifecycle, coroutines, Instantiate.
    public class EngineTests : TestScene
    {
        [Fact]
        public void DeemoDelayHidesChildrenOnEnableAndShowsThemAfterItsDelay()
        {
            var go = new GameObject("Effect");
            var child = new GameObject("Child");
            child.transform.SetParent(go.transform, false);

            var delay = go.AddComponent<DeemoDelay>();
            // AddComponent runs OnEnable at once, so the child is hidden before any frame runs.
            Assert.False(child.activeSelf);

            // After 0.5 s the child is still hidden. The next 0.6 s, 1.1 s in all, passes the
            // delay, so it shows.
            Run(0.5f);
            Assert.False(child.activeSelf);
            Run(0.6f);
            Assert.True(child.activeSelf);

            // Disabling stops the coroutine; enabling again hides and waits anew.
            go.SetActive(false);
            go.SetActive(true);
            Assert.False(child.activeSelf);
            // delayTime is changed after the new wait has begun. The 1.1 s run outlasts both the
            // old delay and 0.2 s, so the child shows either way.
            delay.delayTime = 0.2f;
            Run(1.1f);
            Assert.True(child.activeSelf);
        }

        [Fact]
        public void InstantiatedCloundMoveKeepsItsSettingsAndWrapsEachHalf()
        {
            var template = new GameObject("Clound");
            new GameObject("Left").transform.SetParent(template.transform, false);
            var right = new GameObject("Right");
            right.transform.SetParent(template.transform, false);
            right.transform.localPosition = new Vector3(-9f, 0f, 0f);
            template.SetActive(false);
            var move = template.AddComponent<CloundMove>();
            move.DestroyPosX = -10f;
            move.CreatePosX = 10f;
            move.MovePosX = 1f;

            // The copy must be deep: it has its own Right child and keeps the fields set on the
            // inactive template.
            GameObject copy = UnityEngine.Object.Instantiate(template);
            Assert.NotSame(template.transform.Find("Right"), copy.transform.Find("Right"));
            Assert.Equal(-10f, copy.GetComponent<CloundMove>().DestroyPosX);

            Time.fixedDeltaTime = 1f / 30f;
            copy.SetActive(true);
            Transform l = copy.transform.Find("Left"), r = copy.transform.Find("Right");
            // Worked step: with MovePosX 1, each fixed step of 1/30 s moves each half by -1. Left
            // goes from 0 to -1 and Right from -9 to -10, which equals DestroyPosX and is not yet
            // wrapped. On the next step Right comes back at 9, one unit left of CreatePosX.
            PlayerLoop.Step(1f / 30f);
            Assert.Equal(-1f, l.localPosition.x, 3);
            Assert.Equal(-10f, r.localPosition.x, 3);
            PlayerLoop.Step(1f / 30f);
            Assert.Equal(9f, r.localPosition.x, 3);
            // The template stayed inactive, so only the copy moved.
            Assert.Equal(-9f, template.transform.Find("Right").localPosition.x, 3);
        }

        [Fact]
        public void TheScreensBackgroundRaisesBubblesFromThePoolAndDriftsItsClouds()
        {
            var root = new GameObject("UI Root");
            GameObject bg = NGUITools.AddChild(root, Resources.Load<GameObject>("MainPanel/BGPrefabs"));
            Transform left = bg.transform.Find("Clound/Left");
            Transform bubbles = bg.transform.Find("Bubbles");

            // 26 s of frames lets the clouds drift past -100 and raises at least one bubble, which
            // has moved left of the centre.
            Run(26f);
            Assert.True(left.localPosition.x < -100f);
            Assert.True(bubbles.childCount >= 1);
            Transform bubble = bubbles.GetChild(0);
            Assert.Equal("BubbleGo", bubble.name);
            Assert.True(bubble.localPosition.x < 0f);
            Assert.NotNull(bubble.GetComponent<BubbleMove>());
        }
    }
}
