/*
 * Holds five serializable records: a time span with a format selector, a billing reference made of
 * a group string and an index, an offer record with text, icons, a priority, a time span, linked
 * billing references, scripts and a tag, a record holding a list of uint values, and bundle info
 * with a checksum and client version bounds. Each type writes itself as one array whose entries
 * are its fields in a fixed order, and reads them back in that same order. writeFields, readFields
 * and getFieldsCount must therefore change together. readFields and copyFrom both begin with
 * reset, so a reused instance never keeps old list items. Types deriving from ConfBase handle the
 * base entries before their own, both when writing and when reading.
 */
using System.Collections.Generic;
using game;
using game.scripts;

namespace game {
    /// <summary>
    /// A five-entry record: two strings, a raw string, a format number and a list of strings. The
    /// raw property chooses between the raw string and the list.
    /// </summary>
    public class ConfOfferTimeSpan : IMetaStruct {
        /// <summary>
        /// Must stay equal to the literal returned by CLASS_ID. That method does not read this
        /// field, so changing only one of them makes the two disagree.
        /// </summary>
        public static uint STATIC_CLASS_ID = 117278469;
        /// <summary>
        /// A freshly constructed instance holds the enum member whose value is 0. Only reset, which
        /// readFields and copyFrom also run, sets RAW_STRING explicitly.
        /// </summary>
        public EnumOfferTimeFormat format;
        public string start_var = string.Empty; // 起始时间\n生死簿value变量（选该填）\nformat==CONST_VALUE:  格式为 \"%Y/%m/%d %H:%M:%S\" 表示起始时间\nformat==FROM_HISTORY:  格式为 \n范例:\n次数：task_times_logicDay_1011.value\n时间：task_time_1011.value
        public string end_var = string.Empty; // 结束时间 格式

        /// <summary>
        /// Returns a literal instead of STATIC_CLASS_ID. Assigning a new value to the static field
        /// does not change what this method returns.
        /// </summary>
        public uint CLASS_ID() {
            return 117278469;
        }

        public string CLASS_NAME() {
            return "ConfOfferTimeSpan";
        }

        /// <summary>
        /// Backing string for raw, and the one that is serialized. When it is non-empty it takes
        /// precedence over __raw in the getter.
        /// </summary>
        public string _raw = string.Empty;
        /// <summary>
        /// The getter passes _raw to MetaHelper.L_T when _raw has at least one character, and
        /// otherwise passes the __raw list to MetaHelper.L_FromList. The setter only replaces _raw
        /// and leaves __raw alone. Assigning a non-empty string therefore hides the list from the
        /// getter, and assigning an empty string makes the getter use the list again.
        /// </summary>
        public string raw {
            get {
               return (_raw.Length > 0) ? MetaHelper.L_T(_raw) : MetaHelper.L_FromList(__raw);
            }
            set {
                _raw = value;
            }
        }
        /// <summary>
        /// Fallback list for raw. It is written as a nested array after format. write and copyFrom
        /// tolerate it being null, but readFields adds to it directly, so it must be non-null
        /// there; the reset at the start of readFields ensures that.
        /// </summary>
        public System.Collections.Generic.List<string> __raw = new System.Collections.Generic.List<string>()    ;

        /// <summary>
        /// Restores the defaults that a read or a copy starts from. The list keeps its object and
        /// is only cleared, or it is recreated if it was set to null, so later code can add to it
        /// without a null check.
        /// </summary>
        public void reset() {
            start_var = string.Empty;
            end_var = string.Empty;
            _raw = string.Empty;
            format = EnumOfferTimeFormat.RAW_STRING;
            if (__raw == null) {
                __raw = new System.Collections.Generic.List<string>();
            } else {
                __raw.Clear();
            }
        }

        /// <summary>
        /// Wraps the fields in an array that declares getFieldsCount entries. If an inner write
        /// fails, the method returns at once and the enclosing array is never closed.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError e = writer.BeginArray(getFieldsCount());
            if (e != MetaIoError.SUCCESS) {
                 return e;
            }
            e = writeFields(writer);
            if (e != MetaIoError.SUCCESS) {
                 return e;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// The wire order is start_var, end_var, _raw, format and then the __raw array, which makes
        /// five entries. readFields expects exactly this sequence, so reordering one side breaks
        /// the other.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError e = MetaIoError.SUCCESS;
            if ((e = writer.WriteString(start_var)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteString(end_var)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteString(_raw)) != MetaIoError.SUCCESS) {
                return e;
            }
            // The enum goes out as its underlying integer. Renumbering enum members changes how
            // stored data reads back.
            if ((e = writer.WriteI32((int)format)) != MetaIoError.SUCCESS) {
                return e;
            }
            // A null list is written as an empty array, and the loop condition then skips the
            // elements. For example, __raw = ["a","b"] becomes a nested array of size 2 with two
            // strings, and it counts as a single entry of the outer array.
            if ((e = writer.BeginArray(__raw != null ? __raw.Count : 0)) != MetaIoError.SUCCESS) {
                return e;
            }
            for (int i = 0; __raw != null && i < __raw.Count; ++i) {
                if ((e = writer.WriteString(__raw[i])) != MetaIoError.SUCCESS) {
                    return e;
                }
            }
            if ((e = writer.EndArray()) != MetaIoError.SUCCESS) {
                return e;
            }

            return e;
        }

        /// <summary>
        /// Mirror of write: it opens the outer array, reads the five entries, then requires the
        /// array to close. Any error code is passed back unchanged.
        /// </summary>
        public MetaIoError read(IDataReader reader) {
            MetaIoError e = MetaIoError.SUCCESS;
            e = reader.BeginArray();
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            e = readFields(reader);
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            e = reader.EndArray();
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            return e;
        }

        /// <summary>
        /// Reads in the same order that writeFields uses. On failure it logs the field name and
        /// returns. Fields read before the failure keep their new values, and the rest keep their
        /// reset defaults.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError e = MetaIoError.SUCCESS;
            // Clears the previous contents first. Without this, the string items below would be
            // appended after whatever __raw already held.
            reset();
            if ((e = reader.ReadString(ref start_var)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfOfferTimeSpan.start_var', " + e);
                return e;
            }
            if ((e = reader.ReadString(ref end_var)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfOfferTimeSpan.end_var', " + e);
                return e;
            }
            if ((e = reader.ReadString(ref _raw)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfOfferTimeSpan._raw', " + e);
                return e;
            }
            // ReadI32 needs an int by reference, so the value is read into a local and converted
            // afterwards.
            int temp_format = 0;
            if ((e = reader.ReadI32(ref temp_format)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfOfferTimeSpan.format', " + e);
                return e;
            }
            // The cast keeps whatever integer was stored, including one that matches no named
            // member of EnumOfferTimeFormat.
            format = (EnumOfferTimeFormat)temp_format;
            if ((e = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfOfferTimeSpan.__raw.BeginArray', " + e);
                return e;
            }
            int size___raw = 0;
            // Unlike the other steps, a failure here returns the error without logging it.
            if ((e = reader.GetArraySize(ref size___raw)) != MetaIoError.SUCCESS) {
                return e;
            }
            // Grows capacity once up front to avoid repeated reallocation while adding. Capacity
            // is never shrunk, and a size of zero or less leaves it untouched.
            if (__raw.Capacity < size___raw) {
                __raw.Capacity = size___raw;
            }
            // Counts the size down to zero, so a size of 0 or less adds nothing. Each element is
            // read into a new local before it is appended.
            for (; size___raw > 0; --size___raw) {
                string temp___raw = string.Empty;
                if ((e = reader.ReadString(ref temp___raw)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read 'ConfOfferTimeSpan.__raw.[]', " + e);
                    return e;
                }
                __raw.Add(temp___raw);
            }
            if ((e = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfOfferTimeSpan.__raw.EndArray', " + e);
                return e;
            }

            return e;
        }

        /// <summary>
        /// Must equal the number of top-level entries that writeFields emits: four scalars plus the
        /// nested __raw array make 5.
        /// </summary>
        public int getFieldsCount() {
            return 5 ;
        }

        /// <summary>
        /// Copies by value into this instance. The strings are shared, which is harmless because
        /// strings are immutable. The list gets new entries after reset has emptied it, so
        /// this.__raw never aliases other.__raw. Passing a null argument throws.
        /// </summary>
        public void copyFrom(ConfOfferTimeSpan other) {
            reset();
            start_var = other.start_var;
            end_var = other.end_var;
            _raw = other._raw;
            format = other.format;
           for (int i = 0; other.__raw != null  && i < other.__raw.Count; ++i) {
               __raw.Add(other.__raw[i]);
           }
        }

    }

    /// <summary>
    /// A two-entry record made of a group string and an unsigned index. It is serialized as a
    /// nested array wherever a parent holds it.
    /// </summary>
    public class ConfBillingItemRef : IMetaStruct {
        public static uint STATIC_CLASS_ID = 217579476;

        public uint CLASS_ID() {
            return 217579476;
        }

        public string CLASS_NAME() {
            return "ConfBillingItemRef";
        }

        public uint index;
        public string group_id = string.Empty; // billing type

        /// <summary>
        /// Only scalar fields, so reset just restores the empty string and zero.
        /// </summary>
        public void reset() {
            group_id = string.Empty;
            index = 0;
        }

        public MetaIoError write(IDataWriter writer) {
            MetaIoError e = writer.BeginArray(getFieldsCount());
            if (e != MetaIoError.SUCCESS) {
                 return e;
            }
            e = writeFields(writer);
            if (e != MetaIoError.SUCCESS) {
                 return e;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// On the wire, group_id comes before index, even though the fields are declared the other
        /// way round. The order is set here, not by the declarations.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError e = MetaIoError.SUCCESS;
            if ((e = writer.WriteString(group_id)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteU32(index)) != MetaIoError.SUCCESS) {
                return e;
            }

            return e;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError e = MetaIoError.SUCCESS;
            e = reader.BeginArray();
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            e = readFields(reader);
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            e = reader.EndArray();
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            return e;
        }

        public MetaIoError readFields(IDataReader reader) {
            MetaIoError e = MetaIoError.SUCCESS;
            reset();
            if ((e = reader.ReadString(ref group_id)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfBillingItemRef.group_id', " + e);
                return e;
            }
            if ((e = reader.ReadU32(ref index)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfBillingItemRef.index', " + e);
                return e;
            }

            return e;
        }

        /// <summary>
        /// One string plus one U32, which makes 2 entries.
        /// </summary>
        public int getFieldsCount() {
            return 2 ;
        }

        /// <summary>
        /// Both fields are values or immutable strings, so after this call the two instances share
        /// no mutable state.
        /// </summary>
        public void copyFrom(ConfBillingItemRef other) {
            reset();
            group_id = other.group_id;
            index = other.index;
        }

    }

    /// <summary>
    /// Offer record built on ConfBase. It adds three localizable texts, three display strings,
    /// priority, a nested time span, a list of billing references, a list of polymorphic scripts, a
    /// tag, and the three lists used as text fallbacks.
    /// </summary>
    public class ConfSpecialOffer : ConfBase, IMetaStruct {
        public static uint STATIC_CLASS_ID = 6984852;

        public uint CLASS_ID() {
            return 6984852;
        }

        public string CLASS_NAME() {
            return "ConfSpecialOffer";
        }

        /// <summary>
        /// Backing strings for title, description and extra_info. The getters use the same rule as
        /// ConfOfferTimeSpan.raw: a non-empty backing string goes through MetaHelper.L_T, and an
        /// empty one falls back to the matching __ list through MetaHelper.L_FromList.
        /// </summary>
        public string _title = string.Empty;
        public string title {
            get {
               return (_title.Length > 0) ? MetaHelper.L_T(_title) : MetaHelper.L_FromList(__title);
            }
            set {
                _title = value;
            }
        }
        public string _description = string.Empty;
        public string description {
            get {
               return (_description.Length > 0) ? MetaHelper.L_T(_description) : MetaHelper.L_FromList(__description);
            }
            set {
                _description = value;
            }
        }
        public string _extra_info = string.Empty;
        public string extra_info {
            get {
               return (_extra_info.Length > 0) ? MetaHelper.L_T(_extra_info) : MetaHelper.L_FromList(__extra_info);
            }
            set {
                _extra_info = value;
            }
        }
        public string icon_atlas = string.Empty; // 显示特价礼包时, 主页icon用的图集
        public string icon_sprite = string.Empty; // 用的图片
        public string info_panel = string.Empty; // 用的panel

        public int priority; // 优先级 权重越小 优先级越高 当出现互斥时 只显示 优先级高的
        /// <summary>
        /// Owned by this offer and reused: reset and copyFrom modify this same object rather than
        /// replacing it, unless it was null.
        /// </summary>
        public ConfOfferTimeSpan time_span = new ConfOfferTimeSpan(); // 开启时间 未配置可以同时激活~
        /// <summary>
        /// Elements are serialized as nested arrays. readFields and copyFrom always create fresh
        /// ConfBillingItemRef objects, so this list never shares elements with another offer.
        /// </summary>
        public System.Collections.Generic.List<ConfBillingItemRef> related_billing_items = new System.Collections.Generic.List<ConfBillingItemRef>(); // 关联礼包档位 如果其中任何一个买了 礼包就不需要显示了
        /// <summary>
        /// Declared as ScriptBase, but elements can be subclasses. That is why writing, reading and
        /// copying go through type-aware helpers instead of a fixed element type.
        /// </summary>
        public System.Collections.Generic.List<ScriptBase> script = new System.Collections.Generic.List<ScriptBase>()    ; // scriptblocks to execute after applying this offer
        public int tag; // 标记独立id
        /// <summary>
        /// Fallback lists for the three text properties. They are written last, after tag, in the
        /// order title, description and extra_info.
        /// </summary>
        public System.Collections.Generic.List<string> __title = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> __description = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> __extra_info = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Runs base.reset first, then clears each collection in place or recreates it if it is
        /// null. The nested time span is reset in place as well, so code holding a reference to it
        /// sees the cleared values.
        /// </summary>
        public void reset() {
            base.reset();
            _title = string.Empty;
            _description = string.Empty;
            _extra_info = string.Empty;
            icon_atlas = string.Empty;
            icon_sprite = string.Empty;
            info_panel = string.Empty;
            priority = 0;
            if (time_span == null) {
                time_span = new ConfOfferTimeSpan();
            } else {
                time_span.reset();
            }
            if (related_billing_items == null) {
                related_billing_items = new System.Collections.Generic.List<ConfBillingItemRef>();
            } else {
                related_billing_items.Clear();
            }
            if (script == null) {
                script = new System.Collections.Generic.List<ScriptBase>();
            } else {
                script.Clear();
            }
            tag = 0;
            if (__title == null) {
                __title = new System.Collections.Generic.List<string>();
            } else {
                __title.Clear();
            }
            if (__description == null) {
                __description = new System.Collections.Generic.List<string>();
            } else {
                __description.Clear();
            }
            if (__extra_info == null) {
                __extra_info = new System.Collections.Generic.List<string>();
            } else {
                __extra_info.Clear();
            }
        }

        /// <summary>
        /// Same outer-array wrapping as the other types. The declared count comes from
        /// getFieldsCount and must match what writeFields actually emits.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError e = writer.BeginArray(getFieldsCount());
            if (e != MetaIoError.SUCCESS) {
                 return e;
            }
            e = writeFields(writer);
            if (e != MetaIoError.SUCCESS) {
                 return e;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// The base entries go first, followed by this class's fourteen entries. readFields reads
        /// base.readFields first for the same reason.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError e = MetaIoError.SUCCESS;
            if ((e = base.writeFields(writer)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteString(_title)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteString(_description)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteString(_extra_info)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteString(icon_atlas)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteString(icon_sprite)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteString(info_panel)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteI32(priority)) != MetaIoError.SUCCESS) {
                return e;
            }
            // time_span.write opens and closes its own array, so the whole time span counts as one
            // entry here.
            if ((e = time_span.write(writer)) != MetaIoError.SUCCESS) {
                return e;
            }
            // Written as an array of nested arrays: two billing references produce an array of
            // size 2 whose elements are each a two-entry array.
            if ((e = writer.BeginArray(related_billing_items != null ? related_billing_items.Count : 0)) != MetaIoError.SUCCESS) {
                return e;
            }
            for (int i = 0; related_billing_items != null && i < related_billing_items.Count; ++i) {
                if ((e = related_billing_items[i].write(writer)) != MetaIoError.SUCCESS) {
                    return e;
                }
            }
            if ((e = writer.EndArray()) != MetaIoError.SUCCESS) {
                return e;
            }
            // Each script goes through MetaHelper.writeGeneric instead of a method on ScriptBase.
            // That lets the reading side rebuild elements through MetaHelper.readGeneric, which
            // returns an object that is then cast.
            if ((e = writer.BeginArray(script != null ? script.Count : 0)) != MetaIoError.SUCCESS) {
                return e;
            }
            for (int i = 0; script != null && i < script.Count; ++i) {
                if ((e = MetaHelper.writeGeneric(writer, script[i])) != MetaIoError.SUCCESS) {
                    return e;
                }
            }
            if ((e = writer.EndArray()) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteI32(tag)) != MetaIoError.SUCCESS) {
                return e;
            }
            // A null list is written as an empty array, as with every list in this file.
            if ((e = writer.BeginArray(__title != null ? __title.Count : 0)) != MetaIoError.SUCCESS) {
                return e;
            }
            for (int i = 0; __title != null && i < __title.Count; ++i) {
                if ((e = writer.WriteString(__title[i])) != MetaIoError.SUCCESS) {
                    return e;
                }
            }
            if ((e = writer.EndArray()) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.BeginArray(__description != null ? __description.Count : 0)) != MetaIoError.SUCCESS) {
                return e;
            }
            for (int i = 0; __description != null && i < __description.Count; ++i) {
                if ((e = writer.WriteString(__description[i])) != MetaIoError.SUCCESS) {
                    return e;
                }
            }
            if ((e = writer.EndArray()) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.BeginArray(__extra_info != null ? __extra_info.Count : 0)) != MetaIoError.SUCCESS) {
                return e;
            }
            for (int i = 0; __extra_info != null && i < __extra_info.Count; ++i) {
                if ((e = writer.WriteString(__extra_info[i])) != MetaIoError.SUCCESS) {
                    return e;
                }
            }
            if ((e = writer.EndArray()) != MetaIoError.SUCCESS) {
                return e;
            }

            return e;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError e = MetaIoError.SUCCESS;
            e = reader.BeginArray();
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            e = readFields(reader);
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            e = reader.EndArray();
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            return e;
        }

        /// <summary>
        /// Mirror of writeFields: reset, base entries, the fourteen own entries, and finally the
        /// three fallback lists. A failure stops the read and leaves the remaining fields at their
        /// reset values.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError e = MetaIoError.SUCCESS;
            // Clearing must come before base.readFields. Running reset afterwards would wipe out
            // the base fields that were just read.
            reset();
            if ((e = base.readFields(reader)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = reader.ReadString(ref _title)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer._title', " + e);
                return e;
            }
            if ((e = reader.ReadString(ref _description)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer._description', " + e);
                return e;
            }
            if ((e = reader.ReadString(ref _extra_info)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer._extra_info', " + e);
                return e;
            }
            if ((e = reader.ReadString(ref icon_atlas)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.icon_atlas', " + e);
                return e;
            }
            if ((e = reader.ReadString(ref icon_sprite)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.icon_sprite', " + e);
                return e;
            }
            if ((e = reader.ReadString(ref info_panel)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.info_panel', " + e);
                return e;
            }
            if ((e = reader.ReadI32(ref priority)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.priority', " + e);
                return e;
            }
            // time_span.read consumes the nested array itself, including its BeginArray and
            // EndArray. It also resets the time span before filling it.
            if ((e = time_span.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.time_span', " + e);
                return e;
            }
            if ((e = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.related_billing_items.BeginArray', " + e);
                return e;
            }
            int size_related_billing_items = 0;
            if ((e = reader.GetArraySize(ref size_related_billing_items)) != MetaIoError.SUCCESS) {
                return e;
            }
            if (related_billing_items.Capacity < size_related_billing_items) {
                related_billing_items.Capacity = size_related_billing_items;
            }
            for (; size_related_billing_items > 0; --size_related_billing_items) {
                // A new object is created for each element, so the list entries never share state
                // with each other.
                ConfBillingItemRef temp_related_billing_items = new ConfBillingItemRef();
                if ((e = temp_related_billing_items.read(reader)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read 'ConfSpecialOffer.related_billing_items.[]', " + e);
                    return e;
                }
                related_billing_items.Add(temp_related_billing_items);
            }
            if ((e = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.related_billing_items.EndArray', " + e);
                return e;
            }
            if ((e = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.script.BeginArray', " + e);
                return e;
            }
            int size_script = 0;
            if ((e = reader.GetArraySize(ref size_script)) != MetaIoError.SUCCESS) {
                return e;
            }
            if (script.Capacity < size_script) {
                script.Capacity = size_script;
            }
            for (; size_script > 0; --size_script) {
                ScriptBase temp_script = new ScriptBase();
                // MetaHelper.readGeneric decides which object to build from the data and reports
                // problems through e. The cast to ScriptBase throws InvalidCastException if the
                // returned object is not a ScriptBase.
                temp_script = (ScriptBase)MetaHelper.readGeneric(reader, ref e);
                // Reading stops on a null result or on a non-success code. This step does no
                // logging of its own.
                if ((temp_script == null) || (e != MetaIoError.SUCCESS)) {
                    return e;
                }
                script.Add(temp_script);
            }
            if ((e = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.script.EndArray', " + e);
                return e;
            }
            // Read after the script array, matching the position that writeFields gives it.
            if ((e = reader.ReadI32(ref tag)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.tag', " + e);
                return e;
            }
            if ((e = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.__title.BeginArray', " + e);
                return e;
            }
            int size___title = 0;
            if ((e = reader.GetArraySize(ref size___title)) != MetaIoError.SUCCESS) {
                return e;
            }
            if (__title.Capacity < size___title) {
                __title.Capacity = size___title;
            }
            for (; size___title > 0; --size___title) {
                string temp___title = string.Empty;
                if ((e = reader.ReadString(ref temp___title)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read 'ConfSpecialOffer.__title.[]', " + e);
                    return e;
                }
                __title.Add(temp___title);
            }
            if ((e = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.__title.EndArray', " + e);
                return e;
            }
            if ((e = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.__description.BeginArray', " + e);
                return e;
            }
            int size___description = 0;
            if ((e = reader.GetArraySize(ref size___description)) != MetaIoError.SUCCESS) {
                return e;
            }
            if (__description.Capacity < size___description) {
                __description.Capacity = size___description;
            }
            for (; size___description > 0; --size___description) {
                string temp___description = string.Empty;
                if ((e = reader.ReadString(ref temp___description)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read 'ConfSpecialOffer.__description.[]', " + e);
                    return e;
                }
                __description.Add(temp___description);
            }
            if ((e = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.__description.EndArray', " + e);
                return e;
            }
            if ((e = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.__extra_info.BeginArray', " + e);
                return e;
            }
            int size___extra_info = 0;
            if ((e = reader.GetArraySize(ref size___extra_info)) != MetaIoError.SUCCESS) {
                return e;
            }
            if (__extra_info.Capacity < size___extra_info) {
                __extra_info.Capacity = size___extra_info;
            }
            for (; size___extra_info > 0; --size___extra_info) {
                string temp___extra_info = string.Empty;
                if ((e = reader.ReadString(ref temp___extra_info)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read 'ConfSpecialOffer.__extra_info.[]', " + e);
                    return e;
                }
                __extra_info.Add(temp___extra_info);
            }
            if ((e = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffer.__extra_info.EndArray', " + e);
                return e;
            }

            return e;
        }

        /// <summary>
        /// Must equal the number of top-level entries that writeFields emits. Fourteen of them come
        /// from this class after base.writeFields, so adding or removing a field here means
        /// changing this number.
        /// </summary>
        public int getFieldsCount() {
            return 16 ;
        }

        /// <summary>
        /// Builds a deep copy, apart from the immutable strings. Billing references are copied into
        /// new objects, scripts are recreated with their runtime type, and the time span is copied
        /// in place.
        /// </summary>
        public void copyFrom(ConfSpecialOffer other) {
            reset();
            base.copyFrom(other);
            _title = other._title;
            _description = other._description;
            _extra_info = other._extra_info;
            icon_atlas = other.icon_atlas;
            icon_sprite = other.icon_sprite;
            info_panel = other.info_panel;
            priority = other.priority;
            // Copies into the existing time_span, which reset has just cleared. The two offers do
            // not end up sharing the ConfOfferTimeSpan instance.
            time_span.copyFrom(other.time_span);
            for (int i = 0; other.related_billing_items != null && i < other.related_billing_items.Count; ++i) {
                // A new reference is created for each source element, so changing the copy does
                // not affect other.
                ConfBillingItemRef temp_related_billing_items = new ConfBillingItemRef();
               temp_related_billing_items.copyFrom(other.related_billing_items[i]);
               related_billing_items.Add(temp_related_billing_items);
            }
            for (int i = 0; other.script != null && i < other.script.Count; ++i) {
                // Activator.CreateInstance needs a public parameterless constructor on each script
                // subclass, and a null element in other.script throws when GetType is called on
                // it.
                ScriptBase temp_script = (ScriptBase)System.Activator.CreateInstance(other.script[i].GetType());
               // Each copy is a new object of the source element's subclass, filled by its copyFrom.
               ((dynamic)temp_script).copyFrom((dynamic)other.script[i]);
               script.Add(temp_script);
            }
            // tag is read after the script array and copied after it here, but order does not
            // matter for a copy.
            tag = other.tag;
           for (int i = 0; other.__title != null  && i < other.__title.Count; ++i) {
               __title.Add(other.__title[i]);
           }
           for (int i = 0; other.__description != null  && i < other.__description.Count; ++i) {
               __description.Add(other.__description[i]);
           }
           for (int i = 0; other.__extra_info != null  && i < other.__extra_info.Count; ++i) {
               __extra_info.Add(other.__extra_info[i]);
           }
        }

    }

    /// <summary>
    /// ConfBase record with a single list of uint values, serialized as one nested array after the
    /// base entries.
    /// </summary>
    public class ConfSpecialOffers : ConfBase, IMetaStruct {
        public static uint STATIC_CLASS_ID = 204272322;

        public uint CLASS_ID() {
            return 204272322;
        }

        public string CLASS_NAME() {
            return "ConfSpecialOffers";
        }

        /// <summary>
        /// Written and read as U32 values. A null list is written as an empty array, and reset
        /// replaces a null list with a new one.
        /// </summary>
        public System.Collections.Generic.List<uint> auto_register = new System.Collections.Generic.List<uint>()    ;

        public void reset() {
            base.reset();
            if (auto_register == null) {
                auto_register = new System.Collections.Generic.List<uint>();
            } else {
                auto_register.Clear();
            }
        }

        public MetaIoError write(IDataWriter writer) {
            MetaIoError e = writer.BeginArray(getFieldsCount());
            if (e != MetaIoError.SUCCESS) {
                 return e;
            }
            e = writeFields(writer);
            if (e != MetaIoError.SUCCESS) {
                 return e;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// Writes the base entries, then one array of U32 values. For example, [3,7] becomes a
        /// nested array of size 2.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError e = MetaIoError.SUCCESS;
            if ((e = base.writeFields(writer)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.BeginArray(auto_register != null ? auto_register.Count : 0)) != MetaIoError.SUCCESS) {
                return e;
            }
            for (int i = 0; auto_register != null && i < auto_register.Count; ++i) {
                if ((e = writer.WriteU32(auto_register[i])) != MetaIoError.SUCCESS) {
                    return e;
                }
            }
            if ((e = writer.EndArray()) != MetaIoError.SUCCESS) {
                return e;
            }

            return e;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError e = MetaIoError.SUCCESS;
            e = reader.BeginArray();
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            e = readFields(reader);
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            e = reader.EndArray();
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            return e;
        }

        /// <summary>
        /// Reset, then the base entries, then the U32 array. A failure partway through leaves the
        /// values read before it in the list.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError e = MetaIoError.SUCCESS;
            reset();
            if ((e = base.readFields(reader)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffers.auto_register.BeginArray', " + e);
                return e;
            }
            int size_auto_register = 0;
            if ((e = reader.GetArraySize(ref size_auto_register)) != MetaIoError.SUCCESS) {
                return e;
            }
            if (auto_register.Capacity < size_auto_register) {
                auto_register.Capacity = size_auto_register;
            }
            for (; size_auto_register > 0; --size_auto_register) {
                uint temp_auto_register = 0;
                if ((e = reader.ReadU32(ref temp_auto_register)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read 'ConfSpecialOffers.auto_register.[]', " + e);
                    return e;
                }
                auto_register.Add(temp_auto_register);
            }
            if ((e = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfSpecialOffers.auto_register.EndArray', " + e);
                return e;
            }

            return e;
        }

        /// <summary>
        /// Must match the top-level entries from writeFields. This class contributes a single array
        /// after base.writeFields.
        /// </summary>
        public int getFieldsCount() {
            return 3 ;
        }

        /// <summary>
        /// Copies each value after reset, so the two lists hold the same numbers but are separate
        /// List objects.
        /// </summary>
        public void copyFrom(ConfSpecialOffers other) {
            reset();
            base.copyFrom(other);
           for (int i = 0; other.auto_register != null  && i < other.auto_register.Count; ++i) {
               auto_register.Add(other.auto_register[i]);
           }
        }

    }

    /// <summary>
    /// ConfBase record with two unsigned values and two float version bounds. The last bound may be
    /// missing from the data without failing the read.
    /// </summary>
    public class ConfExternalConfigBundleInfo : ConfBase, IMetaStruct {
        public static uint STATIC_CLASS_ID = 257901048;

        public uint CLASS_ID() {
            return 257901048;
        }

        public string CLASS_NAME() {
            return "ConfExternalConfigBundleInfo";
        }

        /// <summary>
        /// Stored and serialized as a U32 rather than a bool, so values other than 0 and 1 are kept
        /// as they are.
        /// </summary>
        public uint use_lz4; // 是否使用lz4压缩
        public uint checksum; // 校验码
        public float required_client_ver; // 最低客户端版本号（含）
        public float max_client_ver; // 最高客户端版本号（含），用于某些仅在特定版本中才需要下载的包

        /// <summary>
        /// Zeroes all four values. The 0f set here is what max_client_ver keeps when the data has
        /// no entry for it.
        /// </summary>
        public void reset() {
            base.reset();
            use_lz4 = 0;
            checksum = 0;
            required_client_ver = 0f;
            max_client_ver = 0f;
        }

        public MetaIoError write(IDataWriter writer) {
            MetaIoError e = writer.BeginArray(getFieldsCount());
            if (e != MetaIoError.SUCCESS) {
                 return e;
            }
            e = writeFields(writer);
            if (e != MetaIoError.SUCCESS) {
                 return e;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// Writes the base entries, then use_lz4, checksum, required_client_ver and max_client_ver
        /// in that order. max_client_ver is always written, even though reading treats it as
        /// optional.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError e = MetaIoError.SUCCESS;
            if ((e = base.writeFields(writer)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteU32(use_lz4)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteU32(checksum)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteFloat(required_client_ver)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = writer.WriteFloat(max_client_ver)) != MetaIoError.SUCCESS) {
                return e;
            }

            return e;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError e = MetaIoError.SUCCESS;
            e = reader.BeginArray();
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            e = readFields(reader);
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            e = reader.EndArray();
            if (e != MetaIoError.SUCCESS) {
                return e;
            }
            return e;
        }

        /// <summary>
        /// Reads in the same order as writeFields. Every field except the last fails the whole read
        /// on error.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError e = MetaIoError.SUCCESS;
            reset();
            if ((e = base.readFields(reader)) != MetaIoError.SUCCESS) {
                return e;
            }
            if ((e = reader.ReadU32(ref use_lz4)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfExternalConfigBundleInfo.use_lz4', " + e);
                return e;
            }
            if ((e = reader.ReadU32(ref checksum)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfExternalConfigBundleInfo.checksum', " + e);
                return e;
            }
            if ((e = reader.ReadFloat(ref required_client_ver)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ConfExternalConfigBundleInfo.required_client_ver', " + e);
                return e;
            }
            // If the reader reports DATA_MISSING for this last entry, the method logs a warning
            // and returns SUCCESS, and max_client_ver stays at 0f from reset. Any other error is
            // logged and returned. The tolerance only works because this is the final field; a new
            // field added after it would be read from the wrong position.
            if ((e = reader.ReadFloat(ref max_client_ver)) != MetaIoError.SUCCESS) {
                if (e == MetaIoError.DATA_MISSING) {
                    MetaHelper.LogWarn("Missing optional field'ConfExternalConfigBundleInfo.max_client_ver'");
                    return MetaIoError.SUCCESS;
                } else {
                    MetaHelper.LogError("Failed read 'ConfExternalConfigBundleInfo.max_client_ver', " + e);
                    return e;
                }
            }

            return e;
        }

        /// <summary>
        /// Must match the top-level entries from writeFields. This class writes four after
        /// base.writeFields.
        /// </summary>
        public int getFieldsCount() {
            return 6 ;
        }

        /// <summary>
        /// All four fields are values, so after reset and base.copyFrom the copy shares no mutable
        /// state with other through these fields.
        /// </summary>
        public void copyFrom(ConfExternalConfigBundleInfo other) {
            reset();
            base.copyFrom(other);
            use_lz4 = other.use_lz4;
            checksum = other.checksum;
            required_client_ver = other.required_client_ver;
            max_client_ver = other.max_client_ver;
        }

    }

}
