/*
 * Grid cell that draws one HeroChipComposeData as a selection highlight, an owned/needed chip
 * label and a freshly built hero portrait. StartInit caches the child widgets that RefreshData and
 * SetHighLight use, so it must run before either of them. A click passes this cell's hero id up to
 * the enclosing HeroChipComposeGrid.
 */
using UnityEngine;
using PublicMessage;
using cylemex;


/// <summary>
/// 武将格子
/// </summary>
public class HeroChipComposeItem : UICustomGridItem 
{
    public HeroChipComposeData heroData;
    GameObject heroPar;
    GameObject highLight;
    UILabel composeLabel;

    internal void StartInit()
    {
        heroPar = GameUtils.FindDeepChild(gameObject,"Hero").gameObject;
        highLight = GameUtils.FindDeepChild(gameObject,"HighLight").gameObject;
        composeLabel = GameUtils.FindDeepChild<UILabel>(gameObject,"ComposeLabel");

        UIEventListener.Get(gameObject).onClick = SelfClick;
    }


    public override void Refresh(object data)
    {
       
        // This compares references, so passing the same data object again skips the redraw, while
        // a different object with equal values still redraws.
        if ((HeroChipComposeData)data == heroData)
        {
            return;
        }

        heroData = (HeroChipComposeData)data;
        RefreshData();

    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    void RefreshData()
    {
        highLight.SetActive(heroData.isSelect);
        composeLabel.text = string.Format("{0}/{1}", heroData.chipCount,heroData.needCount);
        // For example, 3 owned and 10 needed shows 3/10 in red.
        if (heroData.chipCount < heroData.needCount)
        {
            composeLabel.color = Color.red;
        }
        // The previous portrait is cleared before a new one is created at 0.6 scale under the Hero
        // child.
        NGUITools.DestroyChildren(heroPar.transform);
        CommonHeroItem item = CommonHeroItem.Create(heroPar, 0.6f);
        item.RefreshHeroItemPropertyByHeroID((uint)heroData.GetID(), 1);
    }


    /// <summary>
    /// 点击格子
    /// </summary>
    /// <param name="go"></param>
    void SelfClick(GameObject go)
    {
        // Passes the hero id to the nearest HeroChipComposeGrid found among the clicked object's
        // parents.
        go.GetComponentInParent<HeroChipComposeGrid>().GroupActivite(heroData.GetID());
    }

    /// <summary>
    /// 选择后的刷新方法
    /// </summary>
    public void SetHighLight(bool state)
    {
        highLight.SetActive(state);
    }
}
