/// <summary>
/// Custom analytics events (UMengAnalysisManager.EventAnalysis sends the member's name).
/// </summary>
public enum UmengEvent
{
    /// <summary>
    /// An account was registered (GUIRegisterPopUp).
    /// </summary>
    RegisterAccount,
    /// <summary>
    /// A role was created on a game server (GUICreateUserPopUp).
    /// </summary>
    CreateRole,
}
