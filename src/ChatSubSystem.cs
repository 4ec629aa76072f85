/// <summary>
/// The player's chat part of LocalPlayer. The chat requests go through ChatManager and the
/// messages are kept by MainCtroller (AddChatMessage / GetChatMessage), so this holds nothing
/// of its own.
/// </summary>
public class ChatSubSystem
{
}
