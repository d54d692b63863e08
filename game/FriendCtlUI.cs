/*
 * Confirmation dialog for one of three actions on another player: sending a friend invite,
 * removing a friend, or hiring them as a hero. SendInvite, Unfriend and Hire open the window and
 * set type (1, 2 or 3), finfo and an optional callback. Start reads those fields to fill the
 * labels and to bind the send button to OnInvite, OnUnfriend or OnHire. Each handler invokes the
 * callback after acting, and hiring passes through an optional replace prompt and a currency spend
 * in DoHire.
 */
using System;
using UnityEngine;

namespace game
{
public class FriendCtlUI : UIWindow<FriendCtlUI>
{
  public static readonly string[] PREFABS = new string[] { "add_friend_panel" };
  public delegate void OnActionCb();

  private OnActionCb OnAction;
  /// <summary>
  /// This stays 0 until an opener sets it. With any value other than 1, 2 or 3, Start binds no
  /// handler to the send button and leaves its texts as the prefab has them.
  /// </summary>
  private int type = 0;
  private FriendInfo finfo;

  protected virtual void Start()
  {
    UI.MarkAsFloater(this);
    UI.MarkExclusive(this);
    MakeButton("add_friend_container/close_btn", CloseSelf);

    var txt_title = GetChild("add_friend_container/txt_title");
    var txt_description = GetChild("add_friend_container/txt_description");

    var txt_ready = GetChild("add_friend_container/txt_ready");
    var txt_time = GetChild("add_friend_container/txt_time");
    var time_icon = GetChild("add_friend_container/time_icon");
    // The timer widgets stay hidden in every mode, and the money widgets are shown again only for
    // hiring.
    txt_ready.SetActive (false);
    txt_time.SetActive (false);
    time_icon.SetActive (false);

    var money_icon = GetChild("add_friend_container/money_icon");
    var txt_money = GetChild("add_friend_container/txt_money");
    money_icon.SetActive (false);
    txt_money.SetActive (false);

    var txt_value = GetChild("add_friend_container/txt_value");
    var txt_attack = GetChild("add_friend_container/txt_attack");
    var txt_defence = GetChild("add_friend_container/txt_defence");
    var txt_level = GetChild("add_friend_container/txt_level");
    var txt_name = GetChild("add_friend_container/txt_name");
    
    txt_value.GetComponent<UILabel>().text=finfo.rating.ToString();
    txt_attack.GetComponent<UILabel>().text=finfo.attack.ToString();
    txt_defence.GetComponent<UILabel>().text=finfo.armor.ToString();
    txt_level.GetComponent<UILabel>().text=String.Format(L.T("Lvl {0}"), finfo.level);

    string name = finfo.name.UnescapeName();
    // A non-empty social name is appended in parentheses: "Hero" with "abc" gives "Hero(abc)".
    if(finfo.soc_name != null && finfo.soc_name.Length > 0){
      name = name + "(" + finfo.soc_name + ")";
    }
    
    txt_name.GetComponent<UILabel>().text = name;

    var btn_send = GetChild("add_friend_container/btn_send");
    if (type == 1) {
      txt_title.GetComponent<UILabel>().text = L.T("Add a friend");
      txt_description.GetComponent<UILabel>().text = L.T("Do you want to hire a hero again? Add him to friends!");
      btn_send.GetChild("txt_send").GetComponent<UILabel>().text = L.T("Invite");
      MakeButton(btn_send, OnInvite);
    }else if (type == 2) {
      txt_title.GetComponent<UILabel>().text = L.T("Remove from friends");
      txt_description.GetComponent<UILabel>().text = L.T("Do you want to remove a hero from your frieds list?");
      btn_send.GetChild("txt_send").GetComponent<UILabel>().text = L.T("Kick Out");
      MakeButton(btn_send, OnUnfriend);
    } else if (type == 3) {
      txt_title.GetComponent<UILabel>().text = L.T("Hire a hero");
      txt_description.GetComponent<UILabel>().text = L.T("Once hired a hero can be summoned during the battle!");
      btn_send.GetChild("txt_send").GetComponent<UILabel>().text = L.T("Hire");
      money_icon.SetActive (true);
      txt_money.SetActive (true);
      txt_money.GetComponent<UILabel>().text = finfo.hire_cost.ToString();
      MakeButton(btn_send, OnHire);
    }
    
    var photo = GetChild("add_friend_container/photo");
    var tex = GetChild("add_friend_container/tex");
    var uit=tex.GetComponent<UITexture>();
    
    // The avatar is requested only when the texture widget exists, has no texture yet and the
    // player has a social id. The callback rechecks photo and uit because Unity reports destroyed
    // objects as null.
    if(uit != null && uit.mainTexture == null && finfo.soc_id != null && finfo.soc_id.Length > 0){
      AvatarCache.Request(finfo.soc_id, delegate(Texture2D texture) {
	  if(photo == null || uit == null){
            return;
          }
          uit.mainTexture=texture;
          photo.GetComponent<UISprite>().enabled = false;
      });
    }
  }

  private void OnInvite(GameObject a)
  {
    WallHelper.SendInvite(G.self.player.GetSummary(), finfo.player_id);
    
    CloseSelf(null);
    if(OnAction != null){
      OnAction();
    }
  }

  private void OnUnfriend(GameObject a)
  {
    FriendsList.Remove(finfo.player_id);
    CloseSelf(null);
    if(OnAction != null){
      OnAction();
    }
  }

  private void OnHire(GameObject a)
  {
    // When a friend is already hired, the player must confirm the replacement first. OK calls
    // DoHire, and Cancel passes null, so cancelling does nothing.
    if (FriendCharacter.Exists())
    {
      var existing_friend = FriendCharacter.Get();
      UI.ShowChoice(String.Format(L.T("A friend is already hired:\n{0} (lvl. {1}).\nHire another one instead?"), existing_friend.name, existing_friend.xp.level), L.T("OK"), DoHire, L.T("Cancel"), null, true, true);
    }else
    {
      DoHire(null);
    }
  }

  /// <summary>
  /// Classifies the player for the stats event name. The friends list is checked before the open
  /// FriendsUI list, so a player in both counts as "friend".
  /// </summary>
  private static string GetFriendKind(uint player_id)
  {
    if (FriendsList.IsFriend(player_id))
      return "friend";

    FriendsUI fui = UI.Find<FriendsUI>();
    if (fui != null && fui.IsInList(player_id))
      return "facebook_friend";

    return "stranger";
  }

  /// <summary>
  /// The default argument lets DoHire serve both as the choice callback and as a direct call.
  /// </summary>
  private void DoHire(GameObject a = null)
  {
    var friend_kind = GetFriendKind(finfo.player_id);

    // The event name ends with the kind, for example "party/hire/stranger".
    NStats.EventBegin("party/hire/" + friend_kind);
    // The result of Spend decides the outcome. On success the hero is hired, shown in MainUI if
    // that is open, the stats event begun above is committed, an activity reward is rolled and the
    // window closes. On failure none of this happens and the window stays open.
    if (Economics.Spend(EnumEventContext.FRIEND_HIRE, EnumStock.EARTH, finfo.hire_cost))
    {
      FriendCharacter.Hire(finfo);
      MainUI main = UI.Find<MainUI>();
      if (main != null)
        main.ShowFriend();
      NStats.EventCommit();
      PromoEvents.RollActivityReward(EnumTownActivity.HIRE_HERO);
      CloseSelf(null);
    }
    
    // OnAction runs whether or not the spend succeeded.
    if(OnAction != null){
      OnAction();
    }
  }
  
  public static void SendInvite(FriendInfo finfo, OnActionCb on_action = null)
  {
    // Start reads these three fields, so the initializer is where the mode, the player and the
    // callback must be set.
    UI.Open<FriendCtlUI>(delegate(FriendCtlUI wnd) 
      {
	wnd.type = 1;
	wnd.finfo = finfo;
	wnd.OnAction = on_action;
      });
  }
  
  
  public static void Unfriend(FriendInfo finfo, OnActionCb on_action = null)
  {
    UI.Open<FriendCtlUI>(delegate(FriendCtlUI wnd) 
			 {
			    wnd.type = 2;
			    wnd.finfo = finfo;
			    wnd.OnAction = on_action;
			  });
  }

  public static void Hire(FriendInfo finfo, OnActionCb on_action = null)
  {
    UI.Open<FriendCtlUI>(delegate(FriendCtlUI wnd) 
			 {
			    wnd.type = 3;
			    wnd.finfo = finfo;
			    wnd.OnAction = on_action;
			  });
  }
}
}
