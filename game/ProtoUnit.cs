namespace game {
/// <summary>
/// ProtoUnit is a unit's configuration record with reset, positional write and read through
/// IDataWriter and IDataReader, and deep copy. The serialized form is one array whose entries
/// follow writeFields' order, not the declaration order below. readFields must consume exactly that
/// sequence, so reset, writeFields, readFields and copyFrom have to change together.
/// </summary>
public class ProtoUnit : ProtoBase, IMetaStruct {
/// <summary>
/// is_boss and the other uint switches are stored and serialized as plain 32-bit unsigned values,
/// and nothing in this class limits them to 0 or 1.
/// </summary>
public uint is_boss;
public uint max_health;
public uint min_health;
public float effect_resistance;
public float radius;
public float move_speed_per_sec;
public uint move_speed_controls_animator;
public float health_bar_position;
public float nick_name_position;
public uint default_armor;
public uint xp;
public float turn_weight;
/// <summary>
/// prefab is the first field written after the base fields, even though is_boss and several others
/// are declared above it.
/// </summary>
public string prefab = string.Empty;
/// <summary>
/// The initializers from update_guo down to mass give the same values reset assigns, so a new
/// instance and a reset one agree on these fields.
/// </summary>
public uint update_guo = 1u;
public float bounds_coeff_guo = 1.5f;
public uint use_char_controller = 1u;
public float relative_power = 1f;
public float mass = 1f;
/// <summary>
/// Every list field starts non-null here, and reset keeps it non-null. writeFields and copyFrom
/// still test each list for null, and writeFields writes a null list as an empty array.
/// </summary>
public System.Collections.Generic.List<ConfScriptAction> actions = new System.Collections.Generic.List<ConfScriptAction>();
/// <summary>
/// The script elements may be subclasses of ScriptBase. They are written and read through
/// MetaHelper's generic calls, and copyFrom rebuilds each one from its runtime type. Every other
/// list builds its elements with one fixed type.
/// </summary>
public System.Collections.Generic.List<ScriptBase> script = new System.Collections.Generic.List<ScriptBase>();
public string status_effect_bone = string.Empty;
public string status_effect_head_bone = string.Empty;
/// <summary>
/// Both offsets are written, read and copied in place through their own write, read and copyFrom
/// rather than being replaced.
/// </summary>
public ConfVec3 status_effect_offset = default(ConfVec3);
public ConfVec3 status_effect_head_offset = default(ConfVec3);
public float turn_speed_per_sec = 720f;
/// <summary>
/// reset assigns "health_bar" here, not the empty string this initializer gives, so a fresh
/// instance and a reset one differ in this field until readFields or copyFrom overwrites it.
/// </summary>
public string health_bar_prefab = string.Empty;
public float inventory_capacity = 12f;
public System.Collections.Generic.List<ConfEquipmentSlot> equipment_slots = new System.Collections.Generic.List<ConfEquipmentSlot>();
public float default_facing = 1f;
/// <summary>
/// default_weapon, the four ConfSound fields, step_sounds and flags are used without null checks in
/// write, read and copyFrom. reset replaces any of them that is null with a new instance, so after
/// reset they are non-null.
/// </summary>
public ProtoWeapon default_weapon = new ProtoWeapon();
public System.Collections.Generic.List<ConfReward> loot = new System.Collections.Generic.List<ConfReward>();
public System.Collections.Generic.List<ConfLootGenerateParam> loot_gen = new System.Collections.Generic.List<ConfLootGenerateParam>();
public uint level = 1u;
/// <summary>
/// turn_layer is the only signed integer scalar in this class: it defaults to -1 here and in reset,
/// and goes through WriteI32 and ReadI32.
/// </summary>
public int turn_layer = -1;
/// <summary>
/// Nav tags are serialized as their underlying int values, not as records.
/// </summary>
public System.Collections.Generic.List<EnumNavTag> nav_tags = new System.Collections.Generic.List<EnumNavTag>();
public ConfSound sound_damage = new ConfSound();
public ConfSound sound_damage_scream = new ConfSound();
public ConfSound sound_defeat = new ConfSound();
public ConfSound sound_aggression = new ConfSound();
public ConfStepSounds step_sounds = new ConfStepSounds();
public uint force_y_0 = 1u;
public System.Collections.Generic.List<ConfModifier> modifiers = new System.Collections.Generic.List<ConfModifier>();
public ConfUnitFlags flags = new ConfUnitFlags();
public System.Collections.Generic.List<ConfStatusEffectTweak> status_effect_tweaks = new System.Collections.Generic.List<ConfStatusEffectTweak>();
public System.Collections.Generic.List<ConfUnitAbility> abilities = new System.Collections.Generic.List<ConfUnitAbility>();

/// <summary>
/// CLASS_ID returns the same literal as this static, so changing one without the other makes the
/// static and instance identifiers disagree.
/// </summary>
public static uint STATIC_CLASS_ID = 30157827u;
public uint CLASS_ID() { return 30157827u; }
public string CLASS_NAME() { return "ProtoUnit"; }
/// <summary>
/// Returns every field of this class to its default after base.reset(). Lists are cleared in place
/// when present and created when null. Nested records are created when null and then reset.
/// Afterwards no list or record field is null, which write, readFields and copyFrom depend on.
/// readFields and copyFrom both begin with this call so that they append into empty lists.
/// </summary>
public void reset() { 
base.reset();
prefab = string.Empty;
is_boss = 0u;
update_guo = 1u;
bounds_coeff_guo = 1.5f;
use_char_controller = 1u;
max_health = 0u;
min_health = 0u;
effect_resistance = 0f;
relative_power = 1f;
mass = 1f;
// Clear keeps the existing list instance, so any other holder of this list reference sees it
// emptied rather than keeping the old contents.
if (actions == null) {
actions = new System.Collections.Generic.List<ConfScriptAction>();
} else {
actions.Clear();
}
if (script == null) {
script = new System.Collections.Generic.List<ScriptBase>();
} else {
script.Clear();
}
radius = 0f;
status_effect_bone = string.Empty;
status_effect_head_bone = string.Empty;
// Each offset is first overwritten with default(ConfVec3) and then given its own reset, so
// whatever ConfVec3.reset sets applies rather than the bare default value.
ConfVec3 offset = default(ConfVec3);
status_effect_offset = offset;
status_effect_offset.reset();
ConfVec3 headOffset = default(ConfVec3);
status_effect_head_offset = headOffset;
status_effect_head_offset.reset();
move_speed_per_sec = 0f;
move_speed_controls_animator = 0u;
turn_speed_per_sec = 720f;
health_bar_position = 0f;
health_bar_prefab = "health_bar";
nick_name_position = 0f;
inventory_capacity = 12f;
if (equipment_slots == null) {
equipment_slots = new System.Collections.Generic.List<ConfEquipmentSlot>();
} else {
equipment_slots.Clear();
}
default_facing = 1f;
// The instance is kept and reset rather than replaced, so other references to default_weapon stay
// attached to this record.
if (default_weapon == null) {
default_weapon = new ProtoWeapon();
}
default_weapon.reset();
default_armor = 0u;
if (loot == null) {
loot = new System.Collections.Generic.List<ConfReward>();
} else {
loot.Clear();
}
if (loot_gen == null) {
loot_gen = new System.Collections.Generic.List<ConfLootGenerateParam>();
} else {
loot_gen.Clear();
}
// level restarts at 1 and xp at 0, matching the field initializers.
level = 1u;
xp = 0u;
turn_layer = -1;
turn_weight = 0f;
if (nav_tags == null) {
nav_tags = new System.Collections.Generic.List<EnumNavTag>();
} else {
nav_tags.Clear();
}
if (sound_damage == null) {
sound_damage = new ConfSound();
}
sound_damage.reset();
if (sound_damage_scream == null) {
sound_damage_scream = new ConfSound();
}
sound_damage_scream.reset();
if (sound_defeat == null) {
sound_defeat = new ConfSound();
}
sound_defeat.reset();
if (sound_aggression == null) {
sound_aggression = new ConfSound();
}
sound_aggression.reset();
if (step_sounds == null) {
step_sounds = new ConfStepSounds();
}
step_sounds.reset();
force_y_0 = 1u;
if (modifiers == null) {
modifiers = new System.Collections.Generic.List<ConfModifier>();
} else {
modifiers.Clear();
}
if (flags == null) {
flags = new ConfUnitFlags();
}
flags.reset();
if (status_effect_tweaks == null) {
status_effect_tweaks = new System.Collections.Generic.List<ConfStatusEffectTweak>();
} else {
status_effect_tweaks.Clear();
}
if (abilities == null) {
abilities = new System.Collections.Generic.List<ConfUnitAbility>();
} else {
abilities.Clear();
}
}
/// <summary>
/// Frames the record as one array announced with getFieldsCount() entries, fills it through
/// writeFields, then closes it. On the first non-SUCCESS result it returns that result at once, so
/// EndArray is not called and the writer is left inside an unfinished array.
/// </summary>
public MetaIoError write(IDataWriter writer) { 
MetaIoError res = writer.BeginArray(getFieldsCount());
if (res != MetaIoError.SUCCESS) { return res; }
res = writeFields(writer);
if (res != MetaIoError.SUCCESS) { return res; }
return writer.EndArray();
}
/// <summary>
/// Emits the base fields first, then this class's fields in a fixed order that readFields mirrors
/// step for step. The data carries no field names, so reordering here breaks reading of anything
/// written before the change. Each step returns the first failure unchanged and writes nothing
/// after it.
/// </summary>
public MetaIoError writeFields(IDataWriter writer) { 
MetaIoError res = MetaIoError.SUCCESS;
if ((res = base.writeFields(writer)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteString(prefab)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteU32(is_boss)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteU32(update_guo)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteFloat(bounds_coeff_guo)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteU32(use_char_controller)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteU32(max_health)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteU32(min_health)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteFloat(effect_resistance)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteFloat(relative_power)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteFloat(mass)) != MetaIoError.SUCCESS) { return res; }
// A null list writes a count of 0 and no elements, so null and empty lists produce the same output
// and both read back as empty lists. The loop condition re-checks null on every pass.
if ((res = writer.BeginArray(actions != null ? actions.Count : 0)) != MetaIoError.SUCCESS) { return res; }
for (int i0 = 0; (actions != null && (i0 < actions.Count)); i0 = (i0 + 1)) {
if ((res = actions[i0].write(writer)) != MetaIoError.SUCCESS) { return res; }
}
if ((res = writer.EndArray()) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.BeginArray(script != null ? script.Count : 0)) != MetaIoError.SUCCESS) { return res; }
for (int i1 = 0; (script != null && (i1 < script.Count)); i1 = (i1 + 1)) {
// Script elements go through MetaHelper.writeGeneric instead of a typed write, which pairs with
// MetaHelper.readGeneric in readFields. The other lists call each element's own write.
if ((res = MetaHelper.writeGeneric(writer, script[i1])) != MetaIoError.SUCCESS) { return res; }
}
if ((res = writer.EndArray()) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteFloat(radius)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteString(status_effect_bone)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteString(status_effect_head_bone)) != MetaIoError.SUCCESS) { return res; }
// The offsets are written as nested values at this position, between the bone names and
// move_speed_per_sec.
if ((res = status_effect_offset.write(writer)) != MetaIoError.SUCCESS) { return res; }
if ((res = status_effect_head_offset.write(writer)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteFloat(move_speed_per_sec)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteU32(move_speed_controls_animator)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteFloat(turn_speed_per_sec)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteFloat(health_bar_position)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteString(health_bar_prefab)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteFloat(nick_name_position)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteFloat(inventory_capacity)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.BeginArray(equipment_slots != null ? equipment_slots.Count : 0)) != MetaIoError.SUCCESS) { return res; }
for (int i2 = 0; (equipment_slots != null && (i2 < equipment_slots.Count)); i2 = (i2 + 1)) {
if ((res = equipment_slots[i2].write(writer)) != MetaIoError.SUCCESS) { return res; }
}
if ((res = writer.EndArray()) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteFloat(default_facing)) != MetaIoError.SUCCESS) { return res; }
// A null default_weapon here would throw NullReferenceException, since there is no null check.
// Calling reset restores a non-null instance.
if ((res = default_weapon.write(writer)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteU32(default_armor)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.BeginArray(loot != null ? loot.Count : 0)) != MetaIoError.SUCCESS) { return res; }
for (int i3 = 0; (loot != null && (i3 < loot.Count)); i3 = (i3 + 1)) {
if ((res = loot[i3].write(writer)) != MetaIoError.SUCCESS) { return res; }
}
if ((res = writer.EndArray()) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.BeginArray(loot_gen != null ? loot_gen.Count : 0)) != MetaIoError.SUCCESS) { return res; }
for (int i4 = 0; (loot_gen != null && (i4 < loot_gen.Count)); i4 = (i4 + 1)) {
if ((res = loot_gen[i4].write(writer)) != MetaIoError.SUCCESS) { return res; }
}
if ((res = writer.EndArray()) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteU32(level)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteU32(xp)) != MetaIoError.SUCCESS) { return res; }
// turn_layer is written signed so that its default of -1 keeps its value through a round trip.
if ((res = writer.WriteI32(turn_layer)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteFloat(turn_weight)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.BeginArray(nav_tags != null ? nav_tags.Count : 0)) != MetaIoError.SUCCESS) { return res; }
for (int i5 = 0; (nav_tags != null && (i5 < nav_tags.Count)); i5 = (i5 + 1)) {
// Each tag is cast to int before writing: a tag whose underlying value is 3 is written as
// WriteI32(3).
if ((res = writer.WriteI32(((int)(nav_tags[i5])))) != MetaIoError.SUCCESS) { return res; }
}
if ((res = writer.EndArray()) != MetaIoError.SUCCESS) { return res; }
if ((res = sound_damage.write(writer)) != MetaIoError.SUCCESS) { return res; }
if ((res = sound_damage_scream.write(writer)) != MetaIoError.SUCCESS) { return res; }
if ((res = sound_defeat.write(writer)) != MetaIoError.SUCCESS) { return res; }
if ((res = sound_aggression.write(writer)) != MetaIoError.SUCCESS) { return res; }
if ((res = step_sounds.write(writer)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.WriteU32(force_y_0)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.BeginArray(modifiers != null ? modifiers.Count : 0)) != MetaIoError.SUCCESS) { return res; }
for (int i6 = 0; (modifiers != null && (i6 < modifiers.Count)); i6 = (i6 + 1)) {
if ((res = modifiers[i6].write(writer)) != MetaIoError.SUCCESS) { return res; }
}
if ((res = writer.EndArray()) != MetaIoError.SUCCESS) { return res; }
// flags is written as one nested record between modifiers and status_effect_tweaks, the same place
// readFields reads it.
if ((res = flags.write(writer)) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.BeginArray(status_effect_tweaks != null ? status_effect_tweaks.Count : 0)) != MetaIoError.SUCCESS) { return res; }
for (int i7 = 0; (status_effect_tweaks != null && (i7 < status_effect_tweaks.Count)); i7 = (i7 + 1)) {
if ((res = status_effect_tweaks[i7].write(writer)) != MetaIoError.SUCCESS) { return res; }
}
if ((res = writer.EndArray()) != MetaIoError.SUCCESS) { return res; }
if ((res = writer.BeginArray(abilities != null ? abilities.Count : 0)) != MetaIoError.SUCCESS) { return res; }
for (int i8 = 0; (abilities != null && (i8 < abilities.Count)); i8 = (i8 + 1)) {
if ((res = abilities[i8].write(writer)) != MetaIoError.SUCCESS) { return res; }
}
if ((res = writer.EndArray()) != MetaIoError.SUCCESS) { return res; }
// res is SUCCESS here, because every failure has already returned.
return res;
}
/// <summary>
/// Mirrors write: it opens the outer array, reads the fields, then closes the array. This method
/// does not compare the array length with getFieldsCount(). readFields reads its fixed sequence
/// whatever length was announced.
/// </summary>
public MetaIoError read(IDataReader reader) { 
MetaIoError res = MetaIoError.SUCCESS;
if ((res = reader.BeginArray()) != MetaIoError.SUCCESS) { return res; }
if ((res = readFields(reader)) != MetaIoError.SUCCESS) { return res; }
if ((res = reader.EndArray()) != MetaIoError.SUCCESS) { return res; }
return res;
}
/// <summary>
/// Calls reset first, so lists start empty and every field holds its default, then reads the base
/// fields and this class's fields in writeFields' order. A failing scalar, record or array step
/// logs a message naming the field and returns that error. Fields read before the failure keep
/// their new values and later ones keep reset defaults, so a failed read leaves a mix rather than
/// the earlier state.
/// </summary>
public MetaIoError readFields(IDataReader reader) { 
MetaIoError res = MetaIoError.SUCCESS;
// Without this reset, reading into a reused instance would append to lists that still held the
// previous elements.
reset();
if ((res = base.readFields(reader)) != MetaIoError.SUCCESS) { return res; }
if ((res = reader.ReadString(ref prefab)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.prefab\', " + res));
return res;
}
if ((res = reader.ReadU32(ref is_boss)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.is_boss\', " + res));
return res;
}
if ((res = reader.ReadU32(ref update_guo)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.update_guo\', " + res));
return res;
}
if ((res = reader.ReadFloat(ref bounds_coeff_guo)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.bounds_coeff_guo\', " + res));
return res;
}
if ((res = reader.ReadU32(ref use_char_controller)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.use_char_controller\', " + res));
return res;
}
if ((res = reader.ReadU32(ref max_health)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.max_health\', " + res));
return res;
}
if ((res = reader.ReadU32(ref min_health)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.min_health\', " + res));
return res;
}
if ((res = reader.ReadFloat(ref effect_resistance)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.effect_resistance\', " + res));
return res;
}
if ((res = reader.ReadFloat(ref relative_power)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.relative_power\', " + res));
return res;
}
if ((res = reader.ReadFloat(ref mass)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.mass\', " + res));
return res;
}
if ((res = reader.BeginArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.actions.BeginArray\', " + res));
return res;
}
int arrSize0 = 0;
// A failure here returns without logging, unlike the surrounding steps. Capacity is only ever
// raised, never lowered, so that adding the elements does not regrow the list. For a size of 0 or
// less, nothing is added below.
if ((res = reader.GetArraySize( ref arrSize0)) != MetaIoError.SUCCESS) { return res; }
if (actions.Capacity < arrSize0) {
actions.Capacity = arrSize0;
}
// Counts arrSize0 down to zero, reading one element per pass. Each element is built fresh and
// added only after its read succeeds, so a failed element never enters the list.
for (; arrSize0 > 0; --(arrSize0)) {
ConfScriptAction action = new ConfScriptAction();
if ((res = action.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.actions.[]\', " + res));
return res;
}
actions.Add(action);
}
if ((res = reader.EndArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.actions.EndArray\', " + res));
return res;
}
if ((res = reader.BeginArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.script.BeginArray\', " + res));
return res;
}
int arrSize1 = 0;
if ((res = reader.GetArraySize( ref arrSize1)) != MetaIoError.SUCCESS) { return res; }
if (script.Capacity < arrSize1) {
script.Capacity = arrSize1;
}
for (; arrSize1 > 0; --(arrSize1)) {
ScriptBase scriptItem = new ScriptBase();
// readGeneric reports its status through res and returns the object. The cast throws
// InvalidCastException if that object is not a ScriptBase. A null result returns res as it is: if
// res is still SUCCESS, readFields stops here and reports success, with every later field left at
// its reset default. No log message is written on this path.
if ((scriptItem = ((ScriptBase)(MetaHelper.readGeneric(reader, ref res)))) == null || (res != MetaIoError.SUCCESS)) { return res; }
script.Add(scriptItem);
}
if ((res = reader.EndArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.script.EndArray\', " + res));
return res;
}
if ((res = reader.ReadFloat(ref radius)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.radius\', " + res));
return res;
}
if ((res = reader.ReadString(ref status_effect_bone)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.status_effect_bone\', " + res));
return res;
}
if ((res = reader.ReadString(ref status_effect_head_bone)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.status_effect_head_bone\', " + res));
return res;
}
// The offsets are read into the fields in place, in the same order writeFields wrote them.
if ((res = status_effect_offset.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.status_effect_offset\', " + res));
return res;
}
if ((res = status_effect_head_offset.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.status_effect_head_offset\', " + res));
return res;
}
if ((res = reader.ReadFloat(ref move_speed_per_sec)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.move_speed_per_sec\', " + res));
return res;
}
if ((res = reader.ReadU32(ref move_speed_controls_animator)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.move_speed_controls_animator\', " + res));
return res;
}
if ((res = reader.ReadFloat(ref turn_speed_per_sec)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.turn_speed_per_sec\', " + res));
return res;
}
if ((res = reader.ReadFloat(ref health_bar_position)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.health_bar_position\', " + res));
return res;
}
if ((res = reader.ReadString(ref health_bar_prefab)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.health_bar_prefab\', " + res));
return res;
}
if ((res = reader.ReadFloat(ref nick_name_position)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.nick_name_position\', " + res));
return res;
}
if ((res = reader.ReadFloat(ref inventory_capacity)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.inventory_capacity\', " + res));
return res;
}
if ((res = reader.BeginArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.equipment_slots.BeginArray\', " + res));
return res;
}
int arrSize2 = 0;
if ((res = reader.GetArraySize( ref arrSize2)) != MetaIoError.SUCCESS) { return res; }
if (equipment_slots.Capacity < arrSize2) {
equipment_slots.Capacity = arrSize2;
}
// Equipment slots follow the same count-down pattern: for example, a size of 2 runs two passes and
// adds two slots, and then arrSize2 reaches 0.
for (; arrSize2 > 0; --(arrSize2)) {
ConfEquipmentSlot slot = new ConfEquipmentSlot();
if ((res = slot.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.equipment_slots.[]\', " + res));
return res;
}
equipment_slots.Add(slot);
}
if ((res = reader.EndArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.equipment_slots.EndArray\', " + res));
return res;
}
if ((res = reader.ReadFloat(ref default_facing)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.default_facing\', " + res));
return res;
}
// The read goes into the existing default_weapon, which reset has just made non-null.
if ((res = default_weapon.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.default_weapon\', " + res));
return res;
}
if ((res = reader.ReadU32(ref default_armor)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.default_armor\', " + res));
return res;
}
if ((res = reader.BeginArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.loot.BeginArray\', " + res));
return res;
}
int arrSize3 = 0;
if ((res = reader.GetArraySize( ref arrSize3)) != MetaIoError.SUCCESS) { return res; }
if (loot.Capacity < arrSize3) {
loot.Capacity = arrSize3;
}
for (; arrSize3 > 0; --(arrSize3)) {
ConfReward reward = new ConfReward();
if ((res = reward.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.loot.[]\', " + res));
return res;
}
loot.Add(reward);
}
if ((res = reader.EndArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.loot.EndArray\', " + res));
return res;
}
if ((res = reader.BeginArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.loot_gen.BeginArray\', " + res));
return res;
}
int arrSize4 = 0;
if ((res = reader.GetArraySize( ref arrSize4)) != MetaIoError.SUCCESS) { return res; }
if (loot_gen.Capacity < arrSize4) {
loot_gen.Capacity = arrSize4;
}
for (; arrSize4 > 0; --(arrSize4)) {
ConfLootGenerateParam lootParam = new ConfLootGenerateParam();
if ((res = lootParam.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.loot_gen.[]\', " + res));
return res;
}
loot_gen.Add(lootParam);
}
if ((res = reader.EndArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.loot_gen.EndArray\', " + res));
return res;
}
if ((res = reader.ReadU32(ref level)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.level\', " + res));
return res;
}
if ((res = reader.ReadU32(ref xp)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.xp\', " + res));
return res;
}
// turn_layer is read signed, so a stored -1 comes back as -1.
if ((res = reader.ReadI32(ref turn_layer)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.turn_layer\', " + res));
return res;
}
if ((res = reader.ReadFloat(ref turn_weight)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.turn_weight\', " + res));
return res;
}
if ((res = reader.BeginArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.nav_tags.BeginArray\', " + res));
return res;
}
int arrSize5 = 0;
if ((res = reader.GetArraySize( ref arrSize5)) != MetaIoError.SUCCESS) { return res; }
if (nav_tags.Capacity < arrSize5) {
nav_tags.Capacity = arrSize5;
}
for (; arrSize5 > 0; --(arrSize5)) {
EnumNavTag tag = default(EnumNavTag);
int tagValue = 0;
if ((res = reader.ReadI32(ref tagValue)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.nav_tags.[]\', " + res));
return res;
}
// The cast accepts any int, so a value with no matching EnumNavTag member is kept as it is rather
// than rejected.
tag = ((EnumNavTag)(tagValue));
nav_tags.Add(tag);
}
if ((res = reader.EndArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.nav_tags.EndArray\', " + res));
return res;
}
// The sound records are read in place into the instances that reset created or kept.
if ((res = sound_damage.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.sound_damage\', " + res));
return res;
}
if ((res = sound_damage_scream.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.sound_damage_scream\', " + res));
return res;
}
if ((res = sound_defeat.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.sound_defeat\', " + res));
return res;
}
if ((res = sound_aggression.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.sound_aggression\', " + res));
return res;
}
if ((res = step_sounds.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.step_sounds\', " + res));
return res;
}
if ((res = reader.ReadU32(ref force_y_0)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.force_y_0\', " + res));
return res;
}
if ((res = reader.BeginArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.modifiers.BeginArray\', " + res));
return res;
}
int arrSize6 = 0;
if ((res = reader.GetArraySize( ref arrSize6)) != MetaIoError.SUCCESS) { return res; }
if (modifiers.Capacity < arrSize6) {
modifiers.Capacity = arrSize6;
}
for (; arrSize6 > 0; --(arrSize6)) {
ConfModifier modifier = new ConfModifier();
if ((res = modifier.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.modifiers.[]\', " + res));
return res;
}
modifiers.Add(modifier);
}
if ((res = reader.EndArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.modifiers.EndArray\', " + res));
return res;
}
// flags is read in place, between modifiers and status_effect_tweaks, matching writeFields.
if ((res = flags.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.flags\', " + res));
return res;
}
if ((res = reader.BeginArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.status_effect_tweaks.BeginArray\', " + res));
return res;
}
int arrSize7 = 0;
if ((res = reader.GetArraySize( ref arrSize7)) != MetaIoError.SUCCESS) { return res; }
if (status_effect_tweaks.Capacity < arrSize7) {
status_effect_tweaks.Capacity = arrSize7;
}
for (; arrSize7 > 0; --(arrSize7)) {
ConfStatusEffectTweak tweak = new ConfStatusEffectTweak();
if ((res = tweak.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.status_effect_tweaks.[]\', " + res));
return res;
}
status_effect_tweaks.Add(tweak);
}
if ((res = reader.EndArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.status_effect_tweaks.EndArray\', " + res));
return res;
}
if ((res = reader.BeginArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.abilities.BeginArray\', " + res));
return res;
}
int arrSize8 = 0;
if ((res = reader.GetArraySize( ref arrSize8)) != MetaIoError.SUCCESS) { return res; }
if (abilities.Capacity < arrSize8) {
abilities.Capacity = arrSize8;
}
for (; arrSize8 > 0; --(arrSize8)) {
ConfUnitAbility ability = new ConfUnitAbility();
if ((res = ability.read(reader)) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.abilities.[]\', " + res));
return res;
}
abilities.Add(ability);
}
if ((res = reader.EndArray()) != MetaIoError.SUCCESS) {
MetaHelper.LogError(("Failed read \'ProtoUnit.abilities.EndArray\', " + res));
return res;
}
// Reaching this line means every step succeeded, so res is SUCCESS.
return res;
}
/// <summary>
/// The 50 announced by write() as the outer array length must equal every value writeFields emits.
/// This class writes 45 entries: each list counts once, and each nested record such as
/// default_weapon counts once. The remaining 5 come from base.writeFields. Adding, removing or
/// reordering a field means changing this number, writeFields, readFields and copyFrom together.
/// </summary>
public int getFieldsCount() { return 50; }
/// <summary>
/// Makes this a deep copy of other. reset empties it, base.copyFrom copies the base fields, and
/// scalars and strings are assigned. Nested records copy through their own copyFrom, and every list
/// element is a new object copied from the source's. other must be non-null, because its fields are
/// read directly. Strings share references, which is harmless because strings are immutable. Since
/// reset empties the lists first, copying twice does not duplicate elements.
/// </summary>
public void copyFrom(ProtoUnit other) { 
reset();
base.copyFrom(other);
prefab = other.prefab;
is_boss = other.is_boss;
update_guo = other.update_guo;
bounds_coeff_guo = other.bounds_coeff_guo;
use_char_controller = other.use_char_controller;
max_health = other.max_health;
min_health = other.min_health;
effect_resistance = other.effect_resistance;
relative_power = other.relative_power;
mass = other.mass;
// A null source list is treated as empty: the condition fails at once and nothing is added.
for (int i0 = 0; ((other.actions != null) 
                && (i0 < other.actions.Count)); i0 = (i0 + 1)) {
ConfScriptAction action = new ConfScriptAction();
action.copyFrom(other.actions[i0]);
actions.Add(action);
}
for (int i1 = 0; ((other.script != null) 
                && (i1 < other.script.Count)); i1 = (i1 + 1)) {
// Each copy is created from the source element's runtime type using its parameterless constructor.
// The dynamic call then picks the copyFrom overload for that runtime type, so a subclass element
// is copied as that subclass. A null element throws NullReferenceException at GetType, and a type
// without a public parameterless constructor makes CreateInstance throw.
ScriptBase scriptItem = (ScriptBase)System.Activator.CreateInstance(other.script[i1].GetType());
((dynamic)scriptItem).copyFrom((dynamic)other.script[i1]);
script.Add(scriptItem);
}
radius = other.radius;
status_effect_bone = other.status_effect_bone;
status_effect_head_bone = other.status_effect_head_bone;
// The offsets copy into the existing fields through their own copyFrom, not by assignment.
status_effect_offset.copyFrom(other.status_effect_offset);
status_effect_head_offset.copyFrom(other.status_effect_head_offset);
move_speed_per_sec = other.move_speed_per_sec;
move_speed_controls_animator = other.move_speed_controls_animator;
turn_speed_per_sec = other.turn_speed_per_sec;
health_bar_position = other.health_bar_position;
health_bar_prefab = other.health_bar_prefab;
nick_name_position = other.nick_name_position;
inventory_capacity = other.inventory_capacity;
for (int i2 = 0; ((other.equipment_slots != null) 
                && (i2 < other.equipment_slots.Count)); i2 = (i2 + 1)) {
ConfEquipmentSlot slot = new ConfEquipmentSlot();
slot.copyFrom(other.equipment_slots[i2]);
equipment_slots.Add(slot);
}
default_facing = other.default_facing;
// The copy goes into the existing default_weapon, which reset guaranteed is non-null, so this
// reference is not shared with other.
default_weapon.copyFrom(other.default_weapon);
default_armor = other.default_armor;
for (int i3 = 0; ((other.loot != null) 
                && (i3 < other.loot.Count)); i3 = (i3 + 1)) {
ConfReward reward = new ConfReward();
reward.copyFrom(other.loot[i3]);
loot.Add(reward);
}
for (int i4 = 0; ((other.loot_gen != null) 
                && (i4 < other.loot_gen.Count)); i4 = (i4 + 1)) {
ConfLootGenerateParam lootParam = new ConfLootGenerateParam();
lootParam.copyFrom(other.loot_gen[i4]);
loot_gen.Add(lootParam);
}
level = other.level;
xp = other.xp;
turn_layer = other.turn_layer;
turn_weight = other.turn_weight;
for (int i5 = 0; ((other.nav_tags != null) 
                && (i5 < other.nav_tags.Count)); i5 = (i5 + 1)) {
// Enum values are copied directly, with no new object per element.
nav_tags.Add(other.nav_tags[i5]);
}
// Each sound record copies into its own instance, so this unit and other never share sound
// objects.
sound_damage.copyFrom(other.sound_damage);
sound_damage_scream.copyFrom(other.sound_damage_scream);
sound_defeat.copyFrom(other.sound_defeat);
sound_aggression.copyFrom(other.sound_aggression);
step_sounds.copyFrom(other.step_sounds);
force_y_0 = other.force_y_0;
for (int i6 = 0; ((other.modifiers != null) 
                && (i6 < other.modifiers.Count)); i6 = (i6 + 1)) {
ConfModifier modifier = new ConfModifier();
modifier.copyFrom(other.modifiers[i6]);
modifiers.Add(modifier);
}
// flags copies into the existing instance rather than taking other's reference.
flags.copyFrom(other.flags);
for (int i7 = 0; ((other.status_effect_tweaks != null) 
                && (i7 < other.status_effect_tweaks.Count)); i7 = (i7 + 1)) {
ConfStatusEffectTweak tweak = new ConfStatusEffectTweak();
tweak.copyFrom(other.status_effect_tweaks[i7]);
status_effect_tweaks.Add(tweak);
}
for (int i8 = 0; ((other.abilities != null) 
                && (i8 < other.abilities.Count)); i8 = (i8 + 1)) {
ConfUnitAbility ability = new ConfUnitAbility();
ability.copyFrom(other.abilities[i8]);
abilities.Add(ability);
}
}
}
}
