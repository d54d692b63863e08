/*
 * Shows a confirmation window for swapping an equipped ability. Show opens it through UI.Open and
 * stores both items, the equip callback and the no-free-slot flag on the window. Start marks it as
 * a floating, exclusive window, writes the localized texts, fills both item panels and wires the
 * buttons; only Replace calls do_equip before closing.
 */
using System;
using UnityEngine;

namespace game
{
/// <summary>
/// Asked when a gem conflicts with an equipped one: replace runs the equip into the conflicting
/// slot, cancel leaves the abilities as they are.
/// </summary>
public class ReplaceAbilityUI : UIWindow<ReplaceAbilityUI>
{
    public static readonly string[] PREFABS = { "replace_ability_window" };

    public InventoryItem new_item;
    public InventoryItem old_item;
    public Func<bool> do_equip;
    public bool no_free_slot;

    public static void Show(InventoryItem new_item, InventoryItem old_item, Func<bool> do_equip, bool no_free_slot)
    {
        UI.Open<ReplaceAbilityUI>(wnd => {
            wnd.new_item = new_item;
            wnd.old_item = old_item;
            wnd.do_equip = do_equip;
            wnd.no_free_slot = no_free_slot;
        });
    }

    void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);

        GetChild("txt_title").SetText(L.T("Replace ability"));
        // no_free_slot picks the message: with no free slot the old item is named first, otherwise
        // the new item is named first as the conflicting one.
        GetChild("txt_description").SetText(no_free_slot ?
            L.T("There is no free ability slot. Replace {0} with {1}?", old_item.GetName(), new_item.GetName()) :
            L.T("{0} can't be used together with {1}. Replace it?", new_item.GetName(), old_item.GetName()));
        FillItemInfo(GetChild("old_item"), old_item);
        FillItemInfo(GetChild("new_item"), new_item);

        // Close and cancel only close the window, so do_equip is never called from them.
        MakeButton("close_btn", CloseSelf);
        GameObject ok = MakeButton("replace_btn", OnReplace);
        ok.GetChild("txt_replace").SetText(L.T("Replace"));
        GameObject cancel = MakeButton("cancel_btn", CloseSelf);
        cancel.GetChild("txt_cancel").SetText(L.T("Cancel"));
    }

    void OnReplace(GameObject go)
    {
        // The result of do_equip is ignored, and the window closes either way.
        do_equip();
        CloseSelf();
    }
}
}
