/*
 * Runs a table-driven newbie guide. Guide steps are table rows linked by their next ids and
 * grouped by chapterid, and the player's saved step is read from a user attribute (GuideID). When
 * a page opens, InitGuideInfo picks the current step, finds or creates the guide panel under the
 * UI root, and waits for the page's Animator when it has one. It then starts the panel on that
 * step and dispatches RefreshNoviceGuideInfo. The remaining methods walk the table to find the
 * next step, the linked step, or the step to resume from. SendGuideInfo reports a step id to the
 * server, and the ack handler only logs errors.
 */
using CMD_GameServer;
using ProtoBuf;
using System.Collections.Generic;
using System.IO;
using cylemex;
using UnityEngine;
public class CSGuideMgr : Singleton<CSGuideMgr>
{
    /// <summary>
    /// The request and ack sub commands share this main command. Only the ack is registered, in the
    /// constructor; SendGuideInfo uses the request.
    /// </summary>
    private const ushort MainCmdExtend = 203;
    private const ushort SubCmdNewbeeProcessReq = 64;
    private const ushort SubCmdNewbeeProcessAck = 65;
    /// <summary>
    /// User attribute key that GuideID reads as the player's saved guide step.
    /// </summary>
    private const int UserAttrGuideStep = 5060;

    private GameObject root;
    public UINoviceGuidePanel NoviceGuidePage;
    //调用资源管理方法
    private GameObject mNoviceGuidePrefab;
    /// <summary>
    /// 主界面引导缓存变量
    /// </summary>
    private NEWPLAYER noviceGuide;
    private int mainPageLocation;
    /// <summary>
    /// 背包 和 宠物界面引导所需的比例数值
    /// </summary>
    private float middleRate;
    /// <summary> 是否继续引导 </summary>
    private bool isContinueGuide;
    /// <summary> 摸拟失败页码 </summary>
    public uint mServerErrorcode;
    /// <summary> 是否刷新战斗力引导 </summary>
    public bool mIsUpdateCombatState;
    /// <summary>
    /// Filled in the constructor. Several methods rely on table order: IsCloseGuide and
    /// GetReconnectionNextGuideInfo scan by position, and InitGuideInfo treats the id of the last
    /// row as the end of the guide.
    /// </summary>
    public List<NEWPLAYER> GuideInfoList = new List<NEWPLAYER>();
    public int mEquipIndex = 10;

    /// <summary>
    /// The step table and panel prefab are loaded before the ack handler is registered, so they
    /// exist by the time any response arrives.
    /// </summary>
    public CSGuideMgr()
    {
        GuideInfoList = Singleton<ExcelReadManager>.Instance.GetNoviceGuideList();
        mNoviceGuidePrefab = ResourcesLoader.Load<GameObject>("DispatchNovice/UINoviceGuidePanel");
        Globals.Instance.CliSession.Register(MainCmdExtend, SubCmdNewbeeProcessAck, HandleQueryGuideInfoResponse);
    }
    /// <summary>
    /// A value of 0 means no step is saved yet; InitNoviceGuideInfo then uses step 1. Values of 131
    /// and above make InitGuideInfo stop guiding.
    /// </summary>
    public ulong GuideID
    {
        get
        {
            return MainCtroller._instance.GetUserAttr(UserAttrGuideStep);
        }
    }

    /// <summary>
    /// Write-once: the setter only stores while the current value is 0, so the first non-zero
    /// assignment sticks. Assigning 0 leaves the property writable.
    /// </summary>
    public int MainPageLocation
    {
        get { return mainPageLocation; }
        set
        {
            if (mainPageLocation == 0)
            {
                mainPageLocation = value;
            }
        }
    }

    /// <summary>
    /// Same write-once rule as MainPageLocation, using an exact float comparison with 0.
    /// </summary>
    public float MiddleRate
    {
        get { return middleRate; }
        set
        {
            if (middleRate == 0)
            {
                middleRate = value;
            }
        }
    }

    public NEWPLAYER mNoviceGuide { get { return noviceGuide; } set { noviceGuide = value; } }

    #region 服务器
    /// <summary>
    /// The return value of SendPacket only decides whether the success log is written; a failed
    /// send is not retried or reported.
    /// </summary>
    public void SendGuideInfo(uint id)
    {
        CMD_GS_C_NewbeeProcessReq obj = new CMD_GS_C_NewbeeProcessReq();
        obj.id = id;

        if (Globals.Instance.CliSession.SendPacket(MainCmdExtend, SubCmdNewbeeProcessReq, obj))
        {
            Debug.Log("SendGuideInfo Success! id is " + id);
        }

    }

    /// <summary>
    /// 获取引导步骤回应处理
    /// </summary>
    /// <param name="stream"></param>
    private void HandleQueryGuideInfoResponse(MemoryStream stream)
    {
        // Deserialized with protobuf-net. A zero error code needs no further handling here.
        CMD_GS_S_NewbeeProcessAck response = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_NewbeeProcessAck), stream) as CMD_GS_S_NewbeeProcessAck;
        if (response.error != 0)
        {
            // The error code builds a string key, for example error 3 gives "ESessionError_3". The
            // localized text is then logged as a format string.
            Debug.LogErrorFormat(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + response.error));
        }
    }
    #endregion
    #region 本地引导

    /// <summary>
    /// 初始化新手引导数据
    /// </summary>
    /// <returns></returns>
    private NEWPLAYER InitNoviceGuideInfo()
    {
        // A saved step of 0 maps to table id 1; any other value is cast to uint and looked up
        // directly.
        NEWPLAYER first;
        if (GuideID == 0)
        {
            first = Singleton<ExcelReadManager>.Instance.GetNoviceGuideInfoById(1);
        }
        else
        {
            first = Singleton<ExcelReadManager>.Instance.GetNoviceGuideInfoById((uint)GuideID);
        }
        return first;
    }


    /// <summary>
    /// 初始首次引导战斗信息
    /// </summary>
    public void InitFirstGuideInfo()
    {
        /***** 首次的大地图 *****/
        Globals.Instance.ActorMgr.DoLoadScene(null, BaseScene.SceneType.StartScene);
    }

    /// <summary>
    /// 继续引导
    /// </summary>
    internal void InitGuideInfo(string pageName)
    {
        // The step always comes from the saved GuideID, not from the cached mNoviceGuide.
        NEWPLAYER info = InitNoviceGuideInfo();
        // Step 1 with an empty nickname is the first session. Guiding starts only when the opened
        // page is the step's own page; instantiated Unity objects carry the "(Clone)" suffix.
        // Setting isContinueGuide here is what lets later calls keep guiding.
        if (info.id == 1 && MainCtroller._instance.m_UserInfo.s_nickname == string.Empty)
        {
            if (pageName == info.file_name + "(Clone)")
            {
                // The panel is fetched lazily, and InitGmaeObject runs only when the panel is
                // newly obtained.
                if (NoviceGuidePage == null)
                {
                    NoviceGuidePage = GetNoviceGuidePage();
                    NoviceGuidePage.InitGmaeObject();
                }
                NoviceGuidePage.InitFirstCombatInfo();
                NoviceGuidePage.ShowMaskBg();
                isContinueGuide = true;
            }
        }
        else
        {
            // A saved step of 131 or more means the guide is finished. 131 is also the step sent
            // to the server when guiding is abandoned below.
            if (GuideID >= 131) return;
            if (isContinueGuide)
            {
                if (NoviceGuidePage == null)
                {
                    NoviceGuidePage = GetNoviceGuidePage();
                    NoviceGuidePage.InitGmaeObject();
                }
                // mNoviceGuide persists between calls and is seeded only when null, so a cached
                // step takes precedence over the saved one.
                if (mNoviceGuide == null)
                {
                    mNoviceGuide = info;
                }
                // Any cached step below 13 is moved to step 13; for example, a cached id of 5
                // becomes 13.
                if (mNoviceGuide.id < 13)
                {
                    mNoviceGuide = Singleton<ExcelReadManager>.Instance.GetNoviceGuideInfoById(13);
                }
                // For ids 45, 17, 21 and 86 the panel is not started here; only the mask handling
                // further down runs.
                if (mNoviceGuide.id == 45 || mNoviceGuide.id == 17 || mNoviceGuide.id == 21)
                {
                }
                else if (mNoviceGuide.id == 86)
                {
                }
                else
                {
                    // Stops once the saved step reaches the id of the table's last row.
                    if (GuideID >= GuideInfoList[GuideInfoList.Count - 1].id) return;
                    var mTempData = mNoviceGuide;
                    string fileName;
                    // Step 92 looks for the page by its bare file_name. Steps 97 and 103 look for
                    // the next step's file_name, also without the "(Clone)" suffix.
                    if (mTempData.id == 92)
                    {
                        fileName = string.Format("{0}", mTempData.file_name);
                    }
                    else
                    {
                        fileName = string.Format("{0}(Clone)", mTempData.file_name);
                        if (mTempData.id == 97 || mTempData.id == 103)
                        {
                            fileName = GetNextGuideInfo(mTempData).file_name;
                        }
                    }

                    // GameObject.Find only sees active objects, so if the page is not open yet,
                    // nothing starts on this call.
                    if (GameObject.Find(fileName))
                    {
                        GameObject pageName1 = GameObject.Find(fileName);
                        Animator animator = pageName1.GetComponent<Animator>();
                        // Pages with an Animator, other than the hang map panel, hand the start to
                        // OnAnimationCallBack together with an animation name.
                        if (animator && fileName != "UIMapHangPanel(Clone)")
                        {
                            // The name is picked in order: pageType 2 gives "PopUpEmpty", and
                            // UIBagPanel gives "UIBagPanel_open". Any other page uses its
                            // file_name. Finally, ids 96, 97 and 103 are forced to "PopUpEmpty".
                            string endName = string.Empty;
                            // PopUpEmpty
                            if (mTempData.pageType == 2)
                            {
                                endName = "PopUpEmpty";
                            }
                            else if (mTempData.file_name == "UIBagPanel")
                            {
                                endName = string.Format("{0}{1}", mTempData.file_name, "_open");
                            }
                            else
                            {
                                endName = mTempData.file_name;
                            }

                            if (mNoviceGuide.id == 96 || mTempData.id == 97 || mTempData.id == 103)
                            {
                                endName = "PopUpEmpty";
                            }
                            // The delegate reads mNoviceGuide when it runs, not when it is
                            // registered. If the field changes before the callback fires, the
                            // newer step is the one started.
                            NoviceGuidePage.OnAnimationCallBack(animator, endName, delegate
                            {
                                NoviceGuidePage.StartInit(mNoviceGuide, NoviceGuidePage.GetTargetObj(mNoviceGuide));
                                Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshNoviceGuideInfo, mNoviceGuide);
                                NoviceGuidePage.CloseMaskBg();
                            });
                        }
                        else
                        {
                            // Without an Animator the step starts at once. The mask is not closed
                            // on this path, so the ShowMaskBg call below leaves it showing.
                            NoviceGuidePage.StartInit(mNoviceGuide, NoviceGuidePage.GetTargetObj(mNoviceGuide));
                            Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshNoviceGuideInfo, mNoviceGuide);
                        }
                    }
                }
                // While the saved step is below 130 the mask is shown. Step 115 closes it again at
                // once. On the Animator path the deferred callback closes it later.
                if (GuideID < 130)
                {
                    NoviceGuidePage.ShowMaskBg();
                    if (mNoviceGuide != null && mNoviceGuide.id == 115)
                    {
                        NoviceGuidePage.CloseMaskBg();
                    }
                }
            }
            else
            {
                // This runs when the first-session flag was never set and the guide has not
                // finished. The server is asked to record step 131 instead of running the guide.
                if (GuideID < 131)
                {
                    SendGuideInfo(131);
                }
            }
        }
    }

    /// <summary>
    /// 初始引导信息
    /// </summary>
    public void InitGuide()
    {

    }

    /// <summary>
    /// The UI Root lookup is cached in root. An existing panel clone is reused; otherwise the
    /// prefab is added as a child, and the component is added if it is missing. The method also
    /// assigns NoviceGuidePage itself.
    /// </summary>
    private UINoviceGuidePanel GetNoviceGuidePage()
    {
        if (root == null)
        {
            root = GameObject.Find("UI Root").gameObject;
        }
        GameObject obj = null;
        if (root.transform.Find("UINoviceGuidePanel(Clone)"))
        {
            obj = root.transform.Find("UINoviceGuidePanel(Clone)").gameObject;
        }
        if (obj == null)
        {
            obj = NGUITools.AddChild(root, mNoviceGuidePrefab);
        }
        NoviceGuidePage = obj.GetComponent<UINoviceGuidePanel>();
        if (NoviceGuidePage == null)
        {
            NoviceGuidePage = obj.AddComponent<UINoviceGuidePanel>();
        }
        return NoviceGuidePage;
    }

    /// <summary>
    /// 获取连接流程的新手引导信息
    /// </summary>
    /// <param name="info"> 关联判断条件</param>
    /// <returns></returns>
    public NEWPLAYER GetLinkGuideInfo(NEWPLAYER info)
    {
        // A search runs only when the saved progress is past info. If info has nodeid 0 and
        // link_if 0, the search is skipped. Otherwise the first same-chapter row in table order
        // wins: one after info with link_if 1, or one after GuideID with nodeid 1. Example: info
        // 20, GuideID 25, rows 21 (no flags) and 26 (nodeid 1) gives 26.
        NEWPLAYER linkStepInfo = null;
        if (GuideID > info.id)//当前流程大于保存的流程
        {
            bool isMax = false;
            //判断是不是断线重连
            if (info.nodeid == 0 && info.link_if == 0)
            {
                isMax = true;
            }
            List<NEWPLAYER> SameGuideList = new List<NEWPLAYER>();
            for (int i = 0; i < GuideInfoList.Count; i++)
            {
                if (GuideInfoList[i].chapterid == info.chapterid)
                {
                    SameGuideList.Add(GuideInfoList[i]);
                }
            }
            if (!isMax)
            {
                for (int i = 0; i < SameGuideList.Count; i++)
                {
                    if ((SameGuideList[i].id > info.id && SameGuideList[i].link_if == 1) || (SameGuideList[i].id > GuideID && SameGuideList[i].nodeid == 1))
                    {
                        linkStepInfo = SameGuideList[i];
                        break;
                    }
                }
            }

        }
        // With no linked row, the method falls back to info.next and logs that id when the lookup
        // yields null.
        if (linkStepInfo == null)
        {
            linkStepInfo = GetNextGuideInfo(info);
            if (linkStepInfo == null)
            {
                Debug.LogError("新手引导下一引导步骤id为 :" + info.next);
            }
        }
        return linkStepInfo;

    }




    /// <summary>
    /// Returns true when the guide should close: for a null info, for an id missing from the table
    /// (logged), or when info is the last row or has next 0.
    /// </summary>
    public bool IsCloseGuide(NEWPLAYER info, bool isInitialize = false)
    {

        if (info == null) return true;
        bool isMax = false;
        int tempInfoIndex = GuideInfoList.FindIndex(delegate (NEWPLAYER s) //查找成功节点所匹配的数据
        {
            if (s.id == info.id)
            {
                return true;
            }
            else
            {
                return false;
            }
        });
        if (tempInfoIndex >= 0)
        {
            if (tempInfoIndex + 1 == GuideInfoList.Count || info.next == 0)
            {
                isMax = true;
            }
            // During initialization, the guide also closes when no later row anywhere in the table
            // has nodeid 1. This scan is not limited to info's chapter.
            if (isInitialize && !isMax)
            {
                bool isLink = false;
                for (int i = tempInfoIndex; i < GuideInfoList.Count; i++)
                {
                    if (tempInfoIndex != i && GuideInfoList[i].nodeid == 1)
                    {
                        isLink = true;
                        break;
                    }
                }
                if (!isLink)
                {
                    isMax = true;
                }
            }
        }
        else
        {
            isMax = true;
            Debug.LogErrorFormat("NoviceGuide error id is {0}", info.id);
        }
        return isMax;
    }

    /// <summary>
    /// 获取下一个新手引导信息
    /// </summary>
    /// <param name="info">当前步骤信息</param>
    /// <returns></returns>
    public NEWPLAYER GetNextGuideInfo(NEWPLAYER info)
    {
        // A next value of 0 marks the end of a chain and yields null without a lookup.
        if (info.next != 0)
        {
            return Singleton<ExcelReadManager>.Instance.GetNoviceGuideInfoById(info.next);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Works only before any step is saved and once the panel exists. It jumps straight to the
    /// given id and restarts the panel on it.
    /// </summary>
    public void RefreshNoviceGuideInfo(uint id)
    {
        if (GuideID != 0) return;
        if (NoviceGuidePage == null) return;
        mNoviceGuide = Singleton<ExcelReadManager>.Instance.GetNoviceGuideInfoById(id);
        NoviceGuidePage.StartInit(mNoviceGuide, NoviceGuidePage.GetTargetObj(mNoviceGuide));
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshNoviceGuideInfo, mNoviceGuide);
    }

    /// <summary>
    /// 判断自己是不是该到主界面打开合成放大地图
    /// </summary>
    /// <param name="info"></param>
    public bool GetNextNoviceGuideInfo(NEWPLAYER info)
    {
        // No break in the loop, so the last matching UIMainPanel row with microcheiria 1 in info's
        // chapter is the one kept. The method returns true only when that row's next is info.id.
        bool isMax = false;
        NEWPLAYER tempInfo = null;
        for (int i = 0; i < GuideInfoList.Count; i++)
        {
            if (GuideInfoList[i].microcheiria == 1 && GuideInfoList[i].file_name == "UIMainPanel" && info.chapterid == GuideInfoList[i].chapterid)
            {
                tempInfo = GuideInfoList[i];
            }
        }
        if (tempInfo != null)
        {
            if (tempInfo.next == info.id)
            {
                Debug.Log(tempInfo.id);
                isMax = true;
            }
        }
        return isMax;
    }
    /// <summary>
    /// 实时监控引导
    /// </summary>
    public void RefreshLocalGuideInfo()
    {
        // Re-dispatches the cached step unless it is null or IsCloseGuide reports the guide as
        // closed.
        if (IsCloseGuide(mNoviceGuide))
        {
            return;
        }
        Singleton<EventManager>.Instance.DispachEvent(EventId.RefreshNoviceGuideInfo, mNoviceGuide);
    }



    /// <summary>
    /// 获取当前节点信息
    /// </summary>
    /// <returns></returns>
    public NEWPLAYER GetTheNodeInfo(NEWPLAYER info)
    {
        NEWPLAYER NextInfo = null;
        List<NEWPLAYER> sameGuideInfoList = new List<NEWPLAYER>();
        for (int i = 0; i < GuideInfoList.Count; i++)
        {
            if (info.chapterid == GuideInfoList[i].chapterid)
            {
                sameGuideInfoList.Add(GuideInfoList[i]);
            }
        }
        int tempInfoIndex = sameGuideInfoList.FindIndex(delegate (NEWPLAYER s) //查找成功节点所匹配的数据
        {
            if (s.id == info.id)
            {
                return true;
            }
            else
            {
                return false;
            }
        });
        // If info is the last row of its chapter, the result follows info.next across chapters;
        // otherwise the reconnection lookup decides.
        if (tempInfoIndex == sameGuideInfoList.Count - 1)
        {
            NextInfo = Singleton<ExcelReadManager>.Instance.GetNoviceGuideInfoById(info.next);
        }
        else
        {
            NextInfo = GetReconnectionNextGuideInfo(info.id);
        }
        if (NextInfo != null)
        {
            Debug.Log(NextInfo.id + " 重新获取的节点");
        }
        return NextInfo;
    }

    /// <summary>
    ///断线重新连接获取下一步流程
    /// </summary> 
    public NEWPLAYER GetReconnectionNextGuideInfo(uint guideID)
    {
        // Only rows sharing the looked-up step's chapter are scanned, kept in table order.
        List<NEWPLAYER> sameGuideInfoList = new List<NEWPLAYER>();   //获取的是同一个新功能章节
        NEWPLAYER tempData = Singleton<ExcelReadManager>.Instance.GetNoviceGuideInfoById(guideID);
        for (int i = 0; i < GuideInfoList.Count; i++)
        {
            NEWPLAYER sameInfo = GuideInfoList[i];
            if (sameInfo.chapterid == tempData.chapterid)
            {
                sameGuideInfoList.Add(sameInfo);
            }
        }
        int tempInfoIndex = sameGuideInfoList.FindIndex(delegate (NEWPLAYER s) //查找成功节点所匹配的数据
        {
            if (s.id == tempData.id)
            {
                return true;
            }
            else
            {
                return false;
            }
        });
        NEWPLAYER nextInfo = null;
        bool isGetNextNodeInfo = false;
        for (int i = 0; i < sameGuideInfoList.Count; i++)
        {
            // This check applies to the whole chapter, rows before the current one included.
            if (sameGuideInfoList[i].nodeid == 1)
            {
                isGetNextNodeInfo = true; //获取该条新手引导要节点 最后一步需要在给它的值成为1
                break;
            }
        }
        if (isGetNextNodeInfo)
        {
            if (tempInfoIndex >= 0)
            {
                // Scans forward from the current row to the next nodeid-1 row. If that row lies
                // beyond the saved step, the chapter restarts at its first row. Example: node 33,
                // current 31; GuideID 32 gives the first row, while GuideID 34 gives 33.
                for (int i = tempInfoIndex; i < sameGuideInfoList.Count; i++)
                {
                    if (tempInfoIndex != i && sameGuideInfoList[i].nodeid == 1)
                    {
                        if (sameGuideInfoList[i].id > GuideID)
                        {
                            nextInfo = sameGuideInfoList[0];
                        }
                        else
                        {
                            nextInfo = sameGuideInfoList[i];
                        }
                        break;
                    }
                }
                // With no node ahead, the step after the chapter's last row is taken through its
                // next id.
                if (nextInfo == null)
                {
                    if (sameGuideInfoList.Count > 0)
                    {
                        nextInfo = Singleton<ExcelReadManager>.Instance.GetNoviceGuideInfoById(sameGuideInfoList[sameGuideInfoList.Count - 1].next);
                    }
                    else
                    {
                        Debug.Log("List count is 0,and 'nextInfo' is null");
                    }
                }
            }
            else
            {
                Debug.LogError("新手引导流程缺失: " + tempData.id);
            }
        }
        else
        {
            // For a chapter with no nodeid-1 rows, the first row of the chapter is returned.
            if (sameGuideInfoList.Count > 0)
            {
                nextInfo = sameGuideInfoList[0];
            }
        }

        return nextInfo;
    }
    #endregion
}
