/*
 * Binds one pool button in a list of card pools: OnInit finds the child widgets, labels and
 * iconises the button from the pool id, and, when a callback is given, wires the button's click to
 * SetSelectState. Selection is exclusive within the parent, because SetSelectState walks all
 * sibling items, shows only this item's highlight, and then passes its pool to the callback.
 */
using cylemex;
using UnityEngine;

public class CardPoolItem : MonoBehaviour
{
    UILabel uILabel;
    GameObject select;
    UISprite icon;
    OnItemClick itemClick;
    GAMBLE_SET gambleSet;
    //初始化item
    public void OnInit(GAMBLE_SET gambleSet, OnItemClick itemClick = null)
    {
        // The "Select" child is the highlight and starts hidden; SetSelect only toggles it.
        select = GameUtils.FindDeepChild(gameObject, "Select").gameObject;
        select.SetActive(false);
        uILabel = GameUtils.FindDeepChild<UILabel>(gameObject, "Label");
        icon = GameUtils.FindDeepChild<UISprite>(gameObject, "Icon");
        // Pool id 2 gets the equipment label and icon; every other id, not only 1, falls to the
        // hero label and icon.
        if (gambleSet.pool_id == 2)
        {
            uILabel.text = "装备奖池";
            icon.spriteName = "DC_EquipIcon";
            icon.MakePixelPerfect();
        }
        else
        {
            uILabel.text = "英雄奖池";
            icon.spriteName = "DC_HeroIcon";
        }
        // Without a callback, no click handler is added, and the item only displays.
        if (itemClick != null)
        {
            this.itemClick = itemClick;
            // The pool is stored only here, so SetSelectState reports the pool given at init.
            this.gambleSet = gambleSet;
            EventDelegate.Add(gameObject.GetComponent<UIButton>().onClick, SetSelectState);
        }
    }
    public void SetSelectState()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // This searches every CardPoolItem under the same parent, so items created after this call
        // are not seen yet.
        CardPoolItem[] cardPoolItems = transform.parent.GetComponentsInChildren<CardPoolItem>();
        for (int i = 0; i < cardPoolItems.Length; i++)
        {
            if (cardPoolItems[i] == this)
            {
                SetSelect(true);
            }
            else
            {
                cardPoolItems[i].SetSelect(false);
            }
        }

        itemClick(gambleSet);
    }
    /// <summary>
    /// 选中时
    /// </summary>
    public void SetSelect(bool isSelect)
    {
        select.SetActive(isSelect);
    }
    public delegate void OnItemClick(GAMBLE_SET gamble);
}
