/*
 * Shows short-lived alerts on one shared panel built lazily from the AlertPanel prefab: a centred
 * message that scales in and out, a horn banner that scrolls text across, a top bar with a
 * progress count, an achievement card and a function-open card. Every show first calls
 * DisplayAlert to restack the panel above the current session and the last popup, then adds the
 * caller's sortingOrder offset. The horn, top, achievement and function-open alerts each pair a
 * busy flag with a queue: calls made while busy enqueue, and the running animation's final
 * callback clears the flag and calls the same method with the next item. Centred messages are
 * dropped while one plays, and achievements also wait for the canPlayAchieve gate.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

public class AlertManager : Singleton<AlertManager>
{
    /// <summary>
    /// Sorting orders of the alerts; AboveAll shows over every panel, the fight's included.
    /// </summary>
    public enum AlertLayer
    {
        AboveAll = 100,
    }

    #region 滚动提示
    private GameObject alertObj;
    private GameObject tween;
    private UILabel content;
    #endregion

    #region 建造开启
    private TweenScale buildOpenObj;
    private UILabel buildLabel;
    private UISprite buildIcon;
    #endregion

    #region 喇叭广播
    private GameObject hornTween;
    private UILabel hornContent;
    private UIScrollView hornScroll;
    #endregion

    #region 顶部提示
    private GameObject topAlert;
    /// <summary>
    /// Only the y values are read: the bar sits at 438 when hidden and slides to 338 when shown.
    /// </summary>
    private Vector3 topInitVec = new Vector3(0, 438f, 0);
    private Vector3 topEndVec = new Vector3(0, 338, 0);
    private UILabel topDes;
    private UILabel progressLabel;
    #endregion

    #region 成就提示
    /// <summary>
    /// Starts false, so achievements queue until PlayAchieveAlert opens the gate.
    /// </summary>
    public bool canPlayAchieve = false;
    private GameObject achieveAlert;
    private UILabel achieveTitle;
    private UILabel achieveDes;
    private UISprite achieveTab;
    #endregion

    private bool isTop = false;
    private bool isAchieve = false;
    private bool isPlaying = false;
    private bool isBuildOpen = false;
    private float closeTimer = 0;
    private bool isHorn = false;

    /// <summary>
    /// Passed to TweenPosition as a duration in seconds, so each horn message takes 10 seconds to
    /// cross, whatever its length.
    /// </summary>
    private float loopMoveSpeed = 10f;

    private Queue<string> topDesArray = new Queue<string>();
    private Queue<int> topProArray = new Queue<int>();
    private Queue<int> topTargetArray = new Queue<int>();
    private Queue<string> hornArray = new Queue<string>();
    private Queue<AchieveAlertData> achieveArray = new Queue<AchieveAlertData>();
    private Queue<int> buildOpenArray = new Queue<int>();

    private void DisplayAlert()
    {
        // The first call instantiates the prefab under the "UI Root" object and caches every
        // label, sprite and tween the alert methods use. Later calls only reactivate it, so those
        // fields stay null until some alert has been shown.
        if (alertObj == null)
        {
            alertObj = NGUITools.AddChild(GameObject.Find("UI Root"), ResourcesLoader.Load<GameObject>("Prefabs/AlertPanel"));
            tween = GameUtils.FindDeepChild(alertObj, "DelayAlert").gameObject;
            content = GameUtils.FindDeepChild(alertObj, "AlertLabel").GetComponent<UILabel>();

            hornTween = GameUtils.FindDeepChild(alertObj, "HornAlert").gameObject;
            hornContent = hornTween.transform.Find("Scroll/Label").GetComponent<UILabel>();
            hornScroll = hornTween.transform.Find("Scroll").GetComponent<UIScrollView>();

            topAlert = alertObj.transform.Find("TopAlert").gameObject;
            topDes = topAlert.transform.Find("Des").GetComponent<UILabel>();
            progressLabel = topAlert.transform.Find("ProgressLabel").GetComponent<UILabel>();

            achieveAlert = alertObj.transform.Find("AchieveAlert").gameObject;
            achieveDes = achieveAlert.transform.Find("Des").GetComponent<UILabel>();
            achieveTitle = achieveAlert.transform.Find("Title").GetComponent<UILabel>();
            achieveTab = achieveAlert.transform.Find("AchieveTab").GetComponent<UISprite>();

            buildOpenObj = alertObj.transform.Find("FunctionOpenAlert").gameObject.GetComponent<TweenScale>();
            buildIcon = buildOpenObj.transform.Find("Build").GetComponent<UISprite>();
            buildLabel = buildOpenObj.transform.Find("AlertLabel").GetComponent<UILabel>();
        }
        else
        {
            alertObj.SetActive(true);
        }

        // Sort order and depth become the larger of the current session's panel and the last
        // popup's panel, plus 31 and 1001. For example, a session at 10/50 and a popup at 40/300
        // give 71/1301, and a caller's default offset of 20 then makes the sort order 91. Each
        // call resets these values, so callers' offsets do not build up.
        int sortOrder = 0;
        int depth = 0;

        if (GameUIManager.mInstance.CurUISession)
        {
            sortOrder = GameUIManager.mInstance.CurUISession.GetComponent<UIPanel>().sortingOrder;
            depth = GameUIManager.mInstance.CurUISession.GetComponent<UIPanel>().depth;
        }


        List<GUIPopupBase> PopupList = GUIPopupManager.Instance.mPopupList;
        // Only the last popup in the list is consulted, and a null at the end skips this step.
        if (PopupList.Count > 0 && PopupList[PopupList.Count - 1] != null)
        {
            UIPanel popPanel = PopupList[PopupList.Count - 1].GetComponentInParent<UIPanel>();
            sortOrder = sortOrder > popPanel.sortingOrder ? sortOrder : popPanel.sortingOrder;
            depth = depth > popPanel.depth ? depth : popPanel.depth;
        }

        alertObj.GetComponent<UIPanel>().sortingOrder = sortOrder + 31;
        alertObj.GetComponent<UIPanel>().depth = depth + 1001;
    }


    public void DelayAlert(string str, float timer = 1f, int sortingOrder = 20)
    {
        // A message that arrives while another is still animating is discarded, not queued.
        if (isPlaying)
            return;
        // When the text equals one of three error strings, a common popup opens instead of the
        // alert. Its content is read again from StringManager under "ErrorContent_" plus the
        // matched code.
        uint ec = 0;
        if (str == GameUITools.GetErrorContent(79))
        {
            ec = 79;
        }
        if (str == GameUITools.GetErrorContent(78))
        {
            ec = 78;
        }
        if (str == GameUITools.GetErrorContent(29))
        {
            ec = 29;
        }

        if (ec != 0)
        {
            CommonParameter param = new CommonParameter(null, null, null);
            // Confirming closes every popup and switches to UIFurnaceSelectionPanel unless it is
            // already current. When the current session is UIDrawCardsSucceedPanel, false is
            // passed as the session change's pool flag.
            param.mConfirmEvent = () =>
            {
                GUIPopupManager.Instance.CloseAllPopUp();

                bool bPushPool = true;
                if (GameUIManager.mInstance.CurUISession.GetType() == typeof(UIDrawCardsSucceedPanel))
                {
                    bPushPool = false;
                }

                if (GameUIManager.mInstance.CurUISession.GetType() != typeof(UIFurnaceSelectionPanel))
                {
                    GameUIManager.mInstance.ChangeSession<UIFurnaceSelectionPanel>(null, bPushPool);
                }
            };
            param.mContent = Singleton<StringManager>.Instance.GetString(string.Format("ErrorContent_{0}", ec));
            GUIPopupManager.Instance.CreatePopup<UICommonPopup>(Message: param);
            return;
        }


        DisplayAlert();

        if (sortingOrder != 0)
        {
            alertObj.GetComponent<UIPanel>().sortingOrder += sortingOrder;
        }

        content.text = str;

        // Scale-in takes 0.3s, then scale-out waits 1s and takes 0.3s. isPlaying clears only when
        // scale-out ends, so each message blocks others for about 1.6s.
        TweenScale showTween = TweenScale.Begin(tween.gameObject, 0.3f, Vector3.one);
        showTween.delay = 0;
        isPlaying = true;
        showTween.SetOnFinished(() =>
        {
            TweenScale closeTween = TweenScale.Begin(tween.gameObject, 0.3f, Vector3.zero);
            closeTween.delay = 1;
            closeTween.SetOnFinished(() =>
            {
                isPlaying = false;
            });
        });
    }

    public void HornAlert(string str, int sortingOrder = 20)
    {
        if (isHorn)
        {
            hornArray.Enqueue(str);
            return;
        }

        isHorn = true;

        DisplayAlert();

        if (sortingOrder != 0)
        {
            alertObj.GetComponent<UIPanel>().sortingOrder += sortingOrder;
        }

        hornScroll.GetComponent<UIPanel>().sortingOrder = alertObj.GetComponent<UIPanel>().sortingOrder + 1;
        hornScroll.GetComponent<UIPanel>().depth = alertObj.GetComponent<UIPanel>().depth + 1;

        hornContent.text = str;
        // The label starts at half the viewport width and ends its own width plus half the
        // viewport to the left. With a 600-wide view and a 900-wide label, it travels from 300 to
        // -1200.
        hornContent.transform.localPosition = new Vector3(hornScroll.panel.GetViewSize().x / 2, hornContent.transform.localPosition.y, 0);

        Vector3 targetVec = new Vector3(-hornContent.width - hornScroll.panel.GetViewSize().x / 2, hornContent.transform.localPosition.y, 0);
        UITweener ts = TweenAlpha.Begin(hornTween.gameObject, 0.6f, 1f);
        ts.SetOnFinished(() =>
        {
            TweenPosition tws = TweenPosition.Begin(hornContent.gameObject, loopMoveSpeed, targetVec);
            tws.SetOnFinished(() =>
            {
                // With nothing queued, the banner fades out over 0.6s before isHorn clears.
                // Otherwise the next message starts at once without fading, so the banner stays
                // visible.
                if (hornArray.Count <= 0)
                {
                    //临时隐藏
                    TweenAlpha fadeOut = TweenAlpha.Begin(hornTween.gameObject, 0.6f, 0f);
                    fadeOut.delay = 0;
                    fadeOut.SetOnFinished(() =>
                    {
                        isHorn = false;
                    });
                }
                else
                {
                    // The flag must clear before the call, or the dequeued message would be put
                    // back in the queue.
                    isHorn = false;
                    HornAlert(hornArray.Dequeue());
                }
            });
        });
    }

    public void GuildTaskAlert(uint taskid)
    {
        // The task text is formatted with the task's target, and both progress numbers are the
        // task's times, so the bar reads, for instance, "5/5".
        var gtt = Singleton<ExcelReadManager>.Instance.GetGuildTaskInfoById((uint)taskid);
        string str = string.Format(Singleton<ExcelReadManager>.Instance.GetTextStringByKey(gtt.dec_key), gtt.target);
        TopAlert(str, (int)gtt.times, (int)gtt.times);

    }

    #region 顶部滚动
    public void TopAlert(string des, int num, int target, int sortingOrder = 20)
    {
        if (isTop)
        {
            topDesArray.Enqueue(des);
            topProArray.Enqueue(num);
            topTargetArray.Enqueue(target);
            return;
        }

        DisplayAlert();

        if (sortingOrder != 0)
        {
            alertObj.GetComponent<UIPanel>().sortingOrder += sortingOrder;
        }

        topDes.text = des;
        progressLabel.text = string.Format("{0}/{1}", num, target);
        isTop = true;
        // The bar slides down in 0.2s and holds for 2s on the TimeMgr delay. It then slides back
        // in 0.2s, and only after that clears isTop and shows the next queued entry with the
        // default offset.
        topAlert.transform.DOLocalMoveY(topEndVec.y, 0.2f);
        MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
        {
            topAlert.transform.DOLocalMoveY(topInitVec.y, 0.2f).onComplete =
                () =>
                {
                    isTop = false;
                    // Only two counts are tested. The target queue matches them because the busy
                    // branch above is the only place that enqueues, and it pushes all three.
                    if (topDesArray.Count > 0 && topProArray.Count > 0)
                    {
                        TopAlert(topDesArray.Dequeue(), topProArray.Dequeue(), topTargetArray.Dequeue());
                    }
                };
        }, 2f);
    }
    #endregion

    #region 成就开启
    public void PlayAchieveAlert()
    {
        // The gate opens once: the first call replays only the oldest queued achievement, and the
        // rest follow through the fade-out callback chain. Later calls do nothing.
        if (!canPlayAchieve)
        {
            canPlayAchieve = true;

            if (achieveArray.Count > 0)
            {
                AchieveAlertData achieveInfo = achieveArray.Dequeue();
                AchieveAlert(achieveInfo.achieveInfo, achieveInfo.targetIndex);
            }
        }
    }

    public void AchieveAlert(cylemex.ACHIEVE achieve, int index, int sortingOrder = 20)
    {
        if (achieve == null)
            return;

        // Achievements waiting for the gate and achievements arriving while a card shows share one
        // queue.
        if (!canPlayAchieve)
        {
            AchieveAlertData achieveInfo = new AchieveAlertData(achieve, index);
            achieveArray.Enqueue(achieveInfo);
            return;
        }

        if (isAchieve)
        {
            AchieveAlertData achieveInfo = new AchieveAlertData(achieve, index);
            achieveArray.Enqueue(achieveInfo);
            return;
        }

        DisplayAlert();

        if (sortingOrder != 0)
        {
            alertObj.GetComponent<UIPanel>().sortingOrder += sortingOrder;
        }


        string desStr = string.Empty;

        int param = 0;
        string[] tarArray = achieve.target.Split(';');
        // This check tests index, so an index past the last part leaves the parameter at 0.
        // A part that is not a number makes int.Parse throw.
        if (tarArray.Length > index)
        {
            param = int.Parse(tarArray[index]);
        }
        // The description argument depends on the achievement id. Id 16 reads param as a chapter
        // id and uses the chapter's name text, id 29 shows 1000 minus param, and any other id
        // shows param. For id 29 with target "1;250" and index 1, param is 250 and the text gets
        // "750".
        switch (achieve.id)
        {
            case 16:
                cylemex.CHAPTER TNT_CHAPTER = Singleton<ExcelReadManager>.Instance.GetChapterByID((uint)param);
                desStr = Singleton<ExcelReadManager>.Instance.GetTextStringByKey(TNT_CHAPTER.name);
                break;
            case 29:
                desStr += 1000 - param;
                break;
            default:
                desStr += param;
                break;
        }

        achieveDes.text = string.Format(Singleton<ExcelReadManager>.Instance.GetTextStringByKey(achieve.name_KEY), desStr);

        // tab_type picks both the tab name key under "AchieveTab0_" and the sprite name under
        // "AchieveTab_".
        string tabStr = Singleton<StringManager>.Instance.GetString(string.Format("AchieveTab0_{0}", achieve.tab_type));

        achieveTitle.text = string.Format(Singleton<StringManager>.Instance.GetString("AchieveFinishAlert"), tabStr);
        achieveTab.spriteName = string.Format("AchieveTab_{0}", achieve.tab_type);

        // Each show resets the card to y -480 at full opacity, since the previous card ended faded
        // out. The card then slides to -280 in 0.1s, holds 2s and fades over 0.2s before isAchieve
        // clears.
        achieveAlert.transform.localPosition = new Vector3(0, -480, 0);
        achieveAlert.GetComponent<UIWidget>().color = new Color(1, 1, 1, 1);
        isAchieve = true;

        achieveAlert.transform.DOLocalMoveY(-280, 0.1f).onComplete = () =>
        {
            MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
            {
                TweenAlpha fadeOut = TweenAlpha.Begin(achieveAlert, 0.2f, 0f);
                fadeOut.SetOnFinished(() =>
                {
                    isAchieve = false;
                    if (achieveArray.Count > 0)
                    {
                        AchieveAlertData achieveInfo = achieveArray.Dequeue();
                        AchieveAlert(achieveInfo.achieveInfo, achieveInfo.targetIndex);
                    }
                });
            }, 2f);
        };
    }
    #endregion

    #region 功能开启
    public void BuildOpenAlert(List<int> functions, float timer = 1f, int sortingOrder = 20)
    {
        if (functions == null || functions.Count <= 0)
            return;

        // Everything is queued first and the head is then shown. If a card is already showing,
        // that head goes back to the tail: with 7 queued and [8, 9] passed, the order becomes 8,
        // 9, 7.
        for (int i = 0; i < functions.Count; i++)
        {
            buildOpenArray.Enqueue(functions[i]);
        }
        BuildOpenAlert(buildOpenArray.Dequeue(), timer, sortingOrder);
    }

    public void BuildOpenAlert(int functionType, float timer = 1f, int sortingOrder = 20)
    {
        if (isBuildOpen)
        {
            buildOpenArray.Enqueue(functionType);
            return;
        }

        DisplayAlert();

        if (sortingOrder != 0)
        {
            alertObj.GetComponent<UIPanel>().sortingOrder += sortingOrder;
        }

        buildLabel.text = Singleton<StringManager>.Instance.GetStringFormat("FunctionOpen_", functionType);
        buildIcon.spriteName = GameUtils.BuildOpenSprite(functionType);

        GameSetting.SetFunctionOpenAni((uint)functionType, true);
        isBuildOpen = true;
        // Scale-up takes 0.3s and is followed by a 1s wait. The callback then clears the flag and
        // starts the next queued card before this card's 0.3s shrink runs, so the next card begins
        // about 1.3s in. Queued cards always use a 1s timer and offset 20.
        Sequence seque = DOTween.Sequence();
        seque.Append(buildOpenObj.transform.DOScale(Vector3.one, 0.3f));
        seque.AppendInterval(1);
        seque.AppendCallback(() =>
        {
            isBuildOpen = false;
            if (buildOpenArray.Count > 0)
            {
                BuildOpenAlert(buildOpenArray.Dequeue(), 1f, 20);
            }
        });

        seque.Append(buildOpenObj.transform.DOScale(Vector3.zero, 0.3f));
    }

    #endregion

    #region 辅助类
    /// <summary>
    /// Holds an achievement and its target index so a queued AchieveAlert call can be replayed
    /// later.
    /// </summary>
    private class AchieveAlertData
    {
        public cylemex.ACHIEVE achieveInfo;
        public int targetIndex;

        public AchieveAlertData(cylemex.ACHIEVE achieveInfo, int targetIndex)
        {
            this.achieveInfo = achieveInfo;
            this.targetIndex = targetIndex;
        }
    }
    #endregion
}
