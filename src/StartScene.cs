using System.Collections;

/// <summary>
/// The first fight (BaseScene.SceneType.StartScene, CSGuideMgr.InitFirstGuideInfo): what an account
/// with no role yet plays at its first logon, the novice guide's first steps over it. The guide
/// leads it (UINoviceGuidePanel): it is not judged and no result goes to the server; it ends when
/// the guide goes to the main scene (EventId.GoToMainScene).
/// </summary>
public class StartScene : BaseScene
{
    public StartScene(ActorManager actorManager) : base(actorManager)
    {
    }

    public override void Init()
    {
        status = (int)ESceneStatus.ESS_Init;
        combatTimer = maxCombatTimer;
        Singleton<EventManager>.Instance.AddEventListener(EventId.GoToMainScene, actorMgr.ClearData);
    }

    public override IEnumerator LoadRespawnInfo()
    {
        Singleton<CombatDownLoadManager>.Instance.DownLoadProgress(3);
        yield return null;
    }

    public override void ChangeStateToGame()
    {
        status = (int)ESceneStatus.ESS_Gaming;
    }

    public override void Destroy()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.GoToMainScene, actorMgr.ClearData);
    }
}
