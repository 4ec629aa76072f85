/*
 * Shows a tooltip with a skill's localized name and description. Init wires a click on the faded
 * background to hide the tooltip, stores the skill info and fills both labels at once.
 */
using UnityEngine;

public class GUIRogueLikeToolTip : MonoBehaviour {
    private UILabel mName;
    private UILabel mDes;

    private uint buffID;
    private cylemex.SKILL_INFO skillInfo;

    private GameObject mFadeBg;

    internal void Init(cylemex.SKILL_INFO skillInfo)
    {
        mFadeBg = transform.Find("FadeBG").gameObject;
        // Clicking the background only deactivates the tooltip object and does not destroy it.
        UIEventListener.Get(mFadeBg).onClick += OnFadeBGClicked;

        mName = transform.Find("BG/Name").GetComponent<UILabel>();
        mDes = transform.Find("BG/Des").GetComponent<UILabel>();

        this.skillInfo = skillInfo;
        Refresh();

    }

    void Refresh()
    {
        mName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(skillInfo.name_str);
        mDes.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(skillInfo.desc);
    }

    void OnFadeBGClicked(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
