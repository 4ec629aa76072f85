/*
 * Draws one NBCardDesData as a description row. StartInit caches the name, order and description
 * labels and the three icon sprites by child name, so it must run before Refresh. Refresh takes
 * the new data, and RefreshData fills the widgets from the hero table when cardType is 1 or from
 * the item table when it is 2, choosing the matching atlas, order text, colour and board sprite.
 */
using cylemex;
using UnityEngine;


public class NBCardDesItem : UICustomGridItem
{
    UILabel itemName;
    UILabel order;
    UILabel desLable;
    UISprite icon;
    UISprite iconBoard;
    UISprite iconBg;
    NBCardDesData cardData;

    public void StartInit()
    {
        itemName = GameUtils.FindDeepChild<UILabel>(gameObject, "Name");
        icon = GameUtils.FindDeepChild<UISprite>(gameObject, "Icon");
        order = GameUtils.FindDeepChild<UILabel>(gameObject, "Order");
        desLable = GameUtils.FindDeepChild<UILabel>(gameObject, "DesLabel");
        iconBoard = GameUtils.FindDeepChild<UISprite>(gameObject, "IconBoard");
        iconBg = GameUtils.FindDeepChild<UISprite>(gameObject, "IconBg");
    }



    public override void Refresh(object data)
    {

        // This is a reference comparison: the same data object is not redrawn.
        if ((NBCardDesData)data == cardData)
        {
            return;
        }

        cardData = (NBCardDesData)data;
        RefreshData();

    }

    private void RefreshData()
    {
        // A cardType other than 1 or 2 leaves every widget showing its previous content.
        if (cardData.cardType == 1)
        {
            HERO_INFO info = Singleton<ExcelReadManager>.Instance.GetHeroInfoByID(cardData.cardId);
            itemName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.name_key);
            icon.atlas = ResourcesLoader.Load<GameObject>("Atlas/HeroIcon").GetComponent<UIAtlas>();
            icon.spriteName = info.icon;
            // The order text comes from a key built from the hero's career; for example, career 3
            // gives HeroCareer_3.
            order.text = Singleton<StringManager>.Instance.GetString(string.Format("HeroCareer_{0}", info.career));
            order.color = GameUtils.HeroOrderColor((uint)info.order);
            desLable.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.intro);
            iconBoard.spriteName = GameUtils.HeroOrderSpriteName((uint)info.order);
            // Hero rows hide the item background and item rows turn it back on, so a reused row
            // follows its current card type.
            iconBg.gameObject.SetActive(false);
        }
        else if (cardData.cardType == 2)
        {
            GOODSITEM_INFO info = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(cardData.cardId);
            itemName.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.name_str);
            icon.atlas = ResourcesLoader.Load<GameObject>("Atlas/ItemIcon").GetComponent<UIAtlas>();
            icon.spriteName = info.icon;
            // The order text key uses the item's part (part 2 gives ItemPart_2), while the colour
            // and the sprites follow the item's order.
            order.text = Singleton<StringManager>.Instance.GetString(string.Format("ItemPart_{0}", info.part));
            order.color = GameUtils.ItemQualityColor(info.order);
            desLable.text = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(info.story_desc);
            iconBoard.spriteName = GameUtils.ItemOrderSpriteName(info.order);
            iconBg.gameObject.SetActive(true);
            iconBg.spriteName = GameUtils.ItemBgSpriteName(info.order);

        }
    }
}
