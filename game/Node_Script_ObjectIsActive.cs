/*
 * Behaviour-tree condition that succeeds only when the configured object reference resolves to an
 * object that is active in the hierarchy.
 */
namespace game 
{
using UnityEngine;
using System;

public class Node_Script_ObjectIsActive : ScriptNode<Script_ObjectIsActive>
{
    public override BHS execute(UnityEngine.Object agent)
    {
        GameObject o = ObjectSearchRef.Resolve(conf.obj);

        return ((o != null) && o.activeInHierarchy) ? BHS.SUCCESS : BHS.FAILURE;
    }
}
}
