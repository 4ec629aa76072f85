using cylemex;
using UnityEngine;

/// <summary>
/// 章节完成: shown once after the last level of a chapter is won (GUIWorldSuccess). It names the
/// finished chapter and, when the next chapter lies in another world (isTurnWorld), that chapter;
/// its button, or a tap on the background, closes it and opens the world map, given the next
/// chapter's first map in that case so the new world's unlock plays there.
/// </summary>
public class ChapterUnlockPopup : GUIPopupBase
{
    private UILabel chapterName;                        //完成的章节
    private GameObject nextChapter;                     //新世界的章节
    private UILabel nextChapterName;
    private UIButton sureBtn;

    private ChapterFinishData finishData;
    private bool isClosing;

    public override void OnInit(object message = null)
    {
        finishData = message as ChapterFinishData;
        if (finishData == null)
        {
            finishData = new ChapterFinishData();
        }
        chapterName = GameUtils.FindDeepChild<UILabel>(gameObject, "ChapterName", true);
        nextChapter = GameUtils.FindDeepChild(gameObject, "NextChapter").gameObject;
        nextChapterName = GameUtils.FindDeepChild<UILabel>(gameObject, "NextChapterName", true);
        sureBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "SureBtn", true);
        EventDelegate.Add(sureBtn.onClick, SureClick);

        chapterName.text = ChapterName(MainCtroller._instance.m_ChallengeLevel.chapterid);
        nextChapter.SetActive(finishData.isTurnWorld);
        if (finishData.isTurnWorld)
        {
            MAP_INFO nextMap = Singleton<ExcelReadManager>.Instance.GetMapInfoByID(finishData.turnMapId);
            nextChapterName.text = nextMap != null ? ChapterName(nextMap.chapterid) : string.Empty;
        }
    }

    public override void OnClicked(GameObject go)
    {
        SureClick();
    }

    private void SureClick()
    {
        if (isClosing)
        {
            return;
        }
        isClosing = true;
        DoClose();
        if (finishData.isTurnWorld)
        {
            GameUIManager.mInstance.ChangeSession<UIWorldMapPanel>(null, true, finishData.turnMapId);
        }
        else
        {
            GameUIManager.mInstance.ChangeSession<UIWorldMapPanel>(null, true);
        }
    }

    private string ChapterName(uint chapterId)
    {
        CHAPTER chapter = Singleton<ExcelReadManager>.Instance.GetChapterByID(chapterId);
        if (chapter == null)
        {
            return string.Empty;
        }
        return Singleton<ExcelReadManager>.Instance.GetTextStringByKey(chapter.name);
    }
}
