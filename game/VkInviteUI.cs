/*
 * Asks the social network for one page of invitable friends and builds a row for each one by
 * cloning the hidden template. Each row's index points into the friends list, so an invite button
 * click finds its friend through its parent row.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
/// <summary>
/// Lists the VK friends who can be invited, a page at a time; each row's invite button sends a
/// VK app request to that friend.
/// </summary>
public class VkInviteUI : UIWindow<VkInviteUI>
{
    public static readonly string[] PREFABS = { "vk_invite_window" };
    public static readonly int PAGE_SIZE = 20;

    GameObject tpl;
    List<GameObject> rows = new List<GameObject>();
    List<SocNetFriend> friends = new List<SocNetFriend>();

    public static void Show()
    {
        UI.Open<VkInviteUI>();
    }

    void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);

        GetChild("txt_title").SetText(L.T("Invite friends"));
        MakeButton("close_btn", CloseSelf);
        tpl = GetChild("grid/friend");
        tpl.SetActive(false);

        G.self.socnet.VkGetInvitableFriends(OnFriends, PAGE_SIZE, 0);
    }

    void OnFriends(SocNetResult result, List<SocNetFriend> page, int total, int request_code)
    {
        // The callback can arrive after the window is destroyed; Unity's null check catches that
        // case.
        if (this == null || result != SocNetResult.SUCCESS)
            return;
        // Active while cloning so the clones start active; hidden again afterwards so only the
        // clones show.
        tpl.SetActive(true);
        for (int i = 0; i < page.Count; i++) {
            GameObject row = CloneTpl(tpl);
            // The index equals the friend's position in the list; for example, the third friend
            // added gets index 2.
            row.SetIndex(friends.Count);
            friends.Add(page[i]);
            row.GetChild("txt_name").SetText(page[i].name);
            GameObject btn = MakeButton(row.GetChild("invite_btn"), OnInvite);
            btn.GetChild("txt_invite").SetText(L.T("Invite"));
            rows.Add(row);
        }
        tpl.SetActive(false);
        GetChild("grid").GetComponent<UIGrid>().Reposition();
    }

    void OnInvite(GameObject btn)
    {
        // The button is hidden so one row cannot send a second invite.
        btn.SetActive(false);
        SocNetFriend f = friends[btn.GetParent().GetIndex()];
        G.self.socnet.VkInvite(OnInvited, f.id, L.T("Join The Good Fight!"));
    }

    void OnInvited(SocNetResult result, string user_id)
    {
        if (result == SocNetResult.ERROR)
            UI.ShowError(L.T("Error"), L.T("Failed to send the invitation"));
    }
}
}
