using System;
using System.Collections.Generic;
using UnityEngine;

namespace game {

    /// <summary>
    /// Fills conf.var with up to conf.max enemy instance ids near the target or pos, then pads to
    /// conf.max.
    /// </summary>
    public class Node_Script_GetTargetsForMagicMissile : ScriptNode<Script_GetTargetsForMagicMissile> {
        public override BHS execute( UnityEngine.Object agent ) {
            Unit self = agent.AsComponent<Unit>();
            Memory mem = self.memory;
            Unit pt = null;
            Vector3 pos = Vector3.zero;

            if ( conf.target.type != EnumTargetType.NONE ) {
                pt = TargetUtils.Resolve( conf.target, self.gameObject ).AsComponent< Unit >() ;
                if ( pt != null ) {
                    pos = pt.transform.position;
                }
            }
            // A target at the exact world origin counts as absent and falls back to conf.pos.
            if ( pos == Vector3.zero && conf.pos.type != EnumPos.SELF ) {
                pos = PosUtils.Apply(conf.pos, self.transform);
            }


            // The list in memory is reused and cleared, so other readers of the variable see it
            // change in place.
            List<DynVal> arr = (List<DynVal>)mem.GetOr( conf.var, DynVal.zero );
            if ( arr == null ) {
                arr = new List<DynVal>();
                mem.Set( conf.var, arr );
            } else {
                arr.Clear();
            }

            int idx = 0;

            // the target (if specified and exists) comes first.
            if ( pt != null ) {
                // idx is not increased here; the scan below counts the explicit target without
                // adding it again, and conf.max caps the list size.
                TryAdd(arr, pt, idx);
            }

            for ( int i = 0; i < G.self.units.Count; i ++ ) {
                Unit u = G.self.units[ i ];

                if ( u == self || !u.can_be_target || !Combat.IsEnemy( self.combat.party, u.combat.party ) )
                    continue;

                if ( !Combat.IsAttackDistanceOk( pos, conf.radius, 0, u.combat ) ) {
                    continue;
                }

                if ( IsExcluded( mem, u ) ) {
                    continue;
                }

                idx ++;

                if ( u != pt && !TryAdd( arr, u, arr.Count ) ) {
                    break;
                }
            }

            // Only enemies found by the scan count; an explicit target alone still fails.
            if ( idx == 0 ) {
                return BHS.FAILURE;
            }

            // Pads with random repeats of found ids, or with -1 as an empty slot when fill_array
            // is not 1.
            while ( arr.Count < conf.max ) {
                if (conf.fill_array == 1)
                    arr.Add( arr[((int)Mathf.Floor(UnityEngine.Random.Range(0.0f, 1.0f) * arr.Count))] ); // I don't think that it's a good idea, but...
                else
                    arr.Add( -1 );
            }

            return BHS.SUCCESS;
        }

        // Добавить в массив. Если массив заполнен, вернуть false, иначе true.
        private bool TryAdd( List<DynVal> arr, Unit u, int idx ) {
            // Stops adding once idx reaches conf.max.
            if ( idx >= conf.max ) {
                return false;
            }

            arr.Add( u.GetInstanceID() );
            return true;
        }

        // Проверить есть ли в памяти нод переменные,
        // на которые нельзя установить таргет.
        private bool IsExcluded( Memory mem, Unit u ) {
            // A unit is skipped when any excluded memory variable already holds its id.
            for ( int i = 0; i < conf.exclude.Count; i++ ) {
                ConfVarName var = conf.exclude[ i ];
                DynVal val;
                if ( mem.TryGet( var, out val ) ) {
                    if ( val.LossyEquals( u.GetInstanceID() ) ) {
                        return true;
                    }
                }
            }

            return false;
        }
    }

} // namespace game
