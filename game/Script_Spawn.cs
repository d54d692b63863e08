/*
 * Holds the settings of a spawn script step and moves them to and from an IDataWriter or
 * IDataReader: path, zone, position, rotation, party, prototype data, numbers such as level and
 * hp, three lists and timing values. writeFields writes the ScriptBase fields, then all twenty own
 * fields in declaration order, with each list as a nested array. readFields reads them back in
 * exactly that order after reset. reset restores the same defaults as the field initializers, and
 * copyFrom builds on reset to copy each list element into a new object.
 */
using System.Collections.Generic;

namespace game {
public class Script_Spawn : ScriptBase
	, IMetaStruct {

	public Script_Spawn() {
	}

	public static uint STATIC_CLASS_ID = 87561348;

	public uint CLASS_ID() { return 87561348; }
	public string CLASS_NAME() { return "Script_Spawn"; }

	public string path = string.Empty;
	public EnumSpawnZone zone;
	public ConfPosition pos = new ConfPosition();
	public ConfRotation rot = new ConfRotation();
	public EnumParty party;
	public uint tag;
	public uint proto_id;
	public string proto_str = string.Empty;
	public uint is_boss;
	public uint level;
	/// <summary>
	/// hp starts at -1, not 0, and reset restores -1; it is written and read as a signed I32, so
	/// the negative default survives a round trip.
	/// </summary>
	public int hp = -1;
	public ConfRange base_damage = new ConfRange();
	public uint empty_loot;
	public List<ConfReward> loot = new List<ConfReward>();
	public List<ConfReward> gold_loot = new List<ConfReward>();
	public EnumScriptState state;
	public List<ConfMemVar> vars = new List<ConfMemVar>();
	/// <summary>
	/// rand_delay (0.2) and randomize_spawn_pos (1) start non-zero, and reset puts back these same
	/// values; when a default changes, the initializer and reset must be kept in step.
	/// </summary>
	public float rand_delay = 0.2f;
	public string nickname = string.Empty;
	public uint randomize_spawn_pos = 1;

	// Write
	public void reset() {
		base.reset();
		path = string.Empty;
		zone = EnumSpawnZone.none;
		// pos, rot and base_damage are replaced by new instances, while the lists below are
		// cleared in place. Code holding the old pos keeps the old object, but code holding a list
		// reference sees that list emptied.
		pos = new ConfPosition();
		pos.reset();
		rot = new ConfRotation();
		rot.reset();
		// zone, party and state are set to named enum members here rather than left to default(T).
		party = EnumParty.EVIL;
		tag = 0;
		proto_id = 0;
		proto_str = string.Empty;
		is_boss = 0;
		level = 0;
		hp = -1;
		base_damage = new ConfRange();
		base_damage.reset();
		empty_loot = 0;
		if (loot == null)
		{
			loot = new List<ConfReward>();
		}
		loot.Clear();
		if (gold_loot == null)
		{
			gold_loot = new List<ConfReward>();
		}
		gold_loot.Clear();
		state = EnumScriptState.SPAWNED;
		if (vars == null)
		{
			vars = new List<ConfMemVar>();
		}
		vars.Clear();
		rand_delay = 0.2f;
		nickname = string.Empty;
		randomize_spawn_pos = 1;
	}
	public MetaIoError write(IDataWriter writer) {
		MetaIoError err = MetaIoError.SUCCESS;
		if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writeFields(writer)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
			return err;
		}
		return err;
	}
	public MetaIoError writeFields(IDataWriter writer) {
		MetaIoError err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.WriteString(path)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		// Enums are written as I32 casts of their underlying value, and readFields reads an I32
		// and casts it back, so renumbering an enum member changes what stored data means.
		if ((err = writer.WriteI32((int)zone)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = pos.write(writer)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = rot.write(writer)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.WriteI32((int)party)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.WriteU32(tag)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.WriteU32(proto_id)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.WriteString(proto_str)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.WriteU32(is_boss)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.WriteU32(level)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.WriteI32(hp)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = base_damage.write(writer)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.WriteU32(empty_loot)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		// A null list is written as an empty array: the count is 0 and the loop guard stops before
		// any indexing. For example, loot with 2 rewards gives BeginArray(2), two ConfReward.write
		// calls, then EndArray.
		if ((err = writer.BeginArray(loot != null ? loot.Count : 0)) != MetaIoError.SUCCESS) {
			return err;
		}
		for (int itr5 = 0; loot != null && itr5 < loot.Count; ++itr5) 
		{
			if ((err = loot[itr5].write(writer)) != MetaIoError.SUCCESS) {
				return err;
			}
		}
		if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.BeginArray(gold_loot != null ? gold_loot.Count : 0)) != MetaIoError.SUCCESS) {
			return err;
		}
		for (int itr6 = 0; gold_loot != null && itr6 < gold_loot.Count; ++itr6) 
		{
			if ((err = gold_loot[itr6].write(writer)) != MetaIoError.SUCCESS) {
				return err;
			}
		}
		if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
			return err;
		}
		// state sits between gold_loot and vars in the data; readFields reads it at the same
		// point, so moving it here means moving it there too.
		if ((err = writer.WriteI32((int)state)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.BeginArray(vars != null ? vars.Count : 0)) != MetaIoError.SUCCESS) {
			return err;
		}
		for (int itr8 = 0; vars != null && itr8 < vars.Count; ++itr8) 
		{
			if ((err = vars[itr8].write(writer)) != MetaIoError.SUCCESS) {
				return err;
			}
		}
		if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteFloat(rand_delay)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.WriteString(nickname)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.WriteU32(randomize_spawn_pos)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		return err;
	}

	// Read
	public MetaIoError read(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
			return err;
		}
		return err;
	}
	public MetaIoError readFields(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = reader.ReadString(ref path)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.path', " + err.ToString());
			return err;
		}
		// zone is read into a temporary int because ReadI32 fills an int by ref. The cast to
		// EnumSpawnZone accepts any int, even one with no named member.
		System.Int32 cast_zone = 0;
		if ((err = reader.ReadI32(ref cast_zone)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.zone', " + err.ToString());
			return err;
		}
		zone = (EnumSpawnZone)cast_zone;
		if ((err = pos.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.pos', " + err.ToString());
			return err;
		}
		if ((err = rot.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.rot', " + err.ToString());
			return err;
		}
		System.Int32 cast_party = 0;
		if ((err = reader.ReadI32(ref cast_party)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.party', " + err.ToString());
			return err;
		}
		party = (EnumParty)cast_party;
		if ((err = reader.ReadU32(ref tag)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.tag', " + err.ToString());
			return err;
		}
		if ((err = reader.ReadU32(ref proto_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.proto_id', " + err.ToString());
			return err;
		}
		if ((err = reader.ReadString(ref proto_str)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.proto_str', " + err.ToString());
			return err;
		}
		if ((err = reader.ReadU32(ref is_boss)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.is_boss', " + err.ToString());
			return err;
		}
		if ((err = reader.ReadU32(ref level)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.level', " + err.ToString());
			return err;
		}
		if ((err = reader.ReadI32(ref hp)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.hp', " + err.ToString());
			return err;
		}
		if ((err = base_damage.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.base_damage', " + err.ToString());
			return err;
		}
		if ((err = reader.ReadU32(ref empty_loot)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.empty_loot', " + err.ToString());
			return err;
		}
		// Each list is read as its own nested array: BeginArray, GetArraySize, that many elements,
		// then EndArray.
		if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Spawn.loot.BeginArray', " + err.ToString());
			return err;
		}
		int size_itr10 = 0;
		if ((err = reader.GetArraySize(ref size_itr10)) != MetaIoError.SUCCESS) { return err; }
		// Capacity only ever grows here. With size 3 and capacity 0, capacity becomes 3 before
		// three ConfReward objects are read and appended.
		if (loot.Capacity < size_itr10) {
			// Capacity be better than Count (faster instantiate)
			loot.Capacity = size_itr10;
		}
		// Counting the size down to 0 reads exactly that many elements. Because reset cleared
		// loot, the list ends with only these, in data order; a failed element leaves the earlier
		// ones in place.
		while (size_itr10 > 0) {
			--size_itr10;
			ConfReward new_itr11 = new ConfReward();
			if ((err = new_itr11.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_Spawn.loot.[]', " + err.ToString());
				return err;
			}
			loot.Add(new_itr11);
		}
		if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Spawn.loot.EndArray', " + err.ToString());
			return err;
		}
		if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Spawn.gold_loot.BeginArray', " + err.ToString());
			return err;
		}
		int size_itr12 = 0;
		if ((err = reader.GetArraySize(ref size_itr12)) != MetaIoError.SUCCESS) { return err; }
		if (gold_loot.Capacity < size_itr12) {
			// Capacity be better than Count (faster instantiate)
			gold_loot.Capacity = size_itr12;
		}
		while (size_itr12 > 0) {
			--size_itr12;
			ConfReward new_itr13 = new ConfReward();
			if ((err = new_itr13.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_Spawn.gold_loot.[]', " + err.ToString());
				return err;
			}
			gold_loot.Add(new_itr13);
		}
		if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Spawn.gold_loot.EndArray', " + err.ToString());
			return err;
		}
		System.Int32 cast_state = 0;
		if ((err = reader.ReadI32(ref cast_state)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.state', " + err.ToString());
			return err;
		}
		// The same unchecked cast as zone: any stored int becomes an EnumScriptState value.
		state = (EnumScriptState)cast_state;
		if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Spawn.vars.BeginArray', " + err.ToString());
			return err;
		}
		int size_itr14 = 0;
		if ((err = reader.GetArraySize(ref size_itr14)) != MetaIoError.SUCCESS) { return err; }
		// vars follows the same sizing and reading steps as the two reward lists, with ConfMemVar
		// elements.
		if (vars.Capacity < size_itr14) {
			// Capacity be better than Count (faster instantiate)
			vars.Capacity = size_itr14;
		}
		while (size_itr14 > 0) {
			--size_itr14;
			ConfMemVar new_itr15 = new ConfMemVar();
			if ((err = new_itr15.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_Spawn.vars.[]', " + err.ToString());
				return err;
			}
			vars.Add(new_itr15);
		}
		if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Spawn.vars.EndArray', " + err.ToString());
			return err;
		}
		// A failure on rand_delay leaves nickname and randomize_spawn_pos at their reset values,
		// empty and 1.
		if ((err = reader.ReadFloat(ref rand_delay)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.rand_delay', " + err.ToString());
			return err;
		}
		if ((err = reader.ReadString(ref nickname)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.nickname', " + err.ToString());
			return err;
		}
		if ((err = reader.ReadU32(ref randomize_spawn_pos)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_Spawn.randomize_spawn_pos', " + err.ToString());
			return err;
		}
		return err;
	}
	public int getFieldsCount() {
		// 20 counts the fields declared in this class. Adding a field means updating this count,
		// writeFields, readFields, reset and copyFrom together.
		return 20;
	}
	public void copyFrom(Script_Spawn other) {
		// reset empties the three lists first, so the loops below append into empty lists and the
		// result holds only copies of other's elements.
		reset();
		base.copyFrom(other);
		path = ((other.path));
		zone = (EnumSpawnZone)((other.zone));
		pos.copyFrom(other.pos);
		rot.copyFrom(other.rot);
		party = (EnumParty)((other.party));
		tag = ((other.tag));
		proto_id = ((other.proto_id));
		// Strings are shared by reference; they are immutable, so a later assignment to
		// other.proto_str replaces that reference and does not reach this object.
		proto_str = ((other.proto_str));
		is_boss = ((other.is_boss));
		level = ((other.level));
		hp = ((other.hp));
		base_damage.copyFrom(other.base_damage);
		empty_loot = ((other.empty_loot));
		for (int itr15 = 0; other.loot != null && itr15 < other.loot.Count; ++itr15) 
		{
			// Each element gets a fresh ConfReward filled by copyFrom, so this script and other
			// never hold the same element objects; a null other.loot copies nothing.
			ConfReward tmp15 = new ConfReward();
			tmp15.copyFrom(other.loot[itr15]);
			loot.Add(tmp15);
		}
		for (int itr16 = 0; other.gold_loot != null && itr16 < other.gold_loot.Count; ++itr16) 
		{
			ConfReward tmp16 = new ConfReward();
			tmp16.copyFrom(other.gold_loot[itr16]);
			gold_loot.Add(tmp16);
		}
		state = (EnumScriptState)((other.state));
		for (int itr18 = 0; other.vars != null && itr18 < other.vars.Count; ++itr18) 
		{
			// vars elements are copied the same way into new ConfMemVar objects, keeping other's
			// order.
			ConfMemVar tmp18 = new ConfMemVar();
			tmp18.copyFrom(other.vars[itr18]);
			vars.Add(tmp18);
		}
		// The last three scalars are plain assignments; after this call every own field matches
		// other's values.
		rand_delay = ((other.rand_delay));
		nickname = ((other.nickname));
		randomize_spawn_pos = ((other.randomize_spawn_pos));
	}
}

}
