/*
 * Popup that filters the rune list by part: each of five part buttons passes a fixed part number
 * to RuneManager.FilterRunePart, tells the current UI session to refresh, and closes the popup,
 * while the filter button only closes it. OnInit must run base setup, then InitObject to find the
 * buttons, then EventAdd, since the bindings read the button fields.
 */
using UnityEngine;





/// <summary>
/// 符文界面部位过滤脚本
/// </summary>
public class UIFilterPopup : GUIPopupBase
{

    #region 变量
    /// <summary>
    /// 高攻部位符文
    /// </summary>
    UIButton attackPart;
    /// <summary>
    /// 高防部位符文
    /// </summary>
    UIButton defensePart;
    /// <summary>
    /// 高血部位符文
    /// </summary>
    UIButton lifePart;
    /// <summary>
    /// 吸血部位符文
    /// </summary>
    UIButton leechPart;
    /// <summary>
    /// 技能部位符文
    /// </summary>
    UIButton skillPart;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    UIButton filterBtn;


    #endregion
    /// <summary>
    /// 界面初始化
    /// </summary>
    /// <param name="message"></param>
    public override void OnInit(object message = null)
    {
        base.OnInit(message);
        InitObject();
        EventAdd();
    }

    /// <summary>
    /// 找到脚本对象
    /// </summary>
    void InitObject()
    {
        attackPart = GameUtils.FindDeepChild(gameObject, "AttackPart").GetComponent<UIButton>();
        defensePart = GameUtils.FindDeepChild(gameObject, "DefensePart").GetComponent<UIButton>();
        lifePart = GameUtils.FindDeepChild(gameObject, "LifePart").GetComponent<UIButton>();
        leechPart = GameUtils.FindDeepChild(gameObject, "LeechPart").GetComponent<UIButton>();
        skillPart = GameUtils.FindDeepChild(gameObject, "SkillPart").GetComponent<UIButton>();

        filterBtn = GameUtils.FindDeepChild(gameObject, "FilterBtn").GetComponent<UIButton>();
    }


    /// <summary>
    /// 事件绑定
    /// </summary>
    void EventAdd()
    {
        // Each button gets its own part number through a closure: attack 9, defense 10, life 11,
        // leech 12, skill 13; these values are passed on unchanged.
        EventDelegate.Add(filterBtn.onClick, FilterBtnClick);
        EventDelegate.Add(attackPart.onClick, delegate () { PartBtnClick(9); });
        EventDelegate.Add(defensePart.onClick, delegate () { PartBtnClick(10); });
        EventDelegate.Add(lifePart.onClick, delegate () { PartBtnClick(11); });
        EventDelegate.Add(leechPart.onClick, delegate () { PartBtnClick(12); });
        EventDelegate.Add(skillPart.onClick, delegate () { PartBtnClick(13); });
    }


    /// <summary>
    /// 部位按键
    /// </summary>
    /// <param name="part"></param>
    void PartBtnClick(uint part)
    {
        RuneManager.Instance.FilterRunePart(part);
        // Filtering happens first so the session's HandleDoSomething handler sees the new filter;
        // DontRequireReceiver keeps SendMessage from logging an error when the session has no such
        // method.
        GameUIManager.mInstance.CurUISession.SendMessage("HandleDoSomething", SendMessageOptions.DontRequireReceiver);
        BackClick();
    }


    /// <summary>
    /// 确定按钮
    /// </summary>
    void FilterBtnClick()
    { 
        BackClick();
    }
    


    /// <summary>
    /// 关闭界面
    /// </summary>
    void BackClick()
    {
        // Closes the popup by its type and its name string; PreClose adds no extra step.
        GUIPopupManager.Instance.ClosePopUp<UIFilterPopup>("UIFilterPopup");
    }

    public override void PreClose()
    {
        
    }

}
