/*
 * Binds the music and sound toggles to the stored game settings and applies each change at once,
 * then saves cached data on close when a pending update is flagged.
 */
using UnityEngine;

/// <summary>
/// 设置面板
/// </summary>
public class UISettingPopup : GUIPopupBase
{
    private UIToggle musicToggle;
    private UIToggle audioToggle;
    private UIButton backBtn;

    public override void OnInit(object message = null)
    {
        InitObject();
        // InitToggle runs before EventBind, so loading the saved values does not reach MusicClick
        // or AudioClick.
        InitToggle();
        EventBind();
    }

    private void InitObject()
    {
        musicToggle = GameUtils.FindDeepChild<UIToggle>(gameObject, "MusicToggle");
        audioToggle = GameUtils.FindDeepChild<UIToggle>(gameObject, "AudioToggle");
        backBtn = GameUtils.FindDeepChild<UIButton>(gameObject, "BackBtn");
    }

    private void EventBind()
    {
        EventDelegate.Add(musicToggle.onChange, MusicClick);
        EventDelegate.Add(audioToggle.onChange, AudioClick);
        EventDelegate.Add(backBtn.onClick, BackClick);
    }

    private void InitToggle() {
        musicToggle.value = GameSetting.Data.EnableMusic;
        audioToggle.value = GameSetting.Data.EnableAudio;
    }

    private void MusicClick()
    {
        GameSetting.SetMusic(musicToggle.value);
        // Turning music on starts the main background track with the looping flag set, and turning
        // it off stops background music.
        if (musicToggle.value)
        {
            Globals.Instance.AudioMgr.PlayBackgroundMusic("MainBG", true);
        }
        else
        {
            Globals.Instance.AudioMgr.StopBackgroundMusic();
        }
    }

    private void AudioClick()
    {
        GameSetting.SetAudio(audioToggle.value);
        // A click sound plays only when sound is switched on; switching it off is silent.
        if (audioToggle.value)
        {
            Globals.Instance.AudioMgr.PlaySound("Click");
        }
    }

    private void BackClick()
    {
        DoClose();

    }

    public override void PreClose()
    {
        // Saving happens only when GameCache.UpdateNow is set, and the flag is cleared first so a
        // later close does not save again unless it is set anew.
        if (GameCache.UpdateNow)
        {            
            GameCache.UpdateNow = false;
            GameCache.SaveCacheData();
        }
        else
        {
            return;
        }
    }
}
