/*
 * Tracks which runes the player has picked for decomposition and sends the decompose request. A
 * lazily created singleton holds the rune list shown on screen, the RuneItem entries built from
 * it, and sixteen selection slots keyed 0 to 15. RuneDecomposeInit must run first: it registers
 * the reply handler, points the rune list at MainCtroller's rune goods list and empties every
 * slot. Clicks and quick select fill empty slots and update each entry's highlight. On a reply
 * with error code 0, every selected item is removed, the slots are reset and the UI gets a
 * "DecomposeFinish" message.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using PublicMessage;
using CMD_GameServer;
using ProtoBuf;

public class RuneManager
{
    #region 字段
    private static RuneManager _instance;
    public List<msgItemInfo> mAllRuneList;
    /// <summary>
    /// Always holds keys 0 to 15 once InitSelectDic has run; a null value is a free slot, so the
    /// number of filled slots is the selection size.
    /// </summary>
    public Dictionary<int, msgItemInfo> mSelectRuneDic;
    public List<RuneItem> mRuneItemList;
    /// <summary>
    /// 当前筛选的部位
    /// </summary>
    public uint mCurrentPart = 0; 
    #endregion

    #region 属性
    /// <summary>
    /// 符文分解单例
    /// </summary>
    public static RuneManager Instance
    {
        get
        {
            if (_instance == null)
            {
                // Created on first access with no locking.
                _instance = new RuneManager();
            }
            return _instance;
        }
    }
    #endregion

    #region 构造函数
    private RuneManager()
    {
        mAllRuneList = new List<msgItemInfo>();
        mRuneItemList = new List<RuneItem>();
        mSelectRuneDic = new Dictionary<int, msgItemInfo>();
    }
    #endregion

    #region 公共方法
    /// <summary>
    /// 消息注册
    /// </summary>
    private void Register()
    {
        ClientSession.MsgHandler handler = new ClientSession.MsgHandler(HandleRuneDecomposeResult);
        // The reply is handled under 205/18, while RuneDecomposeRequest sends under 205/17.
        Globals.Instance.CliSession.Register(205, 18, handler);
    }

    /// <summary>
    /// 符文分解初始化
    /// </summary>
    public void RuneDecomposeInit()
    {
        Register();
        HandleRuneDecomposeQuery();
    }


    /// <summary>
    /// 获取符文分解界面数据
    /// </summary>
    private void HandleRuneDecomposeQuery()
    {
        // This assigns a reference, so both names refer to the same list object afterwards.
        mAllRuneList = MainCtroller._instance.mRuneGoodsList;
        InitSelectDic();
    }

    private void InitSelectDic()
    {
        mSelectRuneDic.Clear();
        // Refills all sixteen slots with null, so every key exists again.
        for (int i = 0; i < 16; i++)
        {
            mSelectRuneDic.Add(i, null);
        }
    }

    /// <summary>
    /// 获取筛选排序后的应该显示的符文
    /// </summary>
    /// <param name="msgItems"></param>
    /// <param name="order"></param>
    /// <returns></returns>
    public List<msgItemInfo> GetSortRuneList(List<msgItemInfo> msgItems, uint order, bool isOrder = true)
    {
        if (msgItems == null)
        {
            return null;
        }
        List<msgItemInfo> list = new List<msgItemInfo>();
        List<msgItemInfo> tempList = new List<msgItemInfo>();
        if (mCurrentPart == 0)
        {
            // With no part filter this is the caller's own list, so the sort below reorders the
            // caller's list in place and returns that same list.
            tempList = msgItems;
        }
        else
        {
            // Each item's part is read from the item config table by its item id.
            tempList = msgItems.FindAll(s => {
                if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(s.u_itemid).part == mCurrentPart)
                {
                    return true;
                }
                return false;
            });
        }
        // Order 0 skips the order filter; for example, part 0 and order 3 keeps every item whose
        // configured order is 3, then sorts by quality.
        if (order == 0)
        {
            if (isOrder)
            {
                // isOrder picks SortByQuality; false picks SortByQualityAnti.
                tempList.Sort(MainCtroller._instance.bagManager.SortByQuality);
            }
            else
            {
                tempList.Sort(MainCtroller._instance.bagManager.SortByQualityAnti);
            }

            list = tempList;
        }
        else
        {
            list = tempList.FindAll(s => {
                if (Singleton<ExcelReadManager>.Instance.GetItemInfoByID(s.u_itemid).order == order)
                {
                    return true;
                }
                return false;
            });

            if (isOrder)
            {
                list.Sort(MainCtroller._instance.bagManager.SortByQuality);
            }
            else
            {
                list.Sort(MainCtroller._instance.bagManager.SortByQualityAnti);
            }
        }

        return list;
    }

    public void RuneItemClick(RuneItem rune)
    {
        // The flag is toggled first; if no slot is free the add fails and the toggle is undone, so
        // the entry stays unselected.
        rune.isSelect = !rune.isSelect;
        if (rune.isSelect)
        {
            if (!AddSelectRuneDic(rune.data))
            {
                rune.isSelect = !rune.isSelect;
            }
        }
        else
        {
            RemoveSelectRuneDic(rune.data);
        }

        RefreshSelect(rune);
        // The current UI session gets "NeedRefresh"; a session with no receiver does not raise an
        // error.
        GameUIManager.mInstance.CurUISession.SendMessage("NeedRefresh", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Only sets isSelect to true when the entry's data is the same object as a filled slot; it
    /// never clears the flag.
    /// </summary>
    public void CleckRuneItemList(RuneItem rune)
    {
        foreach (int key in mSelectRuneDic.Keys)
        {
            if (rune.data == mSelectRuneDic[key])
            {
                rune.isSelect = true;
            }
        }
    }

    /// <summary>
    /// 快速选择
    /// </summary>
    public void FastIntoRune()
    {
        // Walks the entries in list order and stops at the first rune that finds no free slot, so
        // only part of the list may be selected.
        foreach (RuneItem rune in mRuneItemList)
        {
            if (!rune.isSelect)
            {
                if (AddSelectRuneDic(rune.data))
                {
                    rune.isSelect = true;
                    // The highlight is redrawn only when a GameObject is bound and its name equals
                    // the entry's id.
                    if (rune.obj != null && rune.obj.name == rune.id.ToString())
                    {
                        RefreshSelect(rune);
                    }
                }
                else
                {
                    rune.isSelect = false;
                    break;
                }
            }
        }
        GameUIManager.mInstance.CurUISession.SendMessage("NeedRefresh", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void ListClear()
    {
        mAllRuneList.Clear();
        mRuneItemList.Clear();
        InitSelectDic();
        mCurrentPart = 0;
    } 

    /// <summary>
    /// 添加选择数据
    /// </summary>
    /// <param name="selectItem"></param>
    /// <returns></returns>
    private bool AddSelectRuneDic(msgItemInfo selectItem)
    {
        // isOne stays true when no empty slot is found, which happens when all sixteen are filled.
        int key = 0;
        bool isOne = true;
        foreach (int selectKey in mSelectRuneDic.Keys)
        {
            // Takes the first null slot in the dictionary's enumeration order.
            if (mSelectRuneDic[selectKey] == null)
            {
                isOne = false;
                key = selectKey;
                break;
            }
        }

        if (isOne)
        {
            return false;
        }

        mSelectRuneDic[key] = selectItem;
        return true;
    }

    private bool RemoveSelectRuneDic(msgItemInfo removeItem)
    {
        int key = 0;
        bool isRemove = false;
        foreach (int selectKey in mSelectRuneDic.Keys)
        {
            // Matches by reference and clears only the first slot holding this object; returns
            // false when none does.
            if (mSelectRuneDic[selectKey] == removeItem)
            {
                isRemove = true;
                key = selectKey;
                break;
            }
        }

        if (isRemove)
        {
            mSelectRuneDic[key] = null;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Counts filled slots, giving a value from 0 to 16.
    /// </summary>
    public int GetSelectRuneDicCount()
    {
        int count = 0;
        foreach (msgItemInfo selectKey in mSelectRuneDic.Values)
        {
            if (selectKey != null)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Used when a rune is clicked in the selection area: every matching list entry is
    /// unhighlighted, then its slot is freed.
    /// </summary>
    public void SelectItemClick(msgItemInfo msgItem)
    {
        foreach (RuneItem rune in mRuneItemList)
        {
            if (rune.data == msgItem)
            {
                rune.isSelect = false;
                RefreshSelect(rune);
            }
        }

        RemoveSelectRuneDic(msgItem);
        GameUIManager.mInstance.CurUISession.SendMessage("NeedRefresh", SendMessageOptions.DontRequireReceiver);
    }

    public void FilterRunePart(uint part)
    {
        mCurrentPart = part;
    }

    public void RefreshSelect(RuneItem rune)
    {
        // Entries with no bound GameObject have nothing to redraw.
        if (rune.obj == null)
        {
            return;
        }

        if (rune.isSelect)
        {
            // Selection is shown only by turning the child named "HighLight" on or off.
            rune.obj.transform.Find("HighLight").gameObject.SetActive(true);
        }
        else
        {
            rune.obj.transform.Find("HighLight").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化符文条目
    /// </summary>
    /// <param name="obj"></param>
    public void InitRuneItem(GameObject obj, msgItemInfo msgItem)
    {
        // The object is named after the item's unique id, and its background sprite is chosen from
        // the item id's quality.
        obj.name = msgItem.u_uniqueid.ToString();
        obj.transform.Find("BG").GetComponent<UISprite>().spriteName = GameUtils.QualitySpriteNameById(msgItem.u_itemid);
    }

    /// <summary>
    /// 初始化符文配置条目
    /// </summary>
    /// <param name="obj"></param>
    public void InitRuneItem(GameObject obj,cylemex.GOODSITEM_INFO itemInfo)
    {
        // Config entries are named after their config ID.
        obj.name = itemInfo.ID.ToString();
    }

    #endregion

    #region 网络消息处理
    /// <summary>
    /// 请求符文分解
    /// </summary>
    /// <param name="itemuid"></param>
    public void RuneDecomposeRequest(List<UInt64> itemuid)
    {
        CMD_GS_C_RuneDecompose cmd_rune = new CMD_GS_C_RuneDecompose();

        // Each request carries the session's user id and dynamic pass along with the item uids.
        cmd_rune.u_userid = Globals.Instance.CliSession.userid;
        cmd_rune.s_dynamicpass = Globals.Instance.CliSession.mDynamicpass;

        foreach (UInt64 item in itemuid)
        {
            cmd_rune.u_itemuid.Add(item);
        }

        // Success is logged only when SendPacket returns true; nothing is logged on failure.
        if (Globals.Instance.CliSession.SendPacket(205, 17, cmd_rune))
        {
            Debug.Log("EquipDecomposeRequest Success!");
        }
    }

    /// <summary>
    /// 返回符文分解结果
    /// </summary>
    /// <param name="stream"></param>
    public void HandleRuneDecomposeResult(MemoryStream stream)
    {
        // The stream is deserialized with protobuf-net into the server's decompose reply.
        CMD_GS_S_RuneDecompose cmd_rune_result = Serializer.NonGeneric.Deserialize(typeof(CMD_GS_S_RuneDecompose), stream) as CMD_GS_S_RuneDecompose;
        if (cmd_rune_result.u_errorcode == 0)
        {
            foreach (msgItemInfo item in mSelectRuneDic.Values)
            {
                if (item != null)
                {
                    // Finds the selected item by reference in the shown rune list, removes it,
                    // then passes its unique id to MainCtroller.
                    int key = mAllRuneList.FindIndex(s=> { if (s == item) { return true; } return false; });
                    mAllRuneList.RemoveAt(key);
                    MainCtroller._instance.RemoveItemFormList(item.u_uniqueid);
                }
            }

            // Resets every slot only after the removal loop, because the loop reads the filled
            // slots.
            InitSelectDic();

            // The player's rune chip count is replaced with the server's total.
            MainCtroller._instance.m_UserInfo.u_runechip = cmd_rune_result.u_userrunechip;
            GameUIManager.mInstance.CurUISession.SendMessage("DecomposeFinish", SendMessageOptions.DontRequireReceiver);
        }
        else
            Debug.Log(Singleton<StringManager>.Instance.GetServerString("ESessionError_" + cmd_rune_result.u_errorcode.ToString()));
    }

    #endregion

}
