/*
 * World map panel with four world buttons. On load it may receive a map ID and resolves its
 * chapter into chapterNode. It then finds widgets, binds the back button, wires the buttons
 * (StartInit) and plays the reveal for chapterNode's world (WorldUnlock). A button click goes
 * through CutChapterClick: the current world just goes back, while another world asks for
 * confirmation. CutChapter then claims any due hook award, starts the hook and lets MoveSign slide
 * the sign to the new world's anchor.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UIWorldMapPanel : GameUISession
{
	private GameObject mapImage;

	private UIButton mBackBtn;

	private GameObject mChapterItem;

	private UIButton world1Btn;

	private UIButton world2Btn;

	private UIButton world3Btn;

	private UIButton world4Btn;

	private GameObject world2UnLock;

	private GameObject world3UnLock;

	private GameObject world4UnLock;

	private GameObject world1Sign;

	private GameObject world2Sign;

	private GameObject world3Sign;

	private GameObject world4Sign;

	private GameObject mask;

	private GameObject signObj;

	private List<GameObject> worldBtns;

	/// <summary>
	/// Chapter of the map ID passed on load, or null. When set, its world is held out of
	/// StartInit's wiring and revealed by WorldUnlock instead.
	/// </summary>
	private cylemex.CHAPTER chapterNode;

	protected override void OnPostLoadGUI(object data = null)
	{
		// data must be a boxed uint map ID; without it chapterNode stays null and no reveal plays.
		// InitObject runs first because every later step uses the widgets it finds.
		if (data != null)
		{
			cylemex.MAP_INFO mapInfoByID = Singleton<ExcelReadManager>.Instance.GetMapInfoByID((uint)data);
			this.chapterNode = Singleton<ExcelReadManager>.Instance.GetChapterByID(mapInfoByID.chapterid);
		}
		this.InitObject();
		this.EventAdd();
		this.StartInit();
		this.WorldUnlock();
	}

	private void InitObject()
	{
		this.mask = base.transform.Find("Mask").gameObject;
		this.mBackBtn = GameUtils.FindDeepChild(base.gameObject, "BackBtn").GetComponent<UIButton>();
		this.world1Btn = GameUtils.FindDeepChild<UIButton>(base.gameObject, "World1Btn", true);
		this.world2Btn = GameUtils.FindDeepChild<UIButton>(base.gameObject, "World2Btn", true);
		this.world3Btn = GameUtils.FindDeepChild<UIButton>(base.gameObject, "World3Btn", true);
		this.world4Btn = GameUtils.FindDeepChild<UIButton>(base.gameObject, "World4Btn", true);
		this.world2UnLock = GameUtils.FindDeepChild(base.gameObject, "World2UnLock").gameObject;
		this.world3UnLock = GameUtils.FindDeepChild(base.gameObject, "World3UnLock").gameObject;
		this.world4UnLock = GameUtils.FindDeepChild(base.gameObject, "World4UnLock").gameObject;
		this.world1Sign = base.transform.Find("World1Sign").gameObject;
		this.world2Sign = base.transform.Find("World2Sign").gameObject;
		this.world3Sign = base.transform.Find("World3Sign").gameObject;
		this.world4Sign = base.transform.Find("World4Sign").gameObject;
		this.signObj = base.transform.Find("Sign").gameObject;
		this.mChapterItem = ResourcesLoader.Load<GameObject>("MapPanel/ChapterItem");
	}

	private void EventAdd()
	{
		EventDelegate.Add(this.mBackBtn.onClick, new EventDelegate.Callback(this.BackClick));
	}

	private void WorldUnlock()
	{
		if (this.chapterNode != null)
		{
			// IDs already in WorldUnlockAni skip the reveal; the delayed step below records the ID
			// through SetWorldFinishAni.
			if (GameSetting.LocalData.WorldUnlockAni.Contains(this.chapterNode.ID))
			{
				this.mask.SetActive(false);
				return;
			}
			// The mask shows and the world's lock appears with its button hidden. One second later
			// the mask goes off and SetObjState fades the lock away.
			this.mask.SetActive(true);
			uint world = this.chapterNode.world;
			if (world != 2u)
			{
				if (world != 3u)
				{
					if (world != 4u)
					{
						this.SetObjState(this.world2Btn, this.world2UnLock, false);
					}
					else
					{
						this.SetObjState(this.world4Btn, this.world4UnLock, false);
					}
				}
				else
				{
					this.SetObjState(this.world3Btn, this.world3UnLock, false);
				}
			}
			else
			{
				this.SetObjState(this.world2Btn, this.world2UnLock, false);
			}
			MainCtroller._instance.TimeMgr.DelayDoSomething(delegate
			{
				this.mask.SetActive(false);
				uint world2 = this.chapterNode.world;
				if (world2 != 2u)
				{
					if (world2 != 3u)
					{
						if (world2 != 4u)
						{
							this.SetObjState(this.world2Btn, this.world2UnLock, true);
						}
						else
						{
							this.SetObjState(this.world4Btn, this.world4UnLock, true);
						}
					}
					else
					{
						this.SetObjState(this.world3Btn, this.world3UnLock, true);
					}
				}
				else
				{
					this.SetObjState(this.world2Btn, this.world2UnLock, true);
				}
				GameSetting.SetWorldFinishAni(this.chapterNode.ID);
			}, 1f);
		}
		else
		{
			this.mask.SetActive(false);
		}
	}

	private void StartInit()
	{
		this.worldBtns = new List<GameObject>();
		this.worldBtns.Add(this.world1Btn.gameObject);
		this.worldBtns.Add(this.world2Btn.gameObject);
		this.worldBtns.Add(this.world3Btn.gameObject);
		this.worldBtns.Add(this.world4Btn.gameObject);
		// The unlocked chapters from GetUnlockChapter(0u, 0u) are what each world button is
		// matched against.
		List<cylemex.CHAPTER> unlockChapter = MainCtroller._instance.GetUnlockChapter(0u, 0u);
		for (int i = 0; i < this.worldBtns.Count; i++)
		{
			// chapterNode.world is 1-based and i is 0-based: the newly unlocked world is left to
			// WorldUnlock's reveal.
			if (this.chapterNode == null || (long)((ulong)this.chapterNode.world) != (long)(i + 1))
			{
				// Collects unlocked chapters of world i + 1. FindAll runs the lambda immediately,
				// so it sees the current i.
				List<cylemex.CHAPTER> target = unlockChapter.FindAll((cylemex.CHAPTER chapter) => (long)((ulong)chapter.world) == (long)(i + 1));
				switch (i)
				{
				// StartInit never hides world 1; its click opens that world's first unlocked
				// chapter.
				case 0:
					EventDelegate.Add(this.world1Btn.onClick, delegate
					{
						this.CutChapterClick(target[0]);
					});
					break;
				case 1:
					this.SetObjState(this.world2Btn, this.world2UnLock, target);
					break;
				case 2:
					this.SetObjState(this.world3Btn, this.world3UnLock, target);
					break;
				case 3:
					this.SetObjState(this.world4Btn, this.world4UnLock, target);
					break;
				}
			}
		}
		this.ShowSign();
	}

	private void ShowSign()
	{
		// Without a current hook level and a known chapter for it, the sign stays put and its
		// tween does not start.
		if (MainCtroller._instance.m_CurrentHookLevel == null)
		{
			return;
		}
		uint chapterid = MainCtroller._instance.m_CurrentHookLevel.chapterid;
		cylemex.CHAPTER chapterByID = Singleton<ExcelReadManager>.Instance.GetChapterByID(chapterid);
		if (chapterByID == null)
		{
			return;
		}
		// Reparents the sign under the matching anchor. A world outside 1–4 leaves the parent
		// unchanged, though the tween still plays.
		switch (chapterByID.world)
		{
		case 1u:
			this.signObj.transform.parent = this.world1Sign.transform;
			break;
		case 2u:
			this.signObj.transform.parent = this.world2Sign.transform;
			break;
		case 3u:
			this.signObj.transform.parent = this.world3Sign.transform;
			break;
		case 4u:
			this.signObj.transform.parent = this.world4Sign.transform;
			break;
		}
		this.signObj.GetComponent<UITweener>().PlayForward();
	}

	private void SetObjState(UIButton btn, GameObject locked, bool isUnLock)
	{
		// An unlock with chapterNode set shows the button and fades the lock to alpha 0 over 0.5
		// s. The click to chapterNode is added only after the fade ends. Any other call hides the
		// button and shows the lock.
		if (isUnLock && this.chapterNode != null)
		{
			btn.gameObject.SetActive(true);
			TweenAlpha tweenAlpha = TweenAlpha.Begin(locked.gameObject, 0.5f, 0f);
			tweenAlpha.SetOnFinished(delegate
			{
				EventDelegate.Add(btn.onClick, delegate
				{
					this.CutChapterClick(this.chapterNode);
				});
			});
		}
		else
		{
			btn.gameObject.SetActive(false);
			locked.gameObject.SetActive(true);
		}
	}

	private void SetObjState(UIButton btn, GameObject unLock, List<cylemex.CHAPTER> chapters)
	{
		// With no unlocked chapter, the button hides and the lock shows. Otherwise the lock hides
		// and the click opens the list's first chapter.
		if (chapters == null || chapters.Count <= 0)
		{
			btn.gameObject.SetActive(false);
			unLock.gameObject.SetActive(true);
		}
		else
		{
			unLock.gameObject.SetActive(false);
			EventDelegate.Add(btn.onClick, delegate
			{
				this.CutChapterClick(chapters[0]);
			});
		}
	}

	public void CutChapterClick(cylemex.CHAPTER target)
	{
		// Picking the current chapter's world just returns to the previous session. Another world
		// first shows a confirm popup with the Level_7 text.
		if (target.world == MainCtroller._instance.mapManager.currentChapter.chapter.world)
		{
			GameUIManager.mInstance.GoBackSession();
		}
		else
		{
			CommonParameter obj = new CommonParameter(null, null, null)
			{
				mContent = Singleton<StringManager>.Instance.GetString("Level_7")
			};
			obj.mConfirmEvent = delegate
			{
				this.CutChapter(target.ID);
			};
			GUIPopupManager.Instance.CreatePopup<UICommonPopup>(null, obj, false, false, 0);
		}
	}

	private void CutChapter(uint id)
	{
		// Takes the map with node 1 from the chapter's map list; with no such map nothing happens.
		cylemex.MAP_INFO mapInfo = Singleton<ExcelReadManager>.Instance.GetMapListByID(id, 1u).Find((cylemex.MAP_INFO map) => map.node == 1u);
		if (mapInfo != null)
		{
			// Suppose more than 60 has passed since m_TreasureHookTime, e.g. now 1000 and hook 900
			// gives 100. The pending hook award is then claimed first, and the hook starts when
			// CutChapaterReward fires; otherwise it starts at once.
			if ((ulong)GameUtils.GetNowServerTime() - MainCtroller._instance.m_TreasureHookTime > 60uL)
			{
				MainCtroller._instance.mapManager.MapHookAwardRequest(null);
				// MapManager fires this listener on the award's reply and then removes it.
				Singleton<EventManager>.Instance.AddEventListener(EventId.CutChapaterReward, delegate
				{
					this.MapHookStart(mapInfo.mapid);
				});
			}
			else
			{
				this.MapHookStart(mapInfo.mapid);
			}
		}
	}

	private void MapHookStart(uint mapid)
	{
		// MoveSign is the callback that receives the started map's ID.
		MainCtroller._instance.mapManager.MapHookStartRequest(mapid, true, false, new Action<uint>(this.MoveSign));
	}

	private void MoveSign(uint mapid)
	{
		cylemex.MAP_INFO mapInfoByID = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(mapid);
		cylemex.CHAPTER chapterByID = Singleton<ExcelReadManager>.Instance.GetChapterByID(mapInfoByID.chapterid);
		if (chapterByID == null)
		{
			return;
		}
		// World 1 and any unknown world both use the world-1 anchor's position.
		Vector3 UIPos = Vector3.zero;
		uint world = chapterByID.world;
		if (world != 1u)
		{
			if (world != 2u)
			{
				if (world != 3u)
				{
					if (world != 4u)
					{
						UIPos = this.world1Sign.transform.localPosition;
					}
					else
					{
						UIPos = this.world4Sign.transform.localPosition;
					}
				}
				else
				{
					UIPos = this.world3Sign.transform.localPosition;
				}
			}
			else
			{
				UIPos = this.world2Sign.transform.localPosition;
			}
		}
		else
		{
			UIPos = this.world1Sign.transform.localPosition;
		}
		// The sign's UITweener is disabled so it does not drive the transform during the DOTween
		// move.
		this.signObj.GetComponent<UITweener>().enabled = false;
		// After ShowSign the sign sits under an anchor, so its grandparent is the panel root, the
		// space the anchors' localPositions are in. The 0.5 s move then ends on the anchor.
		this.signObj.transform.parent = this.signObj.transform.parent.parent;
		this.signObj.transform.DOLocalMove(UIPos, 0.5f, false);
	}

	private void BackClick()
	{
		GameUIManager.mInstance.GoBackSession();
	}

	protected override void OnPreDestroyGUI()
	{
	}
}
