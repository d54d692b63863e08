/*
 * Spawns the configured projectile's cast effect and attaches it to a named bone of the agent,
 * placed at the bone's origin with the bone's orientation. No projectile is launched by this node.
 */
using UnityEngine;

namespace game {
    public class Node_Script_ProjectileWeaponCast : ScriptNode<Script_ProjectileWeaponCast> {
        public override BHS execute( UnityEngine.Object agent ) {
            CombatUnit self = agent.AsComponent<CombatUnit>();
            var proj = G.conf.Get<ProtoProjectile>( conf.projectile );

            Transform bone = self.transform.FindRecursive(conf.from_bone);
            // A missing bone is reported using the bone's name.
            Error.Verify(bone != null, conf.from_bone);

            VFX cast = VFX.Create(proj.prefab_cast);
            // Parenting first and then zeroing the local position and rotation places the effect
            // exactly on the bone.
            cast.Transform(delegate(Transform t) {
                t.parent = bone;
                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
            });
            
            return BHS.SUCCESS;
        }
    }
} // namespace game
