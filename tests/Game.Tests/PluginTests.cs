/*
 * Checks NGUI components and two game screens inside a TestScene: a UIGridTools grid that is
 * refilled and laid out, a DelayTimeTween that plays a scale tween forward and then back, and
 * GUIChatEmotionPop building its emotion grid and passing a clicked tag to its callback. Each test
 * builds the needed GameObjects by hand, then steps or runs frames so deferred destroys,
 * repositioning and tweens take effect before the asserts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The NGUI rules the screens rest on, through the game's own items and screens.
    public class PluginTests : TestScene
    {
        /// <summary>
        /// Fills each cloned item's label from its data entry; a data entry that is not a string
        /// throws on the cast.
        /// </summary>
        class LabelFiller : UIGridTools.GridItemObj
        {
            public void InitItem(GameObject obj, object data) { obj.GetComponent<UILabel>().text = (string)data; }
        }

        [Fact]
        public void UIGridToolsReplacesItsItemsAndTheGridLaysThemOut()
        {
            var gridObject = new GameObject("Grid");
            var grid = gridObject.AddComponent<UIGrid>();
            grid.cellWidth = 100f;
            grid.cellHeight = 50f;
            grid.maxPerLine = 2;
            var tools = gridObject.AddComponent<UIGridTools>();
            var prefab = new GameObject("Item");
            prefab.AddComponent<UILabel>();

            // The first fill makes two items; the second call must replace them rather than add to
            // them.
            tools.InitGrid(prefab, new List<object> { "x", "y" }, new LabelFiller());
            // A frame step lets the grid handle its pending changes before the next fill.
            PlayerLoop.Step(1f / 30f);
            tools.InitGrid(prefab, new List<object> { "a", "b", "c" }, new LabelFiller());
            PlayerLoop.Step(1f / 30f);

            // Three children, not five, shows that the first fill's items are gone.
            Assert.Equal(3, gridObject.transform.childCount);
            Transform third = gridObject.transform.GetChild(2);
            Assert.Equal("c", third.GetComponent<UILabel>().text);
            // With two items per line and 100x50 cells, the third item (index 2) wraps to row 1
            // and column 0, at (0, -50); the second sits at column 1, at (100, 0).
            Assert.Equal(new Vector3(0f, -50f, 0f), third.localPosition);
            Assert.Equal(new Vector3(100f, 0f, 0f), gridObject.transform.GetChild(1).localPosition);
        }

        [Fact]
        public void DelayTimeTweenPlaysItsTweenForwardThenBack()
        {
            var go = new GameObject("Tip");
            // A 0.5 s scale tween to 2; DelayTimeTween is attached afterwards, so it finds a tween
            // already on the object.
            TweenScale tween = TweenScale.Begin(go, 0.5f, new Vector3(2f, 2f, 2f));
            int finished = 0;
            EventDelegate.Add(tween.onFinished, () => finished++);
            go.AddComponent<DelayTimeTween>().Delaytime = 1f;

            // At 0.7 s the forward play has ended: scale is 2 and onFinished has fired once.
            Run(0.7f);
            Assert.Equal(2f, go.transform.localScale.x, 3);
            Assert.Equal(1, finished);
            // One more second brings the scale back to 1, and onFinished fires again when the
            // reverse play ends, making 2.
            Run(1f);
            Assert.Equal(1f, go.transform.localScale.x, 3);
            Assert.Equal(2, finished);
        }

        [Fact]
        public void ChatEmotionPickerFillsItsGridAndHandsTheClickedTagOn()
        {
            var pop = new GameObject("GUIChatEmotionPop");
            // FadeBG and Panel/Items exist before Init runs; the asserts reach them by these
            // paths.
            Child(pop, "FadeBG");
            GameObject items = Child(pop, "Panel/Items");
            var picker = pop.AddComponent<GUIChatEmotionPop>();
            picker.Init();
            string picked = null;
            picker.EmotionClickEvent = tag => picked = tag;

            // Init fills Items with 47 emotion sprites; the seventh (index 6) has sprite name
            // "07".
            Assert.Equal(47, items.transform.childCount);
            Transform seventh = items.transform.GetChild(6);
            Assert.Equal("07", seventh.GetComponent<UISprite>().spriteName);
            Assert.Equal(new Vector3(64f, -66f, 0f), seventh.localPosition);

            // A click on an item hands its sprite name, wrapped in angle brackets, to
            // EmotionClickEvent.
            UICamera.Click(seventh.gameObject);
            Assert.Equal("<07>", picked);

            // A click on the backdrop hides the popup and clears the callback, so a later opening
            // must set it again.
            UICamera.Click(pop.transform.Find("FadeBG").gameObject);
            Assert.False(pop.activeSelf);
            Assert.Null(picker.EmotionClickEvent);
        }
    }
}
