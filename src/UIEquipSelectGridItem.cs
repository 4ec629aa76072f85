/*
 * Casts the grid item's data to an item message and looks up its table entry.
 */
using UnityEngine;

public class UIEquipSelectGridItem : MonoBehaviour {

    public void InitItem(object _data) {
        var msg = _data as PublicMessage.msgItemInfo;
        var item = Singleton<ExcelReadManager>.Instance.GetItemInfoByID(msg.u_itemid);
    }
}
