/*
 * Shows a short-lived popup that counts a number label up from one value to another and then
 * removes itself. CreatePopup loads the prefab, adds it under the given parent or the scene's
 * UIRoot, lifts its panel depth and sorting order to 1000, then calls OnInit. OnInit finds the
 * child widgets, places the bar, starts a half-second count tween and schedules its own
 * destruction after one second.
 */
using DG.Tweening;
using System;
using DG.Tweening.Core;
using UnityEngine;


public class UICommonFigPopup : MonoBehaviour
{
    #region 动效东西
    /// <summary>
    /// Holds the count tween; created in OnInit before anything is appended to it.
    /// </summary>
    private Sequence mFigSeq = null;
    #endregion

    #region 物件
    private GameObject bar;
    private UISprite mBg;
    private UILabel ValueLabel;
    private UISprite UpSprite;
    private UISprite FigSprite;
    #endregion

    #region 动效变量
    private uint agoFig;              //当前星
    private uint newFig;              //将要升到星

    #endregion

    #region 初始化

    /// <summary>
    /// 外部直接调用
    /// </summary>
    /// <param name="agoFig"></param>
    /// <param name="newFig"></param>
    /// <param name="parent"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static UICommonFigPopup CreatePopup(uint agoFig, uint newFig, GameObject parent = null, Vector3 pos = new Vector3())
    {
        GameObject popup = ResourcesLoader.Load<GameObject>("CommonPanel/UICommonFigPopup");
        if (popup == null)
        {
            Debug.LogError("Load GUI/UICommonFigPopup Error");
            return null;
        }
        // With no parent given, the popup is attached under the first UIRoot found in the scene.
        if (parent == null)
        {
            parent = FindObjectOfType<UIRoot>().gameObject;
        }

        GameObject obj = NGUITools.AddChild(parent, popup);
        UICommonFigPopup cp = obj.AddComponent<UICommonFigPopup>();

        obj.GetComponent<UIPanel>().depth = 1000;
        obj.GetComponent<UIPanel>().sortingOrder = 1000;
        cp.OnInit(agoFig, newFig, pos);

        return cp;
    }

    private void OnInit(uint agoFig, uint newFig,Vector3 pos)
    {
        mFigSeq = DOTween.Sequence();

        this.agoFig = agoFig;
        this.newFig = newFig;

        bar = GameUtils.FindDeepChild(gameObject, "bar").gameObject;
        mBg = GameUtils.FindDeepChild<UISprite>(gameObject, "Bg", true);
        ValueLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "ValueLabel", true);
        UpSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "UpSprite", true);
        FigSprite = GameUtils.FindDeepChild<UISprite>(gameObject, "FigSprite", true);

        Vector3 posCom;
        // A zero vector, which is also the parameter default, means "no position given", so the
        // bar goes to (0, -145, 0); a caller cannot place the bar at the exact origin.
        if (pos == new Vector3())
        {
            posCom = new Vector3(0, -145, 0);
        }
        else
        {
            posCom = pos;
        }
        bar.transform.localPosition = posCom;

        // Tweens a float from agoFig to newFig over 0.5 seconds and shows its floor each update,
        // e.g. 3 to 5 shows 3, then 4, then 5 at the end.
        mFigSeq.Append(DOTween.To(value =>
        {
            var f = Math.Floor(value);
            ValueLabel.text = f.ToString();
        }, agoFig, newFig, 0.5f));

        // Destroyed by name after one second, so the final value stays visible for about half a
        // second after the tween ends.
        Invoke("DestroyItem", 1.0f);     
    }
    #endregion

    #region 展示

    private void DestroyItem()
    {

        Destroy(gameObject);
    }
    #endregion
}
