/*
 * Lists guild applicants passed in as the popup message and redraws one row per applicant whenever
 * the RefreshApplyMember event fires. OnInit keeps the list, subscribes, finds the widgets and
 * draws once, and PreClose drops the subscription.
 */
using System.Collections.Generic;
using CMD_PVPServer;
using UnityEngine;

public class UIGuildApplyPopUP : GUIPopupBase {
    private UIGrid guildApplyGrid;
    private GameObject guildApplyItem;
    private UIButton backBtn;
    private List<msgUnionMember> memberDatas;
    
    public override void OnInit(object message = null) {
        // With no message nothing is set up, so no rows are drawn and the back button gets no
        // handler.
        if (message == null) return;
        memberDatas = (List<msgUnionMember>)message;
        Singleton<EventManager>.Instance.AddEventListener<uint>(EventId.RefreshApplyMember, RefreshApplyItem);
        InitObject();
        RefreshApplyItem(0);
    }

    private void InitObject() {
        backBtn = transform.Find("BackBtn").GetComponent<UIButton>();
        guildApplyGrid = transform.Find("Scroll/Grid").GetComponent<UIGrid>();
        guildApplyItem = ResourcesLoader.Load<GameObject>("GuildPanel/GuildApplyItem");

        backBtn.onClick.Add(new EventDelegate(DoClose));
    }

    private void RefreshApplyItem(uint userId = 0) {
        NGUITools.DestroyChildren(guildApplyGrid.transform);
        for (int i = 0; i < memberDatas.Count; i++) {
            // A nonzero id hides that applicant from this redraw only: with id 42, member 42 is
            // skipped, but memberDatas still holds it, so a later call with 0 shows it again.
            if (userId != 0 && memberDatas[i].u_userid == userId) continue;
            var go = NGUITools.AddChild(guildApplyGrid.gameObject, guildApplyItem);
            var item = go.AddComponent<GuildApplyItem>();
            item.StartInit(memberDatas[i]);
        }
        guildApplyGrid.repositionNow = true;
    }

    public override void PreClose() {
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.RefreshApplyMember);
    }
}
