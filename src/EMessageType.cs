/// <summary>
/// Kind of a line in the message list; GameUITools.GetTypeTest names each one with the string
/// "ChatMessageType_" and its value: a player's chat, a world message, a refresh notice, a
/// "got it" notice and a new-hero refresh.
/// </summary>
public enum EMessageType
{
    CHAT_COMMON = 0,
    WORLD_COMMON = 1,
    REFRESH_HINT = 2,
    GET_HINT = 3,
    REFRESH_HERO = 4,
}
