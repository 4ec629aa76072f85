/*
 * Stacks popups over the current UI session: CreatePopup loads a shared wrapper prefab with a fade
 * background, puts it under a parent, instantiates the popup prefab for T inside it and gives it
 * NGUI depths and sorting orders above the previous popup. Popups are kept in creation order in
 * mPopupList, whose last entry is treated as the top. BaseDepth and isBaseSortOrder carry
 * numbering from one popup to the next and are reset when the list empties or a popup that fixed
 * its own sort order closes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GUIPopupManager : MonoBehaviour
{
    public static GUIPopupManager Instance;
    /// <summary>
    /// Last sorting order handed out; 0 means no popup has fixed one, so later popups keep the
    /// session's order.
    /// </summary>
    public int isBaseSortOrder = 0;
    void Awake()
    {
        Instance = this;
    }

    public List<GUIPopupBase> mPopupList = new List<GUIPopupBase>();
    // 创建界面
    int BaseDepth = 150;
    public bool isCloseEnd=true;

    GUIPopupBase curPopup;
    GUIPopupBase CurPopup
    {
        get { return curPopup; }
        set { curPopup = value; }
    }

    public T CreatePopup<T>(GameObject parent = null, object Message=null, bool isPrePosTween = false, bool isClickBack = false, int SortOrder=0) where T : GUIPopupBase   
    {
        if(typeof(T).ToString() == "UIRMBShopPopup" && MainCtroller._instance.TapAlertDes())
        {
            return null;
        }
        //预加载弹窗背景UI
        GameObject tempGO = ResourcesLoader.Load("CommonPanel/GUIPopUp") as GameObject;
        if (tempGO == null)
        {
            Debug.LogErrorFormat("LoadGUI Error : GUIPopUp");
            return null;
        }
        if (parent == null)
        {
            parent = GameUIManager.mInstance.uiRoot.gameObject;
        }
        UIPanel tempPanel1 = tempGO.GetComponent<UIPanel>();
        if (tempPanel1 == null)
        {
            tempPanel1 = tempGO.AddComponent<UIPanel>();
        }
        
        // The first popup's wrapper takes depth 150; each later wrapper takes one more than the
        // last inner panel depth. Example: an empty list gives wrapper 150 and inner panels 151,
        // so the next popup's wrapper gets 152.
        if (mPopupList.Count <= 0)
        {
            tempPanel1.depth = BaseDepth;
        }
        else
        {
            BaseDepth++;
            tempPanel1.depth = BaseDepth;
        }

        if(GameUIManager.mInstance.CurUISession!=null)
        {
            tempPanel1.sortingOrder = GameUIManager.mInstance.CurUISession.GetComponent<UIPanel>().sortingOrder;
        }
        // A non-zero SortOrder overrides the inherited order and becomes the running base;
        // otherwise an existing base is bumped by one. Example: SortOrder 20 gives wrapper 20 and
        // inner panels 21; a later popup with SortOrder 0 gets 21 for its wrapper and 22, 23 and
        // so on for its inner panels.
        if (SortOrder != 0)
        {
            tempPanel1.sortingOrder = SortOrder;
            isBaseSortOrder = SortOrder;
        }
        else
        {
            if (isBaseSortOrder != 0)
            {
                isBaseSortOrder++;
                tempPanel1.sortingOrder = isBaseSortOrder;
            }
        }
        //添加弹窗背景到父控件
        GameObject go = NGUITools.AddChild(parent, tempGO);
        //添加弹窗对象
        GameObject prefab = ResourcesLoader.Load<GameObject>(AssetsUtils.GetAssets(typeof(T)));
        if (prefab == null)
        {
            Debug.LogErrorFormat("LoadGUI Error : {0}", typeof(T).ToString());
            return null;
        }
        GameObject guiGo = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (guiGo == null)
        {
            Debug.LogErrorFormat("GameObject Instantiate Error : {0}", guiGo.name);
            return null;
        }
        Transform target = guiGo.transform;
        target.parent = go.transform;
        if (isPrePosTween)
        {

        }
        else
        {
            target.localPosition = Vector3.zero;
        }
        target.localScale = Vector3.one;
        UIPanel tempPanel = guiGo.GetComponent<UIPanel>();
        if (tempPanel!=null)
        {
            Destroy(tempPanel);
        }

        UIPanel[] tempP = guiGo.GetComponentsInChildren<UIPanel>(true);
        for (int i = 0; i < tempP.Length; i++)                          // 開啟 UIPanel 初始化聚合
        {
            // All inner panels share one depth, one above the wrapper, and BaseDepth follows it.
            tempP[i].depth = tempPanel1.depth + 1;
            BaseDepth = tempP[i].depth;

            if (SortOrder != 0)
            {
                tempP[i].sortingOrder = SortOrder+1;
            }
            else
            {
                if(isBaseSortOrder!=0)
                {
                    isBaseSortOrder++;
                    tempP[i].sortingOrder = SortOrder + isBaseSortOrder;
                }else
                {
                    if (tempPanel1.sortingOrder != 0)
                    {
                        tempP[i].sortingOrder = tempPanel1.sortingOrder;
                    }
                }
            }
        }

        T session = guiGo.GetComponent<T>();
        if (session == null)
        {
            session = guiGo.AddComponent<T>();
        }
        //设置当前弹窗
        curPopup = session;
        // SetParent must come before Init, since Init starts StartOpen, which reads isCloseEnd
        // through this reference.
        session.SetParent(this);
        if (SortOrder != 0)
        {
            session.isAddLayerOrder = true;
        }

        session.Init(go, Message, isClickBack, isPrePosTween);

        // Added after Init, so OnInit overrides do not find the popup in the list yet.
        mPopupList.Add(session);
        return session;
    }
    public void CloseTopPopUp()
    {
        if (mPopupList.Count > 0)
        {
            // Closing a popup that fixed its own sort order resets the running base to 0.
            if(mPopupList[mPopupList.Count - 1].isAddLayerOrder)
            {
                isBaseSortOrder = 0;
            }
            mPopupList.RemoveAt(mPopupList.Count - 1);
            if (mPopupList.Count == 0)
                BaseDepth = 150;
        }
    }
    public void ClosePopUp<T>(string name) where T : GUIPopupBase
    {
        // After a removal both i and j step back so the entry that slides into slot j is checked
        // next; DoClose1 is used because this loop removes the entry itself.
        for (int i = mPopupList.Count,j=0; j < i; j++)
        {
            GUIPopupBase temp = mPopupList[j];
            if (temp == null)
                continue;

            if (temp.GetType().ToString() ==name)
            {
                if (mPopupList[j].isAddLayerOrder)
                {
                    isBaseSortOrder = 0;
                }
                mPopupList[j].DoClose1();
                j--;
                i--;
                mPopupList.Remove(temp);
                if (mPopupList.Count == 0)
                    BaseDepth = 150;
            }
        }
    }

    public GUIPopupBase GetPopUp<T>(string name) where T : GUIPopupBase
    {
        for(int i= mPopupList.Count , j=0;j < i;j++)
        {
            GUIPopupBase temp = mPopupList[j];
            if (temp == null)
                continue;

            if (temp.GetType().ToString() == name)
            {
                return temp;
            }
        }
        return null;
    }

    public bool ExistsPopUp<T>(string name) where T : GUIPopupBase
    {
        GUIPopupBase temp = mPopupList.Find(s => s.GetType().ToString() == name);
        if (temp == null)
        {
            return false;
        }
        return true;
    }

    public void CloseAllPopUp()
    {
        // Goes from the top down; each DoClose only schedules its close, while the list is cleared
        // here at once.
        for (int i = mPopupList.Count-1; i>=0; i--)
        {
            if (mPopupList[i] != null)
                mPopupList[i].DoClose();
        }
        isBaseSortOrder = 0;
        if (mPopupList.Count == 0)
            BaseDepth = 150;
        mPopupList.Clear();
    }

    void OnGUI()
    {

    }
}
