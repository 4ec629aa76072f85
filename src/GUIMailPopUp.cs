/*
 * Mail rows are built from a sorted copy of mailSubSystem.mMailInfo and kept in mailItems by email
 * id, while the picked mail's id lives in mailSubSystem.curMailID, the state that selection, the
 * detail pane and the claim and delete requests all read. A row click stores the id, moves the
 * Select mark and hands the mail to mailSubSystem.RefreshDes; RefreshDes here is subscribed to
 * RefreshDesAction and fills the detail pane. Button clicks send RequestQueryEmailInfo, and the
 * reply arrives through RefreshMailAction in RefreshMail. Both handlers are added in OnInit and
 * removed in PreClose.
 */
using System.Collections.Generic;
using CMD_GameServer;
using PublicMessage;
using UnityEngine;

/// <summary>
/// The mailbox: the mails of MailSubSystem, newest first, and the mail picked, with its
/// attachments. Picking a mail marks it read (MailSubSystem.RefreshDes); its attachments are
/// claimed with the claim button, every attachment with the claim-all button, and a mail without
/// attachments left to claim can be deleted. The list follows the server's answers through
/// MailSubSystem.RefreshMailAction.
/// </summary>
public class GUIMailPopUp : GUIPopupBase
{
    private UIButton backBtn;
    private UIButton getAllBtn;
    private UIGrid mailGrid;
    private UILabel noMailLabel;
    private GameObject mailItemPrefab;

    private GameObject desObj;
    private UILabel titleLabel;
    private UILabel timeLabel;
    private UILabel contentLabel;
    private UIGrid rewardGrid;
    private UIButton getBtn;
    private UIButton deleteBtn;

    private MailSubSystem mailSubSystem;
    /// <summary>
    /// Email id to its row, rebuilt with the list; lets a click move the Select mark without
    /// rebuilding every row.
    /// </summary>
    private readonly Dictionary<ulong, GameObject> mailItems = new Dictionary<ulong, GameObject>();

    public override void OnInit(object message = null)
    {
        mailSubSystem = LocalPlayer.mInstance.mMailSubSystem;
        InitObject();
        EventBind();
        mailSubSystem.RefreshDesAction += RefreshDes;
        mailSubSystem.RefreshMailAction += RefreshMail;
        // curMailID lives on the subsystem, not the popup, so a pick left from an earlier opening
        // would otherwise mark a row and be the target of claim or delete.
        mailSubSystem.curMailID = 0;
        RefreshMailList();
        desObj.SetActive(false);
    }

    private void InitObject()
    {
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn", true);
        getAllBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "GetAllBtn", true);
        mailGrid = transform.Find("MailScroll/Grid").GetComponent<UIGrid>();
        noMailLabel = GameUtils.FindDeepChild<UILabel>(gameObject, "NoMailLabel", true);
        // Loaded once here and cloned for every row by RefreshMailList.
        mailItemPrefab = ResourcesLoader.Load<GameObject>("MailPanel/MailItem");

        desObj = transform.Find("Des").gameObject;
        titleLabel = desObj.transform.Find("Title").GetComponent<UILabel>();
        timeLabel = desObj.transform.Find("Time").GetComponent<UILabel>();
        contentLabel = desObj.transform.Find("Content").GetComponent<UILabel>();
        rewardGrid = desObj.transform.Find("RewardGrid").GetComponent<UIGrid>();
        getBtn = desObj.transform.Find("GetBtn").GetComponent<UIButton>();
        deleteBtn = desObj.transform.Find("DeleteBtn").GetComponent<UIButton>();
    }

    private void EventBind()
    {
        EventDelegate.Add(backBtn.onClick, DoClose);
        EventDelegate.Add(getAllBtn.onClick, OnGetAllClick);
        EventDelegate.Add(getBtn.onClick, OnGetClick);
        EventDelegate.Add(deleteBtn.onClick, OnDeleteClick);
    }

    /// <summary>
    /// Rebuilds the list, newest first; the picked mail stays marked.
    /// </summary>
    private void RefreshMailList()
    {
        // Destroying the rows and clearing the dictionary together keeps mailItems pointing only
        // at live rows.
        NGUITools.DestroyChildren(mailGrid.transform);
        mailItems.Clear();
        // Sorting a copy leaves the subsystem's own list in its order, which RefreshMail searches.
        // Receive times 100, 300, 200 come out as 300, 200, 100.
        List<msgEmailInfo> mails = new List<msgEmailInfo>(mailSubSystem.mMailInfo);
        mails.Sort((x, y) => y.u_recv_time.CompareTo(x.u_recv_time));
        for (int i = 0; i < mails.Count; i++)
        {
            msgEmailInfo mail = mails[i];
            GameObject item = NGUITools.AddChild(mailGrid.gameObject, mailItemPrefab);
            item.name = mail.u_emailid.ToString();
            item.transform.Find("Title").GetComponent<UILabel>().text = mail.s_title;
            item.transform.Find("Time").GetComponent<UILabel>().text = GameUtils.GetDateTime(mail.u_recv_time).ToString("yyyy-MM-dd");
            // Unopened mail and mail with attachments left to claim keep their marks.
            item.transform.Find("Unread").gameObject.SetActive(mail.u_state == enumMailState.MailState_Unknown || mail.u_state == enumMailState.MailState_Init);
            item.transform.Find("Award").gameObject.SetActive(HasAwardToGet(mail));
            item.transform.Find("Select").gameObject.SetActive(mail.u_emailid == mailSubSystem.curMailID);
            // mail is declared inside the loop, so each row's handler captures its own mail.
            UIEventListener.Get(item).onClick = go => OnMailClick(mail);
            mailItems[mail.u_emailid] = item;
        }
        mailGrid.repositionNow = true;
        noMailLabel.gameObject.SetActive(mails.Count == 0);
        noMailLabel.text = Singleton<StringManager>.Instance.GetString("NoMail");
        // The claim-all button shows only while at least one mail still has attachments to claim.
        bool anyAward = mails.Exists(HasAwardToGet);
        getAllBtn.gameObject.SetActive(anyAward);
    }

    private static bool HasAwardToGet(msgEmailInfo mail)
    {
        // u_has_award stays above zero after claiming, so the MailState_Get check is what turns a
        // claimed mail's attachments off.
        return mail.awards != null && mail.awards.u_has_award > 0 && mail.u_state != enumMailState.MailState_Get;
    }

    private void OnMailClick(msgEmailInfo mail)
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // Set before RefreshDes so the claim and delete buttons act on this mail.
        mailSubSystem.curMailID = mail.u_emailid;
        foreach (KeyValuePair<ulong, GameObject> pair in mailItems)
        {
            pair.Value.transform.Find("Select").gameObject.SetActive(pair.Key == mail.u_emailid);
        }
        GUIMailData data = new GUIMailData();
        data.mEmailInfo = mail;
        mailSubSystem.RefreshDes(data);
    }

    /// <summary>
    /// Shows the mail picked: title, time, text and attachments, with the claim button while the
    /// attachments wait and the delete button otherwise.
    /// </summary>
    private void RefreshDes(msgEmailInfo mail)
    {
        desObj.SetActive(true);
        titleLabel.text = mail.s_title;
        timeLabel.text = GameUtils.GetDateTime(mail.u_recv_time).ToString("yyyy-MM-dd HH:mm");
        contentLabel.text = mail.s_content;

        NGUITools.DestroyChildren(rewardGrid.transform);
        // Only the award flag is tested, not the state, so a claimed mail still lists its
        // attachments, shown then with the delete button.
        if (mail.awards != null && mail.awards.u_has_award > 0)
        {
            CreateRewards(mail.awards);
        }
        rewardGrid.repositionNow = true;

        // Exactly one of claim and delete is shown at a time.
        bool canGet = HasAwardToGet(mail);
        getBtn.gameObject.SetActive(canGet);
        deleteBtn.gameObject.SetActive(!canGet);
    }

    /// <summary>
    /// An icon per currency (MoneyReward kinds) and per item of the attachment.
    /// </summary>
    private void CreateRewards(msgMapAward award)
    {
        // Every currency field goes through AddReward, which drops zero amounts, so only the
        // currencies the mail actually gives get an icon.
        AddReward(new MoneyReward(0u, award.u_addgold), award.u_addgold);
        AddReward(new MoneyReward(1, award.u_adddiamond), award.u_adddiamond);
        AddReward(new MoneyReward(2, award.u_addexp), award.u_addexp);
        AddReward(new MoneyReward(3, award.u_addrunechip), award.u_addrunechip);
        AddReward(new MoneyReward(4, award.u_addequipcoin), award.u_addequipcoin);
        AddReward(new MoneyReward(5, award.u_addhonor), award.u_addhonor);
        AddReward(new MoneyReward(6, award.u_addphysicalpower), award.u_addphysicalpower);
        AddReward(new MoneyReward(7, award.u_dollcoin), award.u_dollcoin);
        AddReward(new MoneyReward(9, award.u_addunioncoin), award.u_addunioncoin);
        for (int i = 0; i < award.u_itemid.Count; i++)
        {
            // A missing count means 1: ids a, b, c with counts 5, 2 give c a count of 1.
            uint count = i < award.u_itemcount.Count ? award.u_itemcount[i] : 1;
            AddReward(new ItemAward(award.u_itemid[i], count), count);
        }
    }

    private void AddReward(object reward, uint count)
    {
        if (count == 0)
        {
            return;
        }
        // The reward goes in as object; CommonRewardItem.Refresh decides how a MoneyReward or
        // ItemAward is drawn.
        CommonRewardItem item = CommonRewardItem.Create(rewardGrid.gameObject, Vector3.zero, 0.8f, true);
        item.Refresh(reward);
    }

    /// <summary>
    /// The server's answer to a mail operation: the list is rebuilt; the mail shown is shown
    /// again, or hidden when it was deleted.
    /// </summary>
    private void RefreshMail(ulong mailID, enumMailOperateType type)
    {
        // The list is rebuilt first, then the picked id is looked up in the subsystem's fresh
        // list; a miss means the mail is gone or none was picked.
        RefreshMailList();
        msgEmailInfo current = mailSubSystem.mMailInfo.Find(m => m.u_emailid == mailSubSystem.curMailID);
        if (current == null)
        {
            // Resetting the id keeps claim and delete from targeting a mail that no longer exists.
            mailSubSystem.curMailID = 0;
            desObj.SetActive(false);
        }
        else if (mailID == ulong.MaxValue || mailID == current.u_emailid)
        {
            RefreshDes(current);
        }
    }

    private void OnGetClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // The claim button sits inside desObj, which is shown only after a pick, so curMailID is
        // set here.
        mailSubSystem.RequestQueryEmailInfo(mailSubSystem.curMailID, enumMailOperateType.MailOperateType_GetAttach);
    }

    private void OnGetAllClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        // ulong.MaxValue stands for every mail in this request, matching the check in RefreshMail.
        mailSubSystem.RequestQueryEmailInfo(ulong.MaxValue, enumMailOperateType.MailOperateType_GetAttach);
    }

    private void OnDeleteClick()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        mailSubSystem.RequestQueryEmailInfo(mailSubSystem.curMailID, enumMailOperateType.MailOperateType_Delete);
    }

    public override void PreClose()
    {
        // Without removing both handlers the subsystem's actions would keep calling into this
        // popup after it closes.
        mailSubSystem.RefreshDesAction -= RefreshDes;
        mailSubSystem.RefreshMailAction -= RefreshMail;
    }
}
