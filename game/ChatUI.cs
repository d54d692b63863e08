/*
 * Chat window wired to G.self.chat: Start enters the room and hooks the room-enter and message
 * events, both handlers drop anything from another room, and OnRelease unhooks them and exits.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
/// <summary>
/// Chat window: the global room, or a private room with one player after InitPrivate. Messages
/// of the room are listed; the input is sent with the send button.
/// </summary>
public class ChatUI : UIWindow<ChatUI>
{
    public static readonly string[] PREFABS = { "chat_window" };

    /// <summary>
    /// Global unless InitPrivate replaces it, which has to happen before Start, since Start enters
    /// whatever room this holds then.
    /// </summary>
    NetChatRoomId room = new NetChatRoomId().InitGlobal();
    string title;
    UILabel messages;
    UIInput input;
    List<string> lines = new List<string>();
    /// <summary>
    /// The oldest line is dropped first: the 51st message removes the first one, so at most 50
    /// lines show.
    /// </summary>
    static readonly int MAX_LINES = 50;

    public void InitPrivate(uint pid, string name)
    {
        room = new NetChatRoomId().InitPrivate((uint)G.self.player.id, pid);
        title = name.UnescapeName();
    }

    void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);

        GetChild("txt_title").SetText(title ?? L.T("Chat"));
        messages = GetChild("txt_messages").GetComponent<UILabel>();
        messages.text = string.Empty;
        input = GetChild("input").GetComponent<UIInput>();

        MakeButton("close_btn", CloseSelf);
        GameObject send = MakeButton("send_btn", OnSend);
        send.GetChild("txt_send").SetText(L.T("Send"));

        // Hooked before Enter, so history raised during Enter itself still reaches OnRoomEnter.
        G.self.chat.OnRoomEnter += OnRoomEnter;
        G.self.chat.OnMessage += OnMessage;
        G.self.chat.Enter(room);
    }

    void OnRoomEnter(NetChatRoomId rid, List<NetChatMsg> history)
    {
        if (!rid.IsEqual(room))
            return;
        for (int i = 0; i < history.Count; i++)
            AddLine(history[i]);
    }

    void OnMessage(NetChatRoomId rid, NetChatMsg msg)
    {
        if (rid.IsEqual(room))
            AddLine(msg);
    }

    void AddLine(NetChatMsg msg)
    {
        lines.Add(msg.nick.UnescapeName() + ": " + msg.msg);
        if (lines.Count > MAX_LINES)
            lines.RemoveAt(0);
        // The whole label text is rebuilt from the kept lines on each message.
        messages.text = string.Join("\n", lines.ToArray());
    }

    void OnSend(GameObject go)
    {
        if (string.IsNullOrEmpty(input.value))
            return;
        G.self.chat.Say(room, input.value);
        // Cleared only after Say, and an empty input is never sent.
        input.value = string.Empty;
    }

    public override void OnRelease()
    {
        // Unhooked here so the chat service stops calling a released window.
        G.self.chat.OnRoomEnter -= OnRoomEnter;
        G.self.chat.OnMessage -= OnMessage;
        G.self.chat.Exit(room);
        base.OnRelease();
    }
}
}
