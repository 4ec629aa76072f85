/*
 * Fills a description panel for one doll type. It first finds the child widgets, then loads the
 * icon texture and sets the name background sprite, the localized name and the description, all
 * from keys built from the type.
 */
using UnityEngine;

public class DollDes : MonoBehaviour
{
    private UITexture dollIcon;
    private UILabel dollName;
    private UISprite nameBg;
    private UILabel rewardContent;

    public void StartInit(int dollType)
    {
        InitObject();
        RefreshNameAndContent(dollType);
    }

    private void  InitObject()
    {
        dollIcon = GameUtils.FindDeepChild<UITexture>(this.gameObject, "DollIcon", true);
        dollName = GameUtils.FindDeepChild<UILabel>(this.gameObject, "NameLabel", true);
        nameBg = GameUtils.FindDeepChild<UISprite>(this.gameObject, "DollNameBg", true);
        rewardContent = GameUtils.FindDeepChild<UILabel>(this.gameObject, "RewardContent", true);
    }

    private void RefreshNameAndContent(int dollType)
    {
        // For example, type 3 loads DollSprite/Doll_3 and uses the keys DollName_3 and DollDes_3;
        // if the load returns null, the current texture is kept.
        var tex = ResourcesLoader.Load<Texture>(string.Format("DollSprite/Doll_{0}", dollType));
        if(tex != null)
        {
            dollIcon.mainTexture = tex;
        }

        // Only type 2 gets a fixed size of 116 by 106; every other type keeps the widget's current
        // size.
        if(dollType == 2)
        {
            dollIcon.width = 116;
            dollIcon.height = 106;
        }
        

        nameBg.spriteName = string.Format("CD_NameBg{0}", dollType);
        dollName.text = Singleton<StringManager>.Instance.GetString(string.Format("DollName_{0}", dollType));
        rewardContent.text = Singleton<StringManager>.Instance.GetString(string.Format("DollDes_{0}", dollType));
    }
}
