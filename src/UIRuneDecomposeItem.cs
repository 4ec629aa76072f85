/*
 * As a UIScrollViewLoop item handler, fills a recycled row object with a rune and keeps
 * RuneManager's RuneItem list pointing at the row that now shows it.
 */
using UnityEngine;
using PublicMessage;

public class UIRuneDecomposeItem : UIScrollViewLoop.IItemObj
{
    #region 接口实现

    /// <summary>
    /// 装载数据
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="_data"></param>
    public void OnShowItem(GameObject obj, object _data)
    {
        msgItemInfo msgItem = _data as msgItemInfo;
        RuneManager.Instance. InitRuneItem(obj, msgItem);
        

        // Matches by reference to the same msgItemInfo; a miss creates and registers a new
        // RuneItem, while a hit just moves it to this row object.
        RuneItem rune = RuneManager.Instance.mRuneItemList.Find(s=>
        {
            if (s.data == msgItem)
            {
                return true;
            }
            return false;
        });
        if (rune == null)
        {
            rune = new RuneItem();
            rune.data = msgItem;
            rune.obj = obj;
            rune.id = msgItem.u_uniqueid;

            // Selection comes from whether mSelectRuneDic holds this data as a value.
            if (RuneManager.Instance.mSelectRuneDic.ContainsValue(msgItem))
            {
                rune.isSelect = true;
            }
            else
            {
                rune.isSelect = false;
            }
            RuneManager.Instance.mRuneItemList.Add(rune);
        }
        else 
        {
            rune.obj = obj;
            if (RuneManager.Instance.mSelectRuneDic.ContainsValue(msgItem))
            {
                rune.isSelect = true;
            }
            else
            {
                rune.isSelect = false;
            }
        }
        RuneManager.Instance.RefreshSelect(rune);
        RuneManager.Instance.CleckRuneItemList(rune);
        // Clearing first drops the handler of the rune this row showed before, so a click reaches
        // only the current rune.
        obj.GetComponent<UIButton>().onClick.Clear();
        EventDelegate.Add(obj.GetComponent<UIButton>().onClick, delegate { RuneManager.Instance.RuneItemClick(rune); });
    }
    #endregion

}
