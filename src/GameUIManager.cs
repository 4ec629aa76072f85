/*
 * Keeps one current full-screen UI session and a back stack of session types. ChangeSession pushes
 * or replaces the target type on BackSessionTypes, destroys the current session at once and
 * creates or reuses a session of type T; GoBackSession pops the stack to find a different type and
 * calls ChangeSession for it through reflection. Creation loads the prefab for T under the UI
 * root, sets its panel depth, calls OnLoadedGUI at once and the callback plus OnLoadedFinishGUI at
 * frame end. Update handles Escape and the class also owns the network wait overlay.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GameUIManager : MonoBehaviour  
{
    /// <summary>
    /// Set in Awake; GUIPopupManager and Globals reach this component through it.
    /// </summary>
    public static GameUIManager mInstance = null;

    GameUISession curUISession = null;
    public Type preSessionType = null;
    public GameUISession CurUISession => curUISession;

    List<GameUISession> guiSessions = new List<GameUISession>();
    /// <summary>
    /// Holds session types, not instances, with the newest on top.
    /// </summary>
    Stack<Type> BackSessionTypes = new Stack<Type>();

    private void Awake()
    {
        mInstance = this;
        uiRoot = GameObject.Find("UI Root").GetComponent<UIRoot>();
    }

    void OnDestroy()
    {
    }

    void Update()
    {
        // Escape toggles the quit confirmation: it opens at sort order 20 if no UICommonPopup is
        // open, and otherwise any open UICommonPopup is closed.
        if (Input.GetKeyDown(KeyCode.Escape) && CanEscape)
        {
            if(!GUIPopupManager.Instance.ExistsPopUp<UICommonPopup>("UICommonPopup"))
            {
                CommonParameter title = new CommonParameter(null, null, null);
                title.mContent = Singleton<StringManager>.Instance.GetString("QuitGame", 1);
                title.mConfirmEvent = OnQuitClicked;
                GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, title, false, false, 20);
            }
            else
            {
                GUIPopupManager.Instance.ClosePopUp<UICommonPopup>("UICommonPopup");
            }
        }

        // G opens the GUIGMPopUp popup, also at sort order 20.
        if(Input.GetKeyDown(KeyCode.G))
        {
            GUIPopupManager.Instance.CreatePopup<GUIGMPopUp>(null, null, false, false, 20);
        }
    }

    public bool CanEscape=true;

    void OnQuitClicked()
    {
        SDKManager._instance.LogOut();
        Application.Quit();
    }

    public T GetSession<T>() where T : GameUISession
    {
        Type type = typeof(T);
        for (int i = 0; i < guiSessions.Count; i++)
        {
            if (guiSessions[i] != null)
            {
                // Returns the first live session whose type is T or derives from T; destroyed
                // entries compare equal to null and are skipped.
                if (guiSessions[i].GetType() == type || guiSessions[i].GetType().IsSubclassOf(type))
                {
                    return guiSessions[i] as T;
                }
            }
        }

        return null;
    }

    public bool IsSessionExited(Type[] sessions)
    {
        for (int i = 0; i < guiSessions.Count; i++)
        {
            if (guiSessions[i] == null)
            {
                continue;
            }

            for (int j = 0, jmax = sessions.Length; j < jmax; j++)
            {
                Type curType = guiSessions[i].GetType();
                Type tType = sessions[j];
                if (curType == tType || curType.IsSubclassOf(tType))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void CloseAllSession()
    {
        for (int i = 0; i < guiSessions.Count; i++)
        {
            if (guiSessions[i] != null)
            {
                // Close destroys each object after 0.1s, while the list and the back stack are
                // emptied at once.
                guiSessions[i].Close();
            }
        }
        curUISession = null;
        guiSessions.Clear();

        BackSessionTypes.Clear();
    }
    // 加载、切換GUI

    public delegate void GUICallback<T>(T session) where T : GameUISession;

    public T CreateSession<T>(GUICallback<T> callback, object data = null, bool sortOrderUp = false, bool changeChildDepth = false) where T : GameUISession
    {
        // An existing session of T is reused and its callback runs at once, not at the end of the
        // frame as for a new one.
        T session = GetSession<T>();
        if (session != null)
        {
            if (callback != null)
                callback(session);
            return session;
        }

        return DoLoadingGUISession(callback, data, sortOrderUp, changeChildDepth);
    }

    public void IECreateSession<T>(GUICallback<T> callback, object data = null, bool sortOrderUp = false, bool changeChildDepth = false) where T : GameUISession
    {
        T session = GetSession<T>();
        if (session != null)
        {
            if (callback != null)
                callback(session);
            curUISession = session;
            return;
        }

        // The asset loader's coroutine runs before the prefab is loaded, and curUISession is set
        // only when its callback fires.
        BeforeLoad(AssetsUtils.GetAssets(typeof(T)), () =>
        {
            curUISession = DoLoadingGUISession(callback, data, sortOrderUp, changeChildDepth);
        });
    }

    /// <summary>
    /// 删除BackSession队列里所有的指定Session类型
    /// </summary>
    public void RemoveSession(Type session)
    {
        if (!BackSessionTypes.Contains(session))
        {
            return;
        }

        // Pops everything into a temporary stack, dropping each match, then pushes it back, which
        // restores the original order. Example: bottom-to-top A, B, A, C with session A becomes B,
        // C.
        Stack<Type> typeStack = new Stack<Type>();

        while (BackSessionTypes.Count > 0)
        {
            Type type = BackSessionTypes.Pop();
            if (type != session)
            {
                typeStack.Push(type);
            }
        }

        while (typeStack.Count > 0)
        {
            BackSessionTypes.Push(typeStack.Pop());
        }
    }

    void BeforeLoad(string strName, Action callback)
    {
        StartCoroutine(Globals.Instance.assetLoader.IEBeforeLoad(strName, callback) );
    }
    private GameObject prefab = null;
    private GameObject go = null;

    T DoLoadingGUISession<T>(GUICallback<T> cb, object data = null, bool sortOrderUp = false, bool changeChildDepth = false) where T : GameUISession
    {
        prefab = ResourcesLoader.Load<GameObject>(AssetsUtils.GetAssets(typeof(T))) as GameObject;
        if (prefab == null )
        {
            Debug.LogErrorFormat("LoadGUI Error : {0}", typeof(T).ToString());
            return null;
        }

        go = GameObject.Instantiate(prefab);
        if (go == null)
        {
            Debug.LogErrorFormat("GameObject Instantiate Error : {0}", prefab.name);
            return null;
        }

        GameObject parent1 = uiRoot.gameObject;
        Transform transform = go.transform;
        // The instance keeps the prefab's rotation and scale and takes the UI root's layer.
        transform.parent = parent1.transform;

        go.layer = parent1.layer;
        transform.localRotation = prefab.transform.localRotation;
        transform.localScale = prefab.transform.localScale;
        // 加載基礎組件
        T session = go.GetComponent<T>();
        if (session == null)
        {
            session = go.AddComponent<T>();
        }

        UIPanel tempPanel1 = session.GetComponent<UIPanel>();
        // Depth is raised only when a session is current: 10 above it, or 10 above the top popup's
        // wrapper if any popup is open. Example: a session at depth 0 with a popup wrapper at 152
        // gives the new panel 162.
        if (curUISession != null)
        {
            UIPanel tempPanel2 = curUISession.GetComponent<UIPanel>();
            tempPanel1.depth = tempPanel2.depth + 10;
            if (GUIPopupManager.Instance.mPopupList.Count > 0)
            {
                GUIPopupBase tempBase = GUIPopupManager.Instance.mPopupList[GUIPopupManager.Instance.mPopupList.Count - 1];
                tempPanel1.depth = tempBase.mParent.GetComponent<UIPanel>().depth + 10;
            }
        }

        if (sortOrderUp)
        {
            tempPanel1.sortingOrder += 1;
        }

        // Spreads the child panels over consecutive depths above the root panel and gives them the
        // root's sorting order.
        if (changeChildDepth)
        {
            UIPanel[] tempPanels = go.GetComponentsInChildren<UIPanel>();
            UIPanel tempSession = go.GetComponent<UIPanel>();
            for (int j = 0; j < tempPanels.Length; j++)
            {
                tempPanels[j].depth = tempSession.depth + j + 1;
                tempPanels[j].sortingOrder = tempSession.sortingOrder;
            }
        }

        // Registered and made current before OnLoadedGUI, so its OnPostLoadGUI can already find it
        // through GetSession and CurUISession.
        guiSessions.Add(session);
        curUISession = session;
        session.OnLoadedGUI(data);

        StartCoroutine(OnLoadedGUI(session, cb));

        return session;
    }

    IEnumerator OnLoadedGUI<T>(T gui, GUICallback<T> cb) where T : GameUISession
    {
        // The callback and OnLoadedFinishGUI run at the end of the creating frame, after
        // OnLoadedGUI.
        yield return new WaitForEndOfFrame();

        if (cb != null)
            cb(gui);

        gui.OnLoadedFinishGUI();
    }

    public void ClearGoBackSession()
    {
        BackSessionTypes.Clear();
    }

    public System.Type GetPeekSessionType()
    {
        if (BackSessionTypes.Count == 0)
            return null;

        return BackSessionTypes.Peek();
    }

    public System.Type PopBackSessionType()
    {
        if (BackSessionTypes.Count == 0)
            return null;

        return BackSessionTypes.Pop();
    }

    public Type GoBackSession()
    {
        Globals.Instance.AudioMgr.PlaySound("Click");
        Type type = null;
        // Pops until it finds a type other than the current session's; an empty stack ends with
        // null and nothing changes.
        do
        {
            if (BackSessionTypes.Count == 0)
                break;

            type = BackSessionTypes.Pop();

            if (type == curUISession.GetType())
            {
                // 如果撤退到同一種類型的 Session 時，略過並且將 type 指定為 null
                type = null;
            }
        }
        while (type == null);

        if (type != null)
        {
            // ChangeSession is generic, so reflection builds it for the runtime type; the
            // arguments are a null callback, backUISession true, no data and both flags false, so
            // the target type is pushed back and stays on top of the stack.
            var method = this.GetType().GetMethod("ChangeSession");
            method = method.MakeGenericMethod(type);
            method.Invoke(this, new object[] { null, true, null, false, false });
            return type;
        }

        return null;
    }

    public void ChangeSession<T>(GUICallback<T> callback = null, bool backUISession = true, object data = null, bool sortOrderUp = false, bool changeChildDepth = false) where T : GameUISession
    {
        Type type = typeof(T);
        // Asking for the current type only logs and leaves the stack untouched.
        if (curUISession != null && curUISession.GetType() == type)
        {
            Debug.LogFormat("Target UISession is curUISession Type{0}!", curUISession.GetType().ToString());
            return;
        }

        if (backUISession)
        {
            BackSessionTypes.Push(type);
        }
        else
        {
            // Without backUISession the top entry is replaced by T, unless T is already just below
            // it; an empty stack stays empty. Example: stack A, B with T = A pops B and, seeing A
            // on top, pushes nothing.
            if (BackSessionTypes.Count > 0)
            {
                BackSessionTypes.Pop();
                if (BackSessionTypes.Count == 0 || BackSessionTypes.Peek() != type)
                {
                    BackSessionTypes.Push(type);
                }
            }
        }
        DoChangingSession(callback, data, sortOrderUp, changeChildDepth);
    }

    void DoChangingSession<T>(GUICallback<T> callback, object data = null, bool sortOrderUp = false, bool changeChildDepth = false) where T : GameUISession
    {
        // preSessionType records the session being left, which is then destroyed immediately,
        // before the new one is built.
        if (curUISession != null)
        {
            preSessionType = curUISession.GetType();
        }
        CloseCurrentSession();
        // Because the current session was cleared first, a newly created session keeps its prefab
        // depth.
        curUISession = CreateSession<T>(callback, data, sortOrderUp, changeChildDepth);
    }

    void CloseCurrentSession()
    {
        if (curUISession != null)
        {
            curUISession.CloseImmediate();
            curUISession = null;
        }
    }

    public UIRoot uiRoot = null;
    private GUINetWorkFade networkFade = null;

    /// <summary>
    /// isAlways 是否永久显示，为true时，只能手动终止
    /// </summary>
    public void ShowNetWorkFade(bool isAlways = false)
    {
        // The overlay is loaded and added under the UI root once, then reused by reactivating it.
        if (networkFade == null)
        {
            GameObject _networkFade = ResourcesLoader.Load<GameObject>("CommonPanel/GUINetWorkFade");
            if (_networkFade == null)
            {
                Debug.LogError("Load GUINetWorkFade error ");
                return;
            }
            GameObject go = NGUITools.AddChild(uiRoot.gameObject, _networkFade);
            go.transform.localPosition = Vector3.zero;
            networkFade = go.AddComponent<GUINetWorkFade>();
            networkFade.StartFade(isAlways);
        }
        else
        {
            networkFade.gameObject.SetActive(true);
            networkFade.StartFade(isAlways);
        }

    }

    /// <summary>
    /// isAlways 要移除的类型
    /// </summary>
    public void HideNetWorkFade(bool isAlways = false)
    {
        // A plain request cannot hide a persistent overlay, and a persistent request also needs
        // isShowing to be set.
        if (networkFade != null)
        {
            if (isAlways)
            {
                if (networkFade.Always && networkFade.isShowing)
                {
                    networkFade.StopFade(isAlways);
                    networkFade.gameObject.SetActive(false);
                }
            }
            else
            {
                if (!networkFade.Always)
                {
                    networkFade.StopFade(isAlways);
                    networkFade.gameObject.SetActive(false);
                }
            }
        }
    }
}
