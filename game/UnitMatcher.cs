/*
 * Holds the criteria for picking units and tests units against them. Create() gives defaults that
 * allow almost everything. Create(u, conf) fills a new matcher from config relative to the owning
 * unit: the party is resolved against u's party, and the except and accept targets are resolved
 * from u's game object. Match checks each rule in turn and rejects on the first one that fails.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{

public struct UnitMatcher
{
    public EnumParty  party;
    public uint       tag;

    public bool       affect_boss;
    public bool       only_can_be_target;

    public Unit       except_unit;
    public Unit       accept_unit;

    public List<string> filter;
    public List<string> ignore;

    public string     collider_tag;

    public static UnitMatcher Create() { return new UnitMatcher { tag = 0u, party = EnumParty.None, affect_boss = true, only_can_be_target = true, except_unit = null, accept_unit = null, filter = null, ignore = null, collider_tag = string.Empty }; }
    public static UnitMatcher Create(Unit u, ConfMatcher conf)
    {
        var m = new UnitMatcher();
        m.Init(u, conf);
        return m;
    }

    public void Init(Unit u, ConfMatcher conf)
    {
        // A config tag of 0 keeps the current tag, and a tag of 0 means Match ignores tags.
        tag = conf.tag == 0u ? tag : conf.tag;
        party = Combat.ResolveParty(u.party, conf.party);
        // These flags come in as uints, and only a value of exactly 1 turns them on.
        affect_boss = conf.affect_boss == 1u;
        only_can_be_target = conf.only_can_be_target == 1u;;

        // A target of type NONE, or one that resolves to no game object, leaves the unit null,
        // which switches that check off in Match.
        GameObject go_exc = conf.except.type == TargetType.NONE ? null : TargetUtils.Resolve(conf.except, u.gameObject);
        Unit exc = go_exc == null ? null : go_exc.AsComponent<Unit>();
        except_unit = exc;//either resolve a unit or just ignore, as it's pretty hard to guarantee safety here

        GameObject go_acc = conf.accept.type == TargetType.NONE ? null : TargetUtils.Resolve(conf.accept, u.gameObject);
        Unit acc = go_acc == null ? null : go_acc.AsComponent<Unit>();
        accept_unit = acc;

        filter = conf.filter;
        ignore = conf.ignore;

        collider_tag = conf.collider_tag;
    }

    public bool Match(Unit u)
    {
        if (!u.is_interactive)
            return false;

        if (only_can_be_target && !u.can_be_target)
            return false;

        if (tag != 0u && u.ntag != tag)
            return false;

        if (party != EnumParty.None && !Combat.IsPartyGroupMember(party, u.party))
            return false;

        if (!affect_boss && u.is_boss)
            return false;

        if (except_unit != null && u == except_unit)
            return false;

        if (accept_unit != null && u != accept_unit)
            return false;

        // With filter, the proto strid must contain at least one pattern. With ignore, containing
        // any pattern rejects the unit. A null or empty list skips its check. For example, filter
        // ["orc"] accepts "orc_archer".
        if (filter != null && filter.Count > 0 && !ArrHasPattern(filter, u.proto.strid))
            return false;

        if (ignore != null && ignore.Count > 0 && ArrHasPattern(ignore, u.proto.strid))
            return false;

        if (collider_tag.Length > 0 && !u.IsTriggered(collider_tag))
            return false;

        return true;
    }

    private bool ArrHasPattern(List<string> arr, string str)
    {
        for (int i = 0; i < arr.Count; ++i)
        {
            // This is a substring test, so an empty pattern matches every strid because
            // IndexOf("") returns 0.
            int idx = str.IndexOf(arr[i]);
            if (idx != -1)
                return true;
        }

        return false;
    }
}

}
