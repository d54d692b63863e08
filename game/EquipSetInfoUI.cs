using UnityEngine;

namespace game
{
/// <summary>
/// Details of an equipment set: its name, how many of its items the player wears and its
/// bonuses, the ones not yet reached dimmed.
/// </summary>
public class EquipSetInfoUI : UIWindow<EquipSetInfoUI>
{
    public static readonly string[] PREFABS = { "equip_set_info" };
    public static readonly int MAX_BONUSES = 4;

    public uint set_id;
    public Character player;

    public static void Show(uint set_id, Character player)
    {
        UI.Open<EquipSetInfoUI>(wnd => {
            wnd.set_id = set_id;
            wnd.player = player;
        });
    }

    /// <summary>
    /// Sets the icon of bonus i in holder's "bonus{i+1}", dimmed while the bonus is not reached.
    /// </summary>
    public static void FillBonusIcon(UIWindowBase wnd, GameObject holder, Equipment.SetInfo info, int i)
    {
        GameObject icon = holder.GetChild("bonus" + (i + 1));
        icon.SetActive(true);
        wnd.SetAtlasIcon(icon, info.bonuses[i].conf.icon);
        UI.SetAlpha(icon, info.bonuses[i].available ? 1.0f : 0.5f);
    }

    void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);
        MakeButton("close_btn", CloseSelf);

        var info = player.equipment.CalcSetInfo(set_id);
        GetChild("txt_title").SetText(info.proto.name);
        GetChild("txt_items").SetText(L.T("Set items: {0}/{1}", info.items_equipped, info.items_total));
        GameObject bonuses = GetChild("bonuses");
        for (int i = 0; i < MAX_BONUSES; i++) {
            bool has = i < info.bonuses.Count;
            bonuses.GetChild("bonus" + (i + 1)).SetActive(has);
            if (has)
                FillBonusIcon(this, bonuses, info, i);
        }
    }
}
}
