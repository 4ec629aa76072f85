using System;

/// <summary>
/// The combat scene's loading steps (1 the scene, 2 the player's team, 3 the enemies and effects)
/// reported to the loading screen, and the call back when the screen has shown them all.
/// </summary>
public class CombatDownLoadManager
{
    /// <summary>
    /// Raised with the step reached. Starts as an empty delegate, so a step reported while no
    /// loading screen listens is dropped.
    /// </summary>
    public Action<int> DownLoadProgress = delegate { };

    /// <summary>
    /// Set by ActorManager.DoLoadScene; the loading screen invokes it when its bar is full.
    /// </summary>
    public Action DownLoadOver;
}
