using System.Collections.Generic;
using UnityEngine;
using CMD_PVPServer;

/// <summary>
/// 战斗记录: the player's arena fights, latest first, one PVPRecordItem each, from which a fight
/// is replayed or its heroes' figures shown. The message is the records (List of msgFightRecord).
/// </summary>
public class GUIPVPRecordPopUp : GUIPopupBase
{
    private UIGrid mGrid;
    private GameObject mEmptyLabel;
    private GameObject mItemPrefab;

    public override void OnInit(object message = null)
    {
        List<msgFightRecord> records = message as List<msgFightRecord>;
        if (records == null)
        {
            records = new List<msgFightRecord>();
        }
        mGrid = GameUtils.FindDeepChild<UIGrid>(gameObject, "Grid", true);
        mEmptyLabel = GameUtils.FindDeepChild(gameObject, "EmptyLabel").gameObject;
        mItemPrefab = ResourcesLoader.Load<GameObject>("PVPPanel/PVPRecordItem");
        EventDelegate.Add(GameUtils.FindDeepChild<UIButton>(gameObject, "CloseBtn", true).onClick, DoClose);

        mEmptyLabel.SetActive(records.Count == 0);
        records.Sort((a, b) => b.u_collecttime.CompareTo(a.u_collecttime));
        for (int i = 0; i < records.Count; i++)
        {
            GameObject go = NGUITools.AddChild(mGrid.gameObject, mItemPrefab);
            PVPRecordItem item = go.AddComponent<PVPRecordItem>();
            item.Init();
            item.Refresh(records[i]);
        }
        mGrid.repositionNow = true;
    }

    public override void PreClose()
    {
    }
}
