/*
 * Runs per-frame client timers: regenerating physical power, expiring button cooldowns, and
 * spawning a pooled click effect on each left click. Start reads the power limit and regeneration
 * interval from setting rows 1 and 2 and finds the UI Root that the click effect is placed under.
 * Buttons registered through AddButtonCDList get a click handler that runs their event only when
 * not cooling down, and RefreshButtonCD, called every Update, clears the cooldown once its time
 * has elapsed. DelayDoSomething and ButtonDelayEnable share one coroutine that waits and then runs
 * an action.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class TimeManager : UnityEngine.MonoBehaviour {

    /// <summary>
    /// Server time at which the next power point is due, or 0 while power is at or above the limit.
    /// </summary>
    public ulong mNextPhysicalPowerTime;
    /// <summary>
    /// Regeneration interval from setting row 2, multiplied by 60 before being added to the stored
    /// power timestamp.
    /// </summary>
    ulong mInterval;
    uint mPhysicalLimit;
    ulong mNowServerTime;

    private List<ButtonClickCD> buttonClickList = new List<ButtonClickCD>();//按钮缓存池延迟
    /// <summary>
    /// Elapsed cooldown time per button; entries are reset to 0 when the cooldown ends rather than
    /// removed.
    /// </summary>
    private Dictionary<ButtonClickCD, float> buttonCDTimers = new Dictionary<ButtonClickCD, float>();

	GameObject effectPar;
	private UIRoot uiRoot;
    void Start () {
        mPhysicalLimit = uint.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(1).value);
        mInterval = ulong.Parse(Singleton<ExcelReadManager>.Instance.GetSettingByID(2).value);

		uiRoot = GameObject.Find ("UI Root").GetComponent<UIRoot> ();
		effectPar = NGUITools.AddChild (uiRoot.gameObject);
    }
    void Update()
    {
        PhysicalIncrease();//体力自动增加
        RefreshButtonCD();//按钮冷却
		if (Input.GetMouseButtonDown (0)) {
			GameObject effect = ObjectPool.GetInstance().GetObj("Prefabs/ClickEffect", "ClickEffect", uiRoot.gameObject);
			
			if (effect != null && effectPar != null) {
				effect.transform.parent = effectPar.transform;
			}

			Vector3 tempMousePos = Input.mousePosition;
			Vector3 touchPos = new Vector3 ();

			// Moves the origin to the screen center, then scales by manual size over screen size;
			// e.g. a click at (1920,1080) on a 1920x1080 screen with a 1280x720 manual size gives
			// (960,540), then (640,360).
			touchPos.x = tempMousePos.x - Screen.width * 0.5f;
			touchPos.y = tempMousePos.y - Screen.height * 0.5f;

			touchPos.x *= uiRoot.manualWidth / (float)Screen.width;
			touchPos.y *= uiRoot.manualHeight / (float)Screen.height;

			effect.transform.localPosition = touchPos;
			// The effect goes back to the pool after 1 second.
			DelayDoSomething (() => {
				RecycleObj(effect);
			}, 1);
		}
    }
	//回收点击特效
	void RecycleObj(GameObject obj){
		ObjectPool.GetInstance().RecycleObj(obj);
	}
    //体力
    void PhysicalIncrease()
    {
        if (MainCtroller._instance == null || MainCtroller._instance.m_UserInfo == null)
            return;

        // At or above the limit the timer is cleared and no power is added.
        if (MainCtroller._instance.m_UserInfo.u_physicalpower >= mPhysicalLimit)
        {
            mNextPhysicalPowerTime = 0;
        }
        else
        {
            // Adds at most one point per frame and restamps the time to now, so after a long
            // absence one point is granted at once and the rest follow one per interval, e.g. one
            // per 300 when the interval is 5.
            mNextPhysicalPowerTime = MainCtroller._instance.m_UserInfo.u_physicalpowertime + (mInterval * 60);
            mNowServerTime = GameUtils.GetNowServerTime();
            if (mNowServerTime >= mNextPhysicalPowerTime)
            {
                MainCtroller._instance.userManager.AddPhysicalPower(1);
                MainCtroller._instance.m_UserInfo.u_physicalpowertime = mNowServerTime;
            }
        }
    }
    /// <summary>
    /// Replaces any onClick already set on the button through UIEventListener; nothing here removes
    /// a button from the list.
    /// </summary>
    public void AddButtonCDList(ButtonClickCD buttonClickCD)
    {
        this.buttonClickList.Add(buttonClickCD);
        UIEventListener.Get(buttonClickCD.button).onClick = (GameObject go) =>
        {
            ButtonCDClick(buttonClickCD);
        };
    }
    void ButtonCDClick(ButtonClickCD buttonClickCD)
    {
        // While cooling down a click only shows an alert; otherwise the event runs and the
        // cooldown starts, timed by RefreshButtonCD.
        if (buttonClickCD.cdState)
        {
            Singleton<AlertManager>.Instance.DelayAlert("操作过于频繁，请稍后再试");
        }
        else
        {
            buttonClickCD.normalEvent(buttonClickCD.button);
            buttonClickCD.cdState = true;
        }
    }
    public void RefreshButtonCD()
    {
        if (buttonClickList.Count <= 0)
            return;

        for (int i = 0; i < buttonClickList.Count; i++)
        {
            if (buttonClickList[i].cdState)
            {
                float timer;
                // A missing entry yields 0, so a button's first cooldown counts from zero.
                buttonCDTimers.TryGetValue(buttonClickList[i], out timer);
                timer += Time.deltaTime;
                if (timer >= buttonClickList[i].cdTime)
                {
                    buttonClickList[i].cdState = false;
                    timer = 0;
                }
                buttonCDTimers[buttonClickList[i]] = timer;
            }
        }
    }
    /// <summary>
    /// 控制UI按钮延时启用
    /// </summary>
    /// <param name="obj"></param>
    public void ButtonDelayEnable(GameObject obj, float timer = 0.5f)
    {
        // The collider is disabled only once the guide ID exceeds 130; at or below that the button
        // stays clickable.
        if (Singleton<CSGuideMgr>.Instance.GuideID > 130)
        {
            BoxCollider collider = obj.GetComponent<BoxCollider>();
            if (collider != null)
            {
                collider.enabled = false;
                StartCoroutine(DelayUIEnable(() =>
                {
                    // Checked again because the object may have been destroyed during the wait.
                    if (collider != null)
                        collider.enabled = true;
                }, timer));
            }
        }
    }
    public void DelayDoSomething(Action action, float delay)
    {
        StartCoroutine(DelayUIEnable(action, delay));
    }

    IEnumerator DelayUIEnable(Action action, float delay)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
    void OnApplicationQuit()
    {

    }
    private void OnDestroy()
    {
        // Chat messages are saved to the cache when this component is destroyed.
        ChatMessageCache.SaveChatMessageCache();
    }
}
public class ButtonClickCD
{
    public GameObject button;
    public UIEventListener.VoidDelegate normalEvent;
    public float cdTime;
    public bool cdState;
}
