/*
 * Acts as the scene-wide root for the local player. Awake publishes the instance through a static
 * field, builds the subsystems and registers two purchase reply handlers with the client session.
 * Gold and physical power purchases use request/reply pairs on message group 203: 34 then 35 for
 * gold, 36 then 37 for physical power. Each reply handler rejects a non-zero error code with an
 * alert. Otherwise it updates cached user data, shows the reward popup and fires refresh
 * callbacks. It also estimates the server clock from the last server timestamp plus locally
 * elapsed time.
 */
using UnityEngine;
using CMD_GameServer;

public class LocalPlayer : MonoBehaviour
{

    /// <summary>
    /// It is assigned in Awake, so it stays null until this component has awoken, and it points to
    /// the latest instance if more than one awakes.
    /// </summary>
    public static LocalPlayer mInstance;

    private float localTimeStamp;
    private ulong serverTimeStamp;
    private double combatValue;

    /// <summary>
    /// These are optional UI hooks invoked after a successful purchase reply; each is null-checked
    /// before calling.
    /// </summary>
    public System.Action RefreshBuyGoldPopUp;
    public System.Action RefreshBuyPowerPopUp;

    public ulong ServerTimeStamp
    {
        get { return serverTimeStamp; }
        set
        {
            // Recording the local real time alongside each server value lets GetTimeStamp advance
            // the server clock without a new message.
            localTimeStamp = Time.realtimeSinceStartup;
            serverTimeStamp = value;
        }
    }

    public double CombatValue
    {
        get { return combatValue; }
        set { combatValue = value; }
    }


    public CombatShowSubSystemNew combatShowSystemNew { get; private set; }
    public ChatSubSystem mChatSystem { get; private set; }
    public SceneCombatSubSystem mSceneCombatSubSystem { get; private set; }
    public SkinTowerSubSystem mSkinTowerSubSystem { get; private set; }
    public CopySubSystem mCopySubSystem { get; private set; }
    public PVPSubSystem mPVPSubSystem { get; private set; }
    public MailSubSystem mMailSubSystem { get; private set; }
    public DailyWeeklyQuestSubSystem mQuestSubSystem { get; private set; }
    public CommonRankSubSystem mCommonRankSubSystem { get; private set; }
    public CharacterRasourcesCacheSubSystem mCharacterRasourcesSubSystem { get; private set; }

    private void Awake()
    {
        mInstance = this;

        // Two subsystems are added as components on this GameObject and get no Init call here. The
        // rest are plain objects whose Init runs immediately; MailSubSystem's Init, for example,
        // registers its message handlers.
        combatShowSystemNew = gameObject.AddComponent<CombatShowSubSystemNew>();

        mChatSystem = new ChatSubSystem();

        mSceneCombatSubSystem = new SceneCombatSubSystem();
        mSceneCombatSubSystem.Init();

        mSkinTowerSubSystem = new SkinTowerSubSystem();
        mSkinTowerSubSystem.Init();

        mCopySubSystem = new CopySubSystem();
        mCopySubSystem.Init();

        mPVPSubSystem = new PVPSubSystem();
        mPVPSubSystem.Init();

        mMailSubSystem = new MailSubSystem();
        mMailSubSystem.Init();

        mQuestSubSystem = new DailyWeeklyQuestSubSystem();
        mQuestSubSystem.Init();

        mCommonRankSubSystem = new CommonRankSubSystem();
        mCommonRankSubSystem.Init();

        mCharacterRasourcesSubSystem = gameObject.AddComponent<CharacterRasourcesCacheSubSystem>();

        // These reply ids pair with the request ids sent by SendBuyGoldMsg (34) and
        // SendBuyPhysicalMsg (36).
        Globals.Instance.CliSession.Register(203, 35, HandleBuyGoldResult);
        Globals.Instance.CliSession.Register(203, 37, HandleBuyPhysicalResult);
    }

    public void SendBuyGoldMsg(uint type)
    {
        CMD_GS_C_BuyGold reqBuyGoldInfo = new CMD_GS_C_BuyGold();
        reqBuyGoldInfo.u_userid = Globals.Instance.CliSession.userid;
        reqBuyGoldInfo.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;
        reqBuyGoldInfo.u_type = type;
        // The log only confirms that SendPacket returned true; the result arrives later in
        // HandleBuyGoldResult.
        if (Globals.Instance.CliSession.SendPacket(203, 34, reqBuyGoldInfo))
        {
            Debug.Log("SendBuyGoldMsg success!");
        }
    }

    private void HandleBuyGoldResult(System.IO.MemoryStream stream)
    {
        CMD_GS_S_BuyGold msgBuyGoldResult = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_BuyGold), stream) as CMD_GS_S_BuyGold;

        if (msgBuyGoldResult.u_errorcode != 0)
        {
            // The error code is appended to a key prefix to look up a server message string; the
            // handler returns before touching any cached state.
            AlertManager.Instance.DelayAlert(StringManager.Instance.GetServerString("ESessionError_" + msgBuyGoldResult.u_errorcode), 1.5f, 20);
            return;
        }

        // The gain is the server's new total minus the cached total, e.g. cached 1000 and reply
        // 1500 give 500, which the reward popup then shows.
        ulong diffGold = msgBuyGoldResult.u_gold - MainCtroller._instance.m_UserInfo.u_gold;
        MainCtroller._instance.userManager.RefeshDiamond(msgBuyGoldResult.u_diamond);
        // Buy counts are copied by index into the existing cached list, so that list must already
        // hold at least as many entries as the reply.
        for (int i = 0; i < msgBuyGoldResult.u_buycount.Count; i++)
        {
            MainCtroller._instance.m_UserInfo.u_buygoldcount[i] = msgBuyGoldResult.u_buycount[i];
        }

        PublicMessage.msgMapAward msgMapAward = new PublicMessage.msgMapAward();
        msgMapAward.u_addgold = (uint)diffGold;
        PublicMessage.CMD_PB_S_CommonAwardNotify awardNotify = new PublicMessage.CMD_PB_S_CommonAwardNotify();
        awardNotify.m_award = msgMapAward;
        GUIPopupManager.Instance.CreatePopup<CommonGetRewardPopup>(null, awardNotify, false, true, 0);

        if (RefreshBuyGoldPopUp != null)
            RefreshBuyGoldPopUp();
        // Only the gold path broadcasts an event, and it carries the new total rather than the
        // gain.
        EventManager.Instance.DispachEvent(EventId.RefreshHeroBagGold, msgBuyGoldResult.u_gold);
    }

    public void SendBuyPhysicalMsg()
    {
        CMD_GS_C_BuyPhysical reqBuyPhysicalInfo = new CMD_GS_C_BuyPhysical();
        reqBuyPhysicalInfo.u_userid = Globals.Instance.CliSession.userid;
        reqBuyPhysicalInfo.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;

        if (Globals.Instance.CliSession.SendPacket(203, 36, reqBuyPhysicalInfo))
        {
            Debug.Log("SendBuyPhysicalMsg success!");
        }
    }

    private void HandleBuyPhysicalResult(System.IO.MemoryStream stream)
    {
        CMD_GS_S_BuyPhysical msgBuyPhysicalResult = ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_BuyPhysical), stream) as CMD_GS_S_BuyPhysical;

        if (msgBuyPhysicalResult.u_errorcode != 0)
        {
            AlertManager.Instance.DelayAlert(StringManager.Instance.GetServerString("ESessionError_" + msgBuyPhysicalResult.u_errorcode), 1.5f, 20);
            return;
        }

        ulong diffpower = msgBuyPhysicalResult.u_physicalpower - MainCtroller._instance.m_UserInfo.u_physicalpower;
        MainCtroller._instance.userManager.RefeshDiamond(msgBuyPhysicalResult.u_diamond);
        // The physical power buy count is a single value, replaced whole, unlike the per-index
        // gold counts.
        MainCtroller._instance.m_UserInfo.u_buyphysicalcount = msgBuyPhysicalResult.u_buycount;

        PublicMessage.msgMapAward msgMapAward = new PublicMessage.msgMapAward();
        msgMapAward.u_addphysicalpower = (uint)diffpower;
        PublicMessage.CMD_PB_S_CommonAwardNotify awardNotify = new PublicMessage.CMD_PB_S_CommonAwardNotify();
        awardNotify.m_award = msgMapAward;
        GUIPopupManager.Instance.CreatePopup<CommonGetRewardPopup>(null, awardNotify, false, true, 0);

        if (RefreshBuyPowerPopUp != null)
            RefreshBuyPowerPopUp();
    }

    public int GetTimeStamp()
    {
        // Each part is cast to int separately and fractions are dropped: server 1000 set at local
        // 50.0 s and read at 53.7 s gives 1000 + 3 = 1003.
        return (int)ServerTimeStamp + (int)(Time.realtimeSinceStartup - localTimeStamp);
    }

}
