global using ChatEntryType = game.ChatMsgType;

namespace game {
	/// <summary>
	/// NetChatEvent.code: Connected and Disconnected come from the client's socket, the rest from the server.
	/// </summary>
	public enum ChatEvent
	{
		Connected,
		Disconnected,
		LoggedIn,
		NewPrivateNotification,
	}

	/// <summary>
	/// NetChatRoomId.type, stored as a byte. Entry is MainUI's name of the room the HUD enters at
	/// login, the global one.
	/// </summary>
	public enum ChatRoomType
	{
		Global,
		Private,
		Guild,
		Entry = Global,
	}

	/// <summary>
	/// NetChatMsg.type, stored as a byte; MainUI names it ChatEntryType.
	/// </summary>
	public enum ChatMsgType
	{
		Entry,
	}
}
