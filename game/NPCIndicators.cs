/*
 * Floating icons over the town NPCs that show a countdown for running work or a ready state, and
 * open the matching window when clicked. Start pairs each NPC unit with its icon and timer
 * children through an NPCIconTimer and hides them all. On each LateUpdate, every indicator moves
 * itself over its NPC and picks widgets from its time function: 0 shows the ready flare, a
 * negative value shows a plain icon, and a positive value shows a countdown.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
public class NPCIndicators : UIWindow<NPCIndicators>
{
  public static readonly string[] PREFABS = {
    "characters_icons"
  };

  private GameObject npcs;
  private List<NPCIconTimer> indicators = new List<NPCIconTimer>();
  
  private static VarName var_TUTORIAL_MAGE_GAVE_MANA = new VarName("TUTORIAL_MAGE_GAVE_MANA");
  private static VarName var_TUTORIAL_MAGE_NEW_STARTED = new VarName("TUTORIAL_MAGE_NEW_STARTED");
  
  void Start()
  {
    // Outside town there are no NPCs to mark, so the window closes itself.
    if (!G.self.IsInTown())
    {
      UI.Close(this);
      return;
    }
    AddIndicator("smith", GetNPC("blacksmith"), BlacksmithTimeLeft, BlacksmithShow);
    AddIndicator("healer", GetNPC("herbalist"), HealerTimeLeft, HealerShow);
    AddIndicator("guard", GetNPC("city_guard"), GuardTimeLeft, GuardShow);
    AddIndicator("mage", GetNPC("white_mage"), MageTimeLeft, MageShow);
    AddIndicator("jewel", GetNPC("jeweller"), JewellerTimeLeft, JewellerShow);
    AddIndicator("trader", GetNPC("seller"), TraderTimeLeft, TraderShow);
    // Every icon and timer starts hidden; the first LateUpdate turns on the ones that apply.
    DisableIndicators(new List<string>(new[] { "smith", "healer", "guard", "mage", "jewel", "trader" }));
    
    // The flare child serves only as the template that each indicator clones.
    GetChild("flare").SetActive(false);
    GetComponent<UIPanel>().depth = -1;
  }
  
  /// <summary>
  /// Linear search by anchor; it returns null for an NPC that has no indicator.
  /// </summary>
  public GameObject GetIconForNPC(GameObject npc)
  {
    for (int i = 0; i < indicators.Count; ++i)
    {
      if (indicators[i].anchor == npc)
        return indicators[i].icon;
    }
    return null;
  }

  private GameObject GetNPC(string strid)
  {
    // Returns the first town unit whose prototype id matches, or null when that NPC is absent, in
    // which case its indicator stays hidden.
    uint npcid = G.conf.ValidID("@unit/town/" + strid);
    for (int i = 0; i < G.self.units.Count; ++i)
    {
      if (G.self.units[i].proto.id == npcid)
        return G.self.units[i].gameObject;
    }
    return null;
  }

  private void DisableIndicators(List<string> names)
  {
    for (int i = 0; i < names.Count; ++i)
    {
      GetChild(names[i] + "_icon").SetActive(false);
      GetChild(names[i] + "_timer").SetActive(false);
    }
  }

  private void AddIndicator(string name, GameObject anchor, NPCIconTimer.TimerFunction func, UIEventListener.VoidDelegate on_click)
  {
    indicators.Add(new NPCIconTimer(this, name, anchor, func, on_click));
  }
  
  void LateUpdate()
  {
    for (int i = 0; i < indicators.Count; ++i)
      indicators[i].LateUpdate();
  }

  private int CraftTimeLeft(CraftProduction craft_prod)
  {
    // A value of -1 marks an idle production with no queued jobs.
    if (craft_prod.jobs.Count == 0)
      return -1;
    return (int)craft_prod.GetTimeToSoonestJobDone();
  }

  //
  // Blacksmith
  //
  private int BlacksmithTimeLeft() { return CraftTimeLeft(G.self.player.craft_prod); }

  /// <summary>
  /// This field is static, so the initializer is built once and reused by every later click, across
  /// window instances.
  /// </summary>
  private static UI.UIWindowInitializer<CraftUI> asl;
  private void BlacksmithShow(GameObject unused)
  {
    if (asl == null)
    {
      asl = delegate(CraftUI wnd)
      {
        wnd.type = EnumItemList.SMITH;
      };
    }
    UI.Open(asl);
  }

  //
  // Wizard
  //
  private int MageTimeLeft()
  {
    // A pending upgrade takes priority over queued jobs.
    if (G.self.player.ability_upgrade_prod.upgrade.Count > 0)
      return G.self.player.ability_upgrade_prod.upgrade[0].seconds_left;

    if (G.self.player.ability_upgrade_prod.jobs.Count > 0)
      return (int)G.self.player.ability_upgrade_prod.GetTimeToSoonestJobDone();

    return -1;
  }
  private void MageShow(GameObject unused)
  {
    // The window opens when the mana-given flag is 1 or the new-tutorial flag is 0, and unset
    // flags read as 0. Clicks therefore do nothing while that tutorial has started but mana has
    // not yet been given.
    if (G.self.pmemory.GetOr(var_TUTORIAL_MAGE_GAVE_MANA, 0) == 1 || G.self.pmemory.GetOr(var_TUTORIAL_MAGE_NEW_STARTED, 0) == 0)
      UI.Open<AbilityUpgradeUI>();
  }

  //
  // Jeweller
  // 
  private int JewellerTimeLeft()
  {
    if (G.self.player.mana_drain_prod.upgrade.Count > 0)
      return G.self.player.mana_drain_prod.upgrade[0].seconds_left;
    
    return CraftTimeLeft(G.self.player.mana_drain_prod);
  }
  private void JewellerShow(GameObject unused) { UI.Open<ManaDrainUI>(); }

  // Healer
  // 
  private int HealerTimeLeft()
  {
    if (G.self.player.potion_prod.upgrade.Count > 0)
      return G.self.player.potion_prod.upgrade[0].seconds_left;

    if (G.self.player.potion_prod.jobs.Count > 0)
      return (int)G.self.player.potion_prod.GetTimeToSoonestJobDone();

    return -1;
  }
  private void HealerShow(GameObject unused) { UI.Open<PotionsUI>(); }

  //
  // Guard
  //
  private int GuardTimeLeft() { return -1; }
  private void GuardShow(GameObject unused) { UI.Open<MapUI>(); }

  //
  // Trader
  //
  private int TraderTimeLeft() { return -1; }
  private void TraderShow(GameObject unused) { UI.Open<ShopUI>(); }

  //
  // One single animated NPC balloon
  //
  private class NPCIconTimer
  {
    public delegate int TimerFunction();

    public GameObject icon { get; private set; }
    public GameObject anchor { get; private set; }
    private TimerFunction timer_func;
    private GameObject timer;

    private GameObject fx;
    private GameObject flare;
    private GameObject flare_tutorial;
    private GameObject shine;
    private GameObject shine_tutorial;
    private Camera cam;

    private int time_left_prev;

    public NPCIconTimer(NPCIndicators root, string name,
                        GameObject anchor,
                        TimerFunction timer_func,
                        UIEventListener.VoidDelegate on_click)
    {
      this.anchor = anchor;
      this.timer_func = timer_func;
      icon = root.GetChild(name + "_icon");
      timer = root.GetChild(name + "_timer");
      // Each indicator gets its own copy of the flare template.
      flare = CloneTpl(root.GetChild("flare"));
      // The shine, effect and tutorial children are optional on the NPC. They stay null when
      // missing or when there is no anchor.
      if (anchor != null)
      {
        shine = anchor.FindChild("shine");
        fx = anchor.FindChild("icon_fx");
        shine_tutorial = anchor.FindChild("shine_tutorial");
        flare_tutorial = anchor.FindChild("flare_tutorial");
      }
      cam = G.self.wcamera.camera;

      // Icon and timer share the click handler, so either one opens the window.
      root.MakeButton(icon, on_click);
      root.MakeButton(timer, on_click);
    }

    public void LateUpdate()
    {
      icon.SetActive(anchor != null && anchor.activeSelf);
      if (anchor == null || !anchor.activeSelf)
      {
        timer.SetActive(false);
        if (fx != null)
          fx.SetActive(false);
        flare.SetActive(false);
        if (shine != null)
          shine.SetActive(false);
        return;
      }

      // The NPC position is projected through the world camera to screen space and back into UI
      // space. The flare sits on that point, and the icon and timer sit 0.5 units higher.
      Vector2 p = cam.WorldToScreenPoint(anchor.transform.position);
      Vector3 pos = UI.camera.ScreenToWorldPoint(p);
      flare.transform.position = pos;
      pos.y += 0.5f;
      icon.transform.position = pos;
      timer.transform.position = pos;
      var tleft = timer_func();
      // The icon position is mapped back into world space so the 3D effect lines up with the icon.
      var fx_scr_pos = UI.camera.WorldToScreenPoint(pos);
      Vector3 fx_pos = cam.ScreenToWorldPoint(fx_scr_pos);
      
      if (fx != null)
      {
        fx.transform.position = fx_pos;
        fx.SetActive(tleft == 0);        
      }

      flare.SetActive(tleft == 0);
      if(shine != null){
        shine.SetActive(tleft == 0);
      }
      // With 0, both the icon and the flare show; with -1, only the icon; with a positive value,
      // only the countdown.
      icon.SetActive(tleft <= 0);
      timer.SetActive(tleft > 0);

      // The label is rewritten only when the seconds value changes.
      if (timer.activeSelf && tleft != time_left_prev)
        timer.GetChild("txt_timer").GetComponent<UILabel>().text = fmt.FmtTimer((uint)tleft);
      // Stored every frame, even while the timer is hidden.
      time_left_prev = tleft;
      
      // An active tutorial shine or flare overrides the regular one, so these checks run after the
      // visibility choices above.
      if(shine != null && shine_tutorial != null && shine_tutorial.activeSelf)
      {
        shine.SetActive(false);
      }
      if(flare != null && flare_tutorial != null && flare_tutorial.activeSelf)
      {
        flare.SetActive(false);
      }     
    }
  }
}
}
