/*
 * Defines configuration records for target matching and sound playback, and each one serializes to
 * a nested array. write opens an array sized by getFieldsCount, writeFields emits the fields in a
 * fixed order, and read and readFields consume them in that same order after reset restores
 * defaults. Lists are framed as inner arrays whose length the reader takes from GetArraySize. Any
 * error from the writer or reader is returned at once, so remaining fields are left unwritten or
 * at their reset values. ConfPitch builds on the field-less ConfSoundEffect and ConfSoundFxPresets
 * builds on ConfBase, each handling base fields before its own, while copyFrom resets the target
 * and refills its own lists from another instance.
 */
namespace game {

    //
    //   game.ConfMatcher
    //

    public struct ConfMatcher : IMetaStruct {
        /// <summary>
        /// As a struct, ConfMatcher is copied on assignment, and assignment copies share the filter
        /// and ignore list objects. default(ConfMatcher) has null lists and affect_boss 0 rather
        /// than reset's 1, so reset or readFields must run before the defaults hold.
        /// </summary>
        public uint tag;
        /// <summary>
        /// Written as a signed 32-bit integer through a cast; reading casts any int back without
        /// checking that it names a defined EnumParty member.
        /// </summary>
        public EnumParty party;
        public ConfTarget except;
        public ConfTarget accept;
        /// <summary>
        /// filter and ignore may be null on a default struct; writeFields then writes an empty
        /// inner array for them, and reset allocates them.
        /// </summary>
        public System.Collections.Generic.List<string> filter;
        public System.Collections.Generic.List<string> ignore;
        /// <summary>
        /// reset sets this to 1 and only_can_be_target to 0; both travel as unsigned 32-bit values.
        /// </summary>
        public uint affect_boss;
        public uint only_can_be_target;
        public string collider_tag;

        /// <summary>
        /// CLASS_ID returns the same number as a literal instead of reading this field, so editing
        /// one without the other makes them disagree.
        /// </summary>
        public static uint STATIC_CLASS_ID = 85238075u;

        public uint CLASS_ID() {
            return 85238075u;
        }

        public string CLASS_NAME() {
            return "ConfMatcher";
        }

        /// <summary>
        /// Restores defaults in place, reusing existing lists by clearing them so their capacity is
        /// kept; readFields calls this first, so values from a previous read never carry into a new
        /// one.
        /// </summary>
        public void reset() {
            tag = 0u;
            party = EnumParty.GROUP_ANY;
            // Each nested target is zeroed and then given its own reset defaults.
            except = default(ConfTarget);
            except.reset();
            accept = default(ConfTarget);
            accept.reset();
            if (filter == null) {
                filter = new System.Collections.Generic.List<string>();
            }
            filter.Clear();
            if (ignore == null) {
                ignore = new System.Collections.Generic.List<string>();
            }
            ignore.Clear();
            affect_boss = 1u;
            only_can_be_target = 0u;
            collider_tag = string.Empty;
        }

        /// <summary>
        /// Frames the record as one array with header count getFieldsCount (9), then the fields,
        /// then the close; the first failing step's error is returned and the array is left open.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// Emits nine top-level entries in this order: tag, party, except, accept, filter array,
        /// ignore array, affect_boss, only_can_be_target, collider_tag. readFields consumes them in
        /// the same order, so any reordering here must be mirrored there. For example filter
        /// ["a","b"] with an empty ignore writes an inner array of two strings followed by an inner
        /// array of zero entries.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = writer.WriteU32(tag)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.WriteI32((int)party)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = except.write(writer)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = accept.write(writer)) != MetaIoError.SUCCESS) {
                return err;
            }
            // A null list is written as an inner array of length 0 and the loop guard skips it, so
            // null and empty both read back as an empty list.
            if ((err = writer.BeginArray(filter != null ? filter.Count : 0)) != MetaIoError.SUCCESS) {
                return err;
            }
            for (int i = 0; filter != null && i < filter.Count; i++) {
                if ((err = writer.WriteString(filter[i])) != MetaIoError.SUCCESS) {
                    return err;
                }
            }
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.BeginArray(ignore != null ? ignore.Count : 0)) != MetaIoError.SUCCESS) {
                return err;
            }
            for (int i = 0; ignore != null && i < ignore.Count; i++) {
                if ((err = writer.WriteString(ignore[i])) != MetaIoError.SUCCESS) {
                    return err;
                }
            }
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.WriteU32(affect_boss)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.WriteU32(only_can_be_target)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.WriteString(collider_tag)) != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        /// <summary>
        /// Mirror of write: opens the outer array, reads the fields, then closes it; the header
        /// count is not compared with getFieldsCount here.
        /// </summary>
        public MetaIoError read(IDataReader reader) {
            MetaIoError err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        /// <summary>
        /// Resets first, then reads fields in write order. On a failure it logs the field name and
        /// returns, leaving earlier fields as read and later ones at their reset values.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            if ((err = reader.ReadU32(ref tag)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfMatcher.tag', " + err);
                return err;
            }
            // party is read into a temporary int because the reader fills an int by ref, and the
            // enum field cannot be passed as that ref directly.
            int tag_party = 0;
            if ((err = reader.ReadI32(ref tag_party)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfMatcher.party', " + err);
                return err;
            }
            party = (EnumParty)tag_party;
            if ((err = except.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfMatcher.except', " + err);
                return err;
            }
            if ((err = accept.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfMatcher.accept', " + err);
                return err;
            }
            // Each list is an inner array: BeginArray enters it and GetArraySize reports how many
            // elements follow.
            if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfMatcher.filter.BeginArray', " + err);
                return err;
            }
            int filterLen = 0;
            err = reader.GetArraySize(ref filterLen);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            // Capacity only grows, so a smaller count keeps the existing capacity. A negative
            // count fails this test and the loop below does not run, which leaves an empty list.
            if (filter.Capacity < filterLen) {
                filter.Capacity = filterLen;
            }
            // Counts down the reported size and appends each string in stream order; a size of 3
            // runs three times and leaves filter with three entries, since reset cleared it first.
            for (; filterLen > 0; filterLen--) {
                string tag_filter = string.Empty;
                if ((err = reader.ReadString(ref tag_filter)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read 'ConfMatcher.filter.[]', " + err);
                    return err;
                }
                filter.Add(tag_filter);
            }
            // Closes the filter inner array so the next read continues at the ignore list.
            if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfMatcher.filter.EndArray', " + err);
                return err;
            }
            // The ignore list follows the same inner-array steps as filter.
            if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfMatcher.ignore.BeginArray', " + err);
                return err;
            }
            int ignoreLen = 0;
            err = reader.GetArraySize(ref ignoreLen);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            if (ignore.Capacity < ignoreLen) {
                ignore.Capacity = ignoreLen;
            }
            for (; ignoreLen > 0; ignoreLen--) {
                string tag_ignore = string.Empty;
                if ((err = reader.ReadString(ref tag_ignore)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read 'ConfMatcher.ignore.[]', " + err);
                    return err;
                }
                ignore.Add(tag_ignore);
            }
            if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfMatcher.ignore.EndArray', " + err);
                return err;
            }
            if ((err = reader.ReadU32(ref affect_boss)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfMatcher.affect_boss', " + err);
                return err;
            }
            if ((err = reader.ReadU32(ref only_can_be_target)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfMatcher.only_can_be_target', " + err);
                return err;
            }
            // collider_tag is the ninth and last top-level entry, matching getFieldsCount.
            if ((err = reader.ReadString(ref collider_tag)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfMatcher.collider_tag', " + err);
                return err;
            }
            return err;
        }

        /// <summary>
        /// Header count written by write. It equals the nine top-level entries that writeFields
        /// emits, with each list and each nested target counting as one entry; adding a field
        /// without changing this makes the header disagree with what is written.
        /// </summary>
        public int getFieldsCount() {
            return 9;
        }

        /// <summary>
        /// Copies other into this struct in place: scalars and strings are assigned, the nested
        /// targets copy through ConfTarget.copyFrom, and list items are appended into this
        /// instance's own lists.
        /// </summary>
        public void copyFrom(ConfMatcher other) {
            // Lists shared with other (a struct copied by assignment) are let go before reset
            // clears them.
            if (filter == other.filter) {
                filter = null;
            }
            if (ignore == other.ignore) {
                ignore = null;
            }
            // reset allocates fresh lists for any field nulled above. So when a = b left filter
            // shared, a gets a new list while b's list keeps its items for the loop below to copy.
            reset();
            tag = other.tag;
            party = other.party;
            except.copyFrom(other.except);
            accept.copyFrom(other.accept);
            // Items are appended after reset's clear, so other.filter ["x","y"] leaves filter as
            // ["x","y"] even if it held other strings before.
            for (int i = 0; other.filter != null && i < other.filter.Count; i++) {
                filter.Add(other.filter[i]);
            }
            for (int i = 0; other.ignore != null && i < other.ignore.Count; i++) {
                ignore.Add(other.ignore[i]);
            }
            affect_boss = other.affect_boss;
            only_can_be_target = other.only_can_be_target;
            collider_tag = other.collider_tag;
        }
    }

    //
    //   game.ConfSoundEffect
    //

    public class ConfSoundEffect : IMetaStruct {
        /// <summary>
        /// ConfSoundEffect has no fields. Its write emits an empty array (header count 0), its read
        /// expects one, and reset and copyFrom change nothing; ConfPitch builds on it.
        /// </summary>
        public static uint STATIC_CLASS_ID = 74759008u;

        public uint CLASS_ID() {
            return 74759008u;
        }

        public string CLASS_NAME() {
            return "ConfSoundEffect";
        }

        /// <summary>
        /// Empty because the class holds no state; ConfPitch.reset calls it first.
        /// </summary>
        public void reset() {
        }

        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// Writes nothing, so a subclass that calls base.writeFields first adds zero entries before
        /// its own.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            return err;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        /// <summary>
        /// Only resets and consumes nothing from the reader, so a derived readFields continues at
        /// the same position.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            return err;
        }

        public int getFieldsCount() {
            return 0;
        }

        public void copyFrom(ConfSoundEffect other) {
            // With no fields, copying reduces to reset; ConfPitch calls this and then assigns its
            // own fields.
            reset();
        }
    }

    //
    //   game.ConfPitch
    //

    public class ConfPitch : ConfSoundEffect, IMetaStruct {
        /// <summary>
        /// min and max start at 1 both here and in reset, so a new object and a reset one agree.
        /// </summary>
        public float min = 1f;
        public float max = 1f;
        /// <summary>
        /// steps is an unsigned count that reset sets to 0.
        /// </summary>
        public uint steps;

        /// <summary>
        /// These new members hide ConfSoundEffect's. A variable typed ConfSoundEffect binds to the
        /// base versions, which write and read no fields, while a ConfPitch-typed variable reaches
        /// these; re-listing IMetaStruct maps that interface's members for this class onto these
        /// methods.
        /// </summary>
        public new static uint STATIC_CLASS_ID = 226829380u;

        public new uint CLASS_ID() {
            return 226829380u;
        }

        public new string CLASS_NAME() {
            return "ConfPitch";
        }

        /// <summary>
        /// Calls the empty base reset first, then restores the pitch defaults: min 1, max 1, steps
        /// 0.
        /// </summary>
        public new void reset() {
            base.reset();
            min = 1f;
            max = 1f;
            steps = 0u;
        }

        public new MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// Writes the base fields first (there are none), then min, max and steps, giving the three
        /// entries getFieldsCount reports. For example min 0.9, max 1.1, steps 4 writes an array of
        /// float, float, u32.
        /// </summary>
        public new MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.WriteFloat(min)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.WriteFloat(max)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.WriteU32(steps)) != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        public new MetaIoError read(IDataReader reader) {
            MetaIoError err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        /// <summary>
        /// reset runs before base.readFields. The base call's own reset binds statically to
        /// ConfSoundEffect's empty method, so it cannot clear min, max or steps.
        /// </summary>
        public new MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = reader.ReadFloat(ref min)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfPitch.min', " + err);
                return err;
            }
            if ((err = reader.ReadFloat(ref max)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfPitch.max', " + err);
                return err;
            }
            if ((err = reader.ReadU32(ref steps)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfPitch.steps', " + err);
                return err;
            }
            return err;
        }

        /// <summary>
        /// Three own fields plus the base's zero.
        /// </summary>
        public new int getFieldsCount() {
            return 3;
        }

        /// <summary>
        /// base.copyFrom calls reset, but inside ConfSoundEffect that binds to the empty base
        /// reset, so the pitch fields assigned afterwards are not cleared again.
        /// </summary>
        public void copyFrom(ConfPitch other) {
            reset();
            base.copyFrom(other);
            min = other.min;
            max = other.max;
            steps = other.steps;
        }
    }

    //
    //   game.ConfSound
    //

    public class ConfSound : IMetaStruct {
        /// <summary>
        /// clip, chance and loop are scalars. fx holds effects written and read through
        /// MetaHelper's generic helpers, and presets holds plain strings.
        /// </summary>
        public string clip = string.Empty;
        /// <summary>
        /// chance defaults to 1 both here and in reset.
        /// </summary>
        public float chance = 1f;
        public int loop;
        /// <summary>
        /// Both lists are created at construction and reused by reset, which only clears them.
        /// </summary>
        public System.Collections.Generic.List<ConfSoundEffect> fx = new System.Collections.Generic.List<ConfSoundEffect>();
        public System.Collections.Generic.List<string> presets = new System.Collections.Generic.List<string>();

        public static uint STATIC_CLASS_ID = 43276569u;

        public uint CLASS_ID() {
            return 43276569u;
        }

        public string CLASS_NAME() {
            return "ConfSound";
        }

        public void reset() {
            clip = string.Empty;
            chance = 1f;
            loop = 0;
            if (fx == null) {
                fx = new System.Collections.Generic.List<ConfSoundEffect>();
            }
            fx.Clear();
            if (presets == null) {
                presets = new System.Collections.Generic.List<string>();
            }
            presets.Clear();
        }

        /// <summary>
        /// Outer array with header count 5, followed by the fields.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// Writes five top-level entries in order: clip, chance, loop, fx array, presets array.
        /// Each fx item goes through MetaHelper.writeGeneric rather than its own write, so that
        /// helper decides the item's encoding.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = writer.WriteString(clip)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.WriteFloat(chance)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.WriteI32(loop)) != MetaIoError.SUCCESS) {
                return err;
            }
            // A null list writes an empty inner array and the loop guard skips it.
            if ((err = writer.BeginArray(fx != null ? fx.Count : 0)) != MetaIoError.SUCCESS) {
                return err;
            }
            for (int i = 0; fx != null && i < fx.Count; i++) {
                if ((err = MetaHelper.writeGeneric(writer, fx[i])) != MetaIoError.SUCCESS) {
                    return err;
                }
            }
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.BeginArray(presets != null ? presets.Count : 0)) != MetaIoError.SUCCESS) {
                return err;
            }
            for (int i = 0; presets != null && i < presets.Count; i++) {
                if ((err = writer.WriteString(presets[i])) != MetaIoError.SUCCESS) {
                    return err;
                }
            }
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        /// <summary>
        /// Resets, then reads the five entries in write order; a failure returns early and leaves
        /// later fields at their reset values.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            if ((err = reader.ReadString(ref clip)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSound.clip', " + err);
                return err;
            }
            if ((err = reader.ReadFloat(ref chance)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSound.chance', " + err);
                return err;
            }
            if ((err = reader.ReadI32(ref loop)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSound.loop', " + err);
                return err;
            }
            if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSound.fx.BeginArray', " + err);
                return err;
            }
            int fxLen = 0;
            err = reader.GetArraySize(ref fxLen);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            if (fx.Capacity < fxLen) {
                fx.Capacity = fxLen;
            }
            for (; fxLen > 0; fxLen--) {
                // Each item is read by MetaHelper.readGeneric and then cast. A non-null result
                // that is not a ConfSoundEffect makes the cast throw InvalidCastException instead
                // of returning an error.
                ConfSoundEffect tag_fx = (ConfSoundEffect)MetaHelper.readGeneric(reader, ref err);
                // Stops at a null item or an error and returns err; items read before that point
                // stay in fx.
                if (tag_fx == null || err != MetaIoError.SUCCESS) {
                    return err;
                }
                fx.Add(tag_fx);
            }
            if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSound.fx.EndArray', " + err);
                return err;
            }
            if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSound.presets.BeginArray', " + err);
                return err;
            }
            int presetsLen = 0;
            err = reader.GetArraySize(ref presetsLen);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            if (presets.Capacity < presetsLen) {
                presets.Capacity = presetsLen;
            }
            for (; presetsLen > 0; presetsLen--) {
                string tag_presets = string.Empty;
                if ((err = reader.ReadString(ref tag_presets)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read 'ConfSound.presets.[]', " + err);
                    return err;
                }
                presets.Add(tag_presets);
            }
            if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSound.presets.EndArray', " + err);
                return err;
            }
            return err;
        }

        public int getFieldsCount() {
            return 5;
        }

        /// <summary>
        /// Copies the scalars, then gives this object its own fx entries: each is a new
        /// ConfSoundEffect filled by that class's copyFrom instead of sharing the source object.
        /// Preset strings are appended directly.
        /// </summary>
        public void copyFrom(ConfSound other) {
            reset();
            clip = other.clip;
            chance = other.chance;
            loop = other.loop;
            for (int i = 0; other.fx != null && i < other.fx.Count; i++) {
                ConfSoundEffect item = new ConfSoundEffect();
                item.copyFrom(other.fx[i]);
                fx.Add(item);
            }
            for (int i = 0; other.presets != null && i < other.presets.Count; i++) {
                presets.Add(other.presets[i]);
            }
        }
    }

    //
    //   game.ConfSoundFxPreset
    //

    public class ConfSoundFxPreset : IMetaStruct {
        /// <summary>
        /// A named list of effects, serialized as two top-level entries: name, then the fx inner
        /// array.
        /// </summary>
        public string name = string.Empty;
        public System.Collections.Generic.List<ConfSoundEffect> fx = new System.Collections.Generic.List<ConfSoundEffect>();

        public static uint STATIC_CLASS_ID = 249306084u;

        public uint CLASS_ID() {
            return 249306084u;
        }

        public string CLASS_NAME() {
            return "ConfSoundFxPreset";
        }

        public void reset() {
            name = string.Empty;
            if (fx == null) {
                fx = new System.Collections.Generic.List<ConfSoundEffect>();
            }
            fx.Clear();
        }

        /// <summary>
        /// Outer array with header count 2.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// Uses the same fx encoding as ConfSound, an inner array of items passed through
        /// MetaHelper.writeGeneric; a null list writes length 0.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = writer.WriteString(name)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.BeginArray(fx != null ? fx.Count : 0)) != MetaIoError.SUCCESS) {
                return err;
            }
            for (int i = 0; fx != null && i < fx.Count; i++) {
                if ((err = MetaHelper.writeGeneric(writer, fx[i])) != MetaIoError.SUCCESS) {
                    return err;
                }
            }
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        /// <summary>
        /// Reads name, then the fx inner array through readGeneric, stopping at a null item or an
        /// error.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            if ((err = reader.ReadString(ref name)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSoundFxPreset.name', " + err);
                return err;
            }
            if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSoundFxPreset.fx.BeginArray', " + err);
                return err;
            }
            int fxLen = 0;
            err = reader.GetArraySize(ref fxLen);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            if (fx.Capacity < fxLen) {
                fx.Capacity = fxLen;
            }
            for (; fxLen > 0; fxLen--) {
                ConfSoundEffect tag_fx = (ConfSoundEffect)MetaHelper.readGeneric(reader, ref err);
                if (tag_fx == null || err != MetaIoError.SUCCESS) {
                    return err;
                }
                fx.Add(tag_fx);
            }
            if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSoundFxPreset.fx.EndArray', " + err);
                return err;
            }
            return err;
        }

        public int getFieldsCount() {
            return 2;
        }

        /// <summary>
        /// Each fx entry becomes a new ConfSoundEffect filled through its copyFrom, so the copies
        /// share no effect objects with other.
        /// </summary>
        public void copyFrom(ConfSoundFxPreset other) {
            reset();
            name = other.name;
            for (int i = 0; other.fx != null && i < other.fx.Count; i++) {
                ConfSoundEffect item = new ConfSoundEffect();
                item.copyFrom(other.fx[i]);
                fx.Add(item);
            }
        }
    }

    //
    //   game.ConfSoundFxPresets
    //

    public class ConfSoundFxPresets : ConfBase, IMetaStruct {
        /// <summary>
        /// Holds the preset list on top of ConfBase's fields; the base fields are written and read
        /// first.
        /// </summary>
        public System.Collections.Generic.List<ConfSoundFxPreset> presets = new System.Collections.Generic.List<ConfSoundFxPreset>();

        public new static uint STATIC_CLASS_ID = 214381937u;

        public new uint CLASS_ID() {
            return 214381937u;
        }

        public new string CLASS_NAME() {
            return "ConfSoundFxPresets";
        }

        /// <summary>
        /// base.reset runs ConfBase's reset before the list is created or cleared.
        /// </summary>
        public new void reset() {
            base.reset();
            if (presets == null) {
                presets = new System.Collections.Generic.List<ConfSoundFxPreset>();
            }
            presets.Clear();
        }

        public new MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// Writes ConfBase's fields first, then presets as an inner array. Each preset is its own
        /// nested two-entry array written by ConfSoundFxPreset.write, not through the generic
        /// helper, so two presets write an inner array holding two [name, fx] arrays.
        /// </summary>
        public new MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = writer.BeginArray(presets != null ? presets.Count : 0)) != MetaIoError.SUCCESS) {
                return err;
            }
            for (int i = 0; presets != null && i < presets.Count; i++) {
                if ((err = presets[i].write(writer)) != MetaIoError.SUCCESS) {
                    return err;
                }
            }
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        public new MetaIoError read(IDataReader reader) {
            MetaIoError err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        /// <summary>
        /// Runs reset, then base.readFields, then the list; this matches writeFields, so the base
        /// entries are consumed before presets.
        /// </summary>
        public new MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSoundFxPresets.presets.BeginArray', " + err);
                return err;
            }
            int presetsLen = 0;
            err = reader.GetArraySize(ref presetsLen);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            if (presets.Capacity < presetsLen) {
                presets.Capacity = presetsLen;
            }
            // Each element gets a fresh ConfSoundFxPreset whose read consumes one nested array; a
            // failed element is logged and not added.
            for (; presetsLen > 0; presetsLen--) {
                ConfSoundFxPreset tag_presets = new ConfSoundFxPreset();
                if ((err = tag_presets.read(reader)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read 'ConfSoundFxPresets.presets.[]', " + err);
                    return err;
                }
                presets.Add(tag_presets);
            }
            if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSoundFxPresets.presets.EndArray', " + err);
                return err;
            }
            return err;
        }

        /// <summary>
        /// Header count written by write. It is a constant, so it does not follow any change in how
        /// many entries base.writeFields emits.
        /// </summary>
        public new int getFieldsCount() {
            return 3;
        }

        /// <summary>
        /// Resets, copies ConfBase's part, then fills presets with new ConfSoundFxPreset objects
        /// built by copyFrom, so the two instances share no preset objects.
        /// </summary>
        public void copyFrom(ConfSoundFxPresets other) {
            reset();
            base.copyFrom(other);
            for (int i = 0; other.presets != null && i < other.presets.Count; i++) {
                ConfSoundFxPreset item = new ConfSoundFxPreset();
                item.copyFrom(other.presets[i]);
                presets.Add(item);
            }
        }
    }

    //
    //   game.ConfAttackSoundFX
    //

    public class ConfAttackSoundFX : IMetaStruct {
        /// <summary>
        /// Seven ConfSound slots, each created up front so that readFields and copyFrom can fill
        /// them in place.
        /// </summary>
        public ConfSound attack = new ConfSound();
        public ConfSound attack_strong = new ConfSound();
        public ConfSound miss = new ConfSound();
        public ConfSound hit = new ConfSound();
        public ConfSound crit = new ConfSound();
        public ConfSound dodge = new ConfSound();
        public ConfSound block = new ConfSound();

        public static uint STATIC_CLASS_ID = 154530556u;

        public uint CLASS_ID() {
            return 154530556u;
        }

        public string CLASS_NAME() {
            return "ConfAttackSoundFX";
        }

        /// <summary>
        /// Recreates any slot that was set to null, then resets each one, so afterwards all seven
        /// exist and are empty with chance 1.
        /// </summary>
        public void reset() {
            if (attack == null) {
                attack = new ConfSound();
            }
            attack.reset();
            if (attack_strong == null) {
                attack_strong = new ConfSound();
            }
            attack_strong.reset();
            if (miss == null) {
                miss = new ConfSound();
            }
            miss.reset();
            if (hit == null) {
                hit = new ConfSound();
            }
            hit.reset();
            if (crit == null) {
                crit = new ConfSound();
            }
            crit.reset();
            if (dodge == null) {
                dodge = new ConfSound();
            }
            dodge.reset();
            if (block == null) {
                block = new ConfSound();
            }
            block.reset();
        }

        /// <summary>
        /// Outer array with header count 7, one entry per sound slot.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// Writes the seven sounds in a fixed order: attack, attack_strong, miss, hit, crit, dodge,
        /// block. Each is its own nested five-entry ConfSound array.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = attack.write(writer)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = attack_strong.write(writer)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = miss.write(writer)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = hit.write(writer)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = crit.write(writer)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = dodge.write(writer)) != MetaIoError.SUCCESS) {
                return err;
            }
            if ((err = block.write(writer)) != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) {
                return err;
            }
            return err;
        }

        /// <summary>
        /// reset makes every slot exist before it is read into. Each slot's read resets it again
        /// and consumes one nested array, and the order here matches writeFields.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            if ((err = attack.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfAttackSoundFX.attack', " + err);
                return err;
            }
            if ((err = attack_strong.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfAttackSoundFX.attack_strong', " + err);
                return err;
            }
            if ((err = miss.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfAttackSoundFX.miss', " + err);
                return err;
            }
            if ((err = hit.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfAttackSoundFX.hit', " + err);
                return err;
            }
            if ((err = crit.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfAttackSoundFX.crit', " + err);
                return err;
            }
            if ((err = dodge.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfAttackSoundFX.dodge', " + err);
                return err;
            }
            if ((err = block.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfAttackSoundFX.block', " + err);
                return err;
            }
            return err;
        }

        /// <summary>
        /// One entry per sound slot.
        /// </summary>
        public int getFieldsCount() {
            return 7;
        }

        /// <summary>
        /// reset makes every slot non-null, then each slot copies from the matching slot of other,
        /// keeping this object's ConfSound instances rather than taking other's.
        /// </summary>
        public void copyFrom(ConfAttackSoundFX other) {
            reset();
            attack.copyFrom(other.attack);
            attack_strong.copyFrom(other.attack_strong);
            miss.copyFrom(other.miss);
            hit.copyFrom(other.hit);
            crit.copyFrom(other.crit);
            dodge.copyFrom(other.dodge);
            block.copyFrom(other.block);
        }
    }
}
