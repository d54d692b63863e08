using System.Collections.Generic;
using UnityEngine;

namespace game
{
	/// <summary>
	/// Settings of one fired projectile. Each shot needs its own: the ignore list fills on hits.
	/// </summary>
	public class ProjectileConf
	{
		public uint ability_id;
		public string anim_trigger;
		public bool auto_lookat;
		public EnumProjectileCollideMode collide_mode;
		public ConfRange damage;
		public bool damage_units;
		public bool force_crit_hit;
		public List<ScriptBase> hit_script;
		public List<GameObject> ignore_obj_collide;
		public WeakRef<GameObject> inflictor;
		public bool knock_down;
		public int pierce;
		public string prefab_hit;
		public ConfAttackSoundFX sfx;
		public float speed;
		public Vector3 start_pos;
		public Quaternion start_rot;
		public ProjectileTarget target;
	}
}
