using UnityEngine;

namespace game
{
	/// <summary>
	/// One place on the doll (from ConfEquipmentSlot): the item in it and the object shown at its
	/// bone. A fake slot shows an item that sits in another slot and takes this one too.
	/// </summary>
	public class EquipmentSlot
	{
		public ConfEquipmentSlot conf;
		public InventoryItem item;
		public bool is_fake;
		// the object shown at the bone; a script may set another one (SetupSlot) until Reset
		public GameObject obj;
		public Transform obj_look_at;
		public Equipment owner;
		string obj_prefab;
		float hidden_until = -1f;

		public EquipmentSlot(ConfEquipmentSlot conf_, Equipment owner_)
		{
			conf = conf_;
			owner = owner_;
		}

		public bool Empty()
		{
			return item.IsEmpty();
		}

		public bool IsFake()
		{
			return is_fake;
		}

		public int GetIndex()
		{
			return owner != null ? owner.slots.IndexOf(this) : -1;
		}

		public void Clear()
		{
			item = new InventoryItem();
			is_fake = false;
		}

		/// <summary>
		/// Shows prefab at the slot's bone instead of what the item would show.
		/// </summary>
		public void SetObject(string prefab)
		{
			if (obj != null && obj_prefab == prefab)
				return;
			RemoveObject();
			if (string.IsNullOrEmpty(prefab) || owner == null)
				return;
			obj = Entity.ReuseGameObject(prefab);
			if (obj == null)
				return;
			obj_prefab = prefab;
			Transform bone = conf.bone.Length > 0 ? owner.transform.FindRecursive(conf.bone) : null;
			obj.transform.parent = bone != null ? bone : owner.transform;
			obj.transform.localPosition = new Vector3(conf.transform.t.x, conf.transform.t.y, conf.transform.t.z);
			obj.transform.localRotation = Quaternion.Euler(conf.transform.r.x, conf.transform.r.y, conf.transform.r.z);
			obj.SetActive(hidden_until < 0f);
		}

		public void RemoveObject()
		{
			if (obj != null)
				Entity.ReleaseGameObject(obj);
			obj = null;
			obj_prefab = null;
			obj_look_at = null;
		}

		// back to what the equipped item shows
		public void Reset()
		{
			hidden_until = -1f;
			SetObject(item.IsEmpty() || item.proto == null ? null : item.proto.equipment_prefab);
		}

		public void Hide(float time_sec)
		{
			hidden_until = Time.time + time_sec;
			if (obj != null)
				obj.SetActive(false);
		}

		public void Update()
		{
			if (hidden_until >= 0f && Time.time >= hidden_until)
			{
				hidden_until = -1f;
				if (obj != null)
					obj.SetActive(true);
			}
			if (obj != null && obj_look_at != null)
				obj.transform.LookAt(obj_look_at);
		}
	}
}
