/*
 * Defines script step records that derive from ScriptBase and implement IMetaStruct, each holding
 * a few configuration values and moving them through IDataWriter and IDataReader as one array per
 * record. Every class follows the same path. write opens an array sized by getFieldsCount, and
 * writeFields emits the base fields and then the class's own fields in a fixed order. read mirrors
 * this through readFields, which first calls reset so that any field it does not reach keeps its
 * default. Each step returns the first non-SUCCESS MetaIoError it meets, readFields also logs
 * which field failed, and copyFrom resets, copies the base state, then copies each field, using
 * copyFrom for nested ConfTarget and ConfVarName values.
 */
using meta;
using System.Diagnostics.CodeAnalysis;
namespace game 
{
   /// <summary>
   /// Holds a target, a path string, a recurse value and three ConfVarName entries. On the wire its
   /// own fields follow the base fields in the order target, path, recurse, var_pos, var_rot,
   /// var_scl, which is not the order they are declared in.
   /// </summary>
   public class Script_GetChildTransform : game.ScriptBase, IMetaStruct
   {
       public Script_GetChildTransform() { }
       /// <summary>
       /// This field is public, static and writable, but CLASS_ID returns its own literal rather
       /// than reading it, so a change here must be repeated there for the two to agree.
       /// </summary>
       public static uint STATIC_CLASS_ID = 207071705;
       public uint CLASS_ID()
       {
           return 207071705;
       }
       
       public string CLASS_NAME()
       {
           // Returns the class name as a fixed literal, so renaming the class does not change this
           // string.
           return "Script_GetChildTransform";
       }
       
       public uint recurse;
       public game.ConfTarget target = new game.ConfTarget();
       public string path = string.Empty;
       /// <summary>
       /// The three ConfVarName fields start as fresh instances and are later reset or copied into
       /// in place rather than replaced.
       /// </summary>
       public game.ConfVarName var_pos = new game.ConfVarName();
       public game.ConfVarName var_rot = new game.ConfVarName();
       public game.ConfVarName var_scl = new game.ConfVarName();
       
       public void reset()
       {
           base.reset();
           target = default(game.ConfTarget);
           target.reset();
           path = string.Empty;
           recurse = 0;
           // Each ConfVarName is re-created only if it is null and is then reset. A non-null
           // instance is reused, so any code holding a reference to it sees the cleared values.
           if(null == var_pos)
           {
               var_pos = new game.ConfVarName();
           }
           var_pos.reset();
           if(null == var_rot)
           {
               var_rot = new game.ConfVarName();
           }
           var_rot.reset();
           if(null == var_scl)
           {
               var_scl = new game.ConfVarName();
           }
           var_scl.reset();
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           // The array size given to the writer is getFieldsCount, which is 6 here, and
           // writeFields then writes the base fields inside the same array as well.
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           // Returns EndArray's result directly, so a failure while closing the array reaches the
           // caller just as a field failure would.
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           // Base fields go first, and readFields reads them in the same place. Moving any line
           // here without moving the matching line in readFields misaligns every field after it.
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           err = target.write(writer);
           if(err != MetaIoError.SUCCESS) return err;
           err = writer.WriteString(path);
           if(err != MetaIoError.SUCCESS) return err;
           err = writer.WriteU32(recurse);
           if(err != MetaIoError.SUCCESS) return err;
           err = var_pos.write(writer);
           if(err != MetaIoError.SUCCESS) return err;
           err = var_rot.write(writer);
           if(err != MetaIoError.SUCCESS) return err;
           err = var_scl.write(writer);
           if(err != MetaIoError.SUCCESS) return err;
           // err is always SUCCESS at this point, because each failure above has already returned.
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           // When reading, BeginArray takes no count, so readFields must consume the fields in
           // exactly the write order before EndArray is checked.
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           // EndArray is reached only after every field read succeeded. An earlier failure returns
           // before it, with the reader still inside the array.
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           // reset runs before anything is read. If a read fails partway, the fields read earlier
           // keep their new values and the later ones keep their defaults. For example, a failure
           // on recurse leaves var_pos, var_rot and var_scl all cleared.
           this.reset();
           // A base failure is returned here without logging. Only this class's own fields produce
           // a LogError message.
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = target.read(reader);
           // The message names the class and the field and appends the error code, and then that
           // same error is returned unchanged.
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_GetChildTransform.target', " + err); return err; }
           err = reader.ReadString(ref path);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_GetChildTransform.path', " + err); return err; }
           err = reader.ReadU32(ref recurse);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_GetChildTransform.recurse', " + err); return err; }
           err = var_pos.read(reader);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_GetChildTransform.var_pos', " + err); return err; }
           err = var_rot.read(reader);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_GetChildTransform.var_rot', " + err); return err; }
           err = var_scl.read(reader);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_GetChildTransform.var_scl', " + err); return err; }
           return err;
       }
       
       public int getFieldsCount()
       {
            // Counts only target, path, recurse and the three var_ fields. It has to change
            // together with writeFields and readFields whenever one of them gains or loses a
            // field.
            return 6;
       }
       public void copyFrom(game.Script_GetChildTransform other)
       {
           // Resetting first means no earlier state survives where the copy does not overwrite it.
           // other must not be null, since its fields are dereferenced below.
           reset();
           base.copyFrom(other);
           // Nested values are copied through their own copyFrom into the existing instances. path
           // is shared by reference, which has no effect on the source because C# strings are
           // immutable.
           target.copyFrom(other.target);
           path = other.path;
           recurse = other.recurse;
           var_pos.copyFrom(other.var_pos);
           var_rot.copyFrom(other.var_rot);
           var_scl.copyFrom(other.var_scl);
       }
   }

   /// <summary>
   /// Carries a path string and two unsigned values, enable and is_shield, which are written after
   /// the base fields in that order.
   /// </summary>
   public class Script_EnableWeaponChild : game.ScriptBase, IMetaStruct
   {
       public Script_EnableWeaponChild() { }
       public static uint STATIC_CLASS_ID = 173467513;
       public uint CLASS_ID()
       {
           return 173467513;
       }
       
       public string CLASS_NAME()
       {
           return "Script_EnableWeaponChild";
       }
       
       public string path = string.Empty;
       /// <summary>
       /// enable starts at 1 both here and in reset, so a new or reset instance holds 1 until a
       /// read or copy supplies another value.
       /// </summary>
       public uint enable = 1;
       public uint is_shield = 0;
       
       public void reset()
       {
           base.reset();
           path = string.Empty;
           enable = 1;
           is_shield = 0;
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           // The array size comes from getFieldsCount, which is 3 here.
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           // Write order is path, enable, is_shield, and readFields must consume them in the same
           // order.
           err = writer.WriteString(path);
           if(err != MetaIoError.SUCCESS) return err;
           err = writer.WriteU32(enable);
           if(err != MetaIoError.SUCCESS) return err;
           err = writer.WriteU32(is_shield);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           // Because reset runs first, a read that fails on enable leaves is_shield at 0 rather
           // than at its previous value.
           this.reset();
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.ReadString(ref path);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_EnableWeaponChild.path', " + err); return err; }
           err = reader.ReadU32(ref enable);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_EnableWeaponChild.enable', " + err); return err; }
           err = reader.ReadU32(ref is_shield);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_EnableWeaponChild.is_shield', " + err); return err; }
           return err;
       }
       
       public int getFieldsCount()
       {
            // Counts path, enable and is_shield only.
            return 3;
       }
       public void copyFrom(game.Script_EnableWeaponChild other)
       {
           // reset runs first, and then every field is overwritten from other. A null other throws
           // NullReferenceException, at the latest when other.path is read.
           reset();
           base.copyFrom(other);
           path = other.path;
           enable = other.enable;
           is_shield = other.is_shield;
       }
   }

   /// <summary>
   /// Wraps one signed 32-bit opts value, written after the base fields.
   /// </summary>
   public class Script_LootPickupOpts : game.ScriptBase, IMetaStruct
   {
       public Script_LootPickupOpts() { }
       public static uint STATIC_CLASS_ID = 216379687;
       public uint CLASS_ID()
       {
           return 216379687;
       }
       
       public string CLASS_NAME()
       {
           return "Script_LootPickupOpts";
       }
       
       /// <summary>
       /// Written with WriteI32 and read back with ReadI32, and reset returns it to 0.
       /// </summary>
       public int opts;
       
       public void reset()
       {
           base.reset();
           opts = 0;
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           err = writer.WriteI32(opts);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           // reset runs before the read, so no value from an earlier read or copy carries into
           // this one.
           this.reset();
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.ReadI32(ref opts);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_LootPickupOpts.opts', " + err); return err; }
           return err;
       }
       
       public int getFieldsCount()
       {
            // Counts only opts.
            return 1;
       }
       public void copyFrom(game.Script_LootPickupOpts other)
       {
           reset();
           base.copyFrom(other);
           opts = other.opts;
       }
   }

   /// <summary>
   /// Declares no fields of its own. Every method only forwards to ScriptBase, and the written
   /// array holds just the base fields.
   /// </summary>
   public class Script_WaitInteractionTrigger : game.ScriptBase, IMetaStruct
   {
       public Script_WaitInteractionTrigger() { }
       public static uint STATIC_CLASS_ID = 6393456;
       public uint CLASS_ID()
       {
           return 6393456;
       }
       
       public string CLASS_NAME()
       {
           return "Script_WaitInteractionTrigger";
       }
       
       
       public void reset()
       {
           base.reset();
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           // getFieldsCount gives 0 for this class, and writeFields still emits the base fields
           // between BeginArray and EndArray.
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           this.reset();
           // With no fields of its own, the result is whatever base.readFields returns after the
           // reset.
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public int getFieldsCount()
       {
            return 0;
       }
       public void copyFrom(game.Script_WaitInteractionTrigger other)
       {
           reset();
           base.copyFrom(other);
       }
   }

   /// <summary>
   /// Adds a single name string after the base fields.
   /// </summary>
   public class Script_CheckInteractionTrigger : game.ScriptBase, IMetaStruct
   {
       public Script_CheckInteractionTrigger() { }
       public static uint STATIC_CLASS_ID = 207039249;
       public uint CLASS_ID()
       {
           return 207039249;
       }
       
       public string CLASS_NAME()
       {
           return "Script_CheckInteractionTrigger";
       }
       
       /// <summary>
       /// Starts empty and reset restores the empty string. copyFrom shares other's string
       /// reference.
       /// </summary>
       public string name = string.Empty;
       
       public void reset()
       {
           base.reset();
           name = string.Empty;
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           err = writer.WriteString(name);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           this.reset();
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           // If ReadString fails, the error is logged with the field name and returned. name was
           // already emptied by reset before this read.
           err = reader.ReadString(ref name);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_CheckInteractionTrigger.name', " + err); return err; }
           return err;
       }
       
       public int getFieldsCount()
       {
            // Counts only name.
            return 1;
       }
       public void copyFrom(game.Script_CheckInteractionTrigger other)
       {
           reset();
           base.copyFrom(other);
           name = other.name;
       }
   }

   /// <summary>
   /// A record with no fields of its own. reset, writeFields, readFields and copyFrom only call
   /// into ScriptBase.
   /// </summary>
   public class Script_ShowMap : game.ScriptBase, IMetaStruct
   {
       public Script_ShowMap() { }
       public static uint STATIC_CLASS_ID = 45175553;
       public uint CLASS_ID()
       {
           return 45175553;
       }
       
       public string CLASS_NAME()
       {
           return "Script_ShowMap";
       }
       
       
       public void reset()
       {
           base.reset();
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           // Opens an array declared with 0 entries and lets writeFields emit the base fields into
           // it.
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           this.reset();
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public int getFieldsCount()
       {
            return 0;
       }
       public void copyFrom(game.Script_ShowMap other)
       {
           reset();
           // Only base state is copied, since this class has nothing of its own to copy.
           base.copyFrom(other);
       }
   }

   /// <summary>
   /// Another record with no fields of its own. Its serialized form is just the ScriptBase fields
   /// inside one array.
   /// </summary>
   public class Script_ShowPotionShop : game.ScriptBase, IMetaStruct
   {
       public Script_ShowPotionShop() { }
       public static uint STATIC_CLASS_ID = 267485604;
       public uint CLASS_ID()
       {
           return 267485604;
       }
       
       public string CLASS_NAME()
       {
           return "Script_ShowPotionShop";
       }
       
       
       public void reset()
       {
           base.reset();
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           // read still checks BeginArray and EndArray around the base fields, so the stream must
           // hold an array even though this class adds nothing to it.
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           this.reset();
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public int getFieldsCount()
       {
            return 0;
       }
       public void copyFrom(game.Script_ShowPotionShop other)
       {
           reset();
           base.copyFrom(other);
       }
   }

   /// <summary>
   /// Has no fields of its own. Its type, CLASS_ID and CLASS_NAME are all that set it apart from
   /// the other field-less records here.
   /// </summary>
   public class Script_ShowShop : game.ScriptBase, IMetaStruct
   {
       public Script_ShowShop() { }
       /// <summary>
       /// Keep this equal to the literal returned by CLASS_ID.
       /// </summary>
       public static uint STATIC_CLASS_ID = 118426313;
       public uint CLASS_ID()
       {
           return 118426313;
       }
       
       public string CLASS_NAME()
       {
           return "Script_ShowShop";
       }
       
       
       public void reset()
       {
           base.reset();
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           this.reset();
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public int getFieldsCount()
       {
            return 0;
       }
       public void copyFrom(game.Script_ShowShop other)
       {
           reset();
           base.copyFrom(other);
       }
   }

   /// <summary>
   /// No fields of its own. All serialization and copying is done by ScriptBase inside this class's
   /// array.
   /// </summary>
   public class Script_ShowTavern : game.ScriptBase, IMetaStruct
   {
       public Script_ShowTavern() { }
       public static uint STATIC_CLASS_ID = 199126149;
       public uint CLASS_ID()
       {
           return 199126149;
       }
       
       public string CLASS_NAME()
       {
           return "Script_ShowTavern";
       }
       
       
       public void reset()
       {
           base.reset();
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           this.reset();
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public int getFieldsCount()
       {
            return 0;
       }
       public void copyFrom(game.Script_ShowTavern other)
       {
           reset();
           base.copyFrom(other);
       }
   }

   /// <summary>
   /// Carries one EnumItemList value, stored on the wire as a signed 32-bit integer after the base
   /// fields.
   /// </summary>
   public class Script_ShowCraft : game.ScriptBase, IMetaStruct
   {
       public Script_ShowCraft() { }
       public static uint STATIC_CLASS_ID = 236427026;
       public uint CLASS_ID()
       {
           return 236427026;
       }
       
       public string CLASS_NAME()
       {
           return "Script_ShowCraft";
       }
       
       /// <summary>
       /// Has no initializer, so a newly constructed instance holds the enum's zero value until
       /// reset sets it to CRAFTING.
       /// </summary>
       public game.EnumItemList type;
       
       public void reset()
       {
           base.reset();
           type = game.EnumItemList.CRAFTING;
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           // The enum is cast to int for writing, and readFields reverses this with a cast back.
           err = writer.WriteI32((int)type);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           this.reset();
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           // The value is read into a temporary int because ReadI32 takes a ref int, not a ref to
           // the enum.
           int typeField = 0;
           err = reader.ReadI32(ref typeField);
           // On failure type keeps CRAFTING from reset, because the assignment below is skipped.
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_ShowCraft.type', " + err); return err; }
           // The cast accepts any int, so a value with no matching EnumItemList member is stored
           // as it is rather than rejected.
           type = (game.EnumItemList)typeField;
           return err;
       }
       
       public int getFieldsCount()
       {
            return 1;
       }
       public void copyFrom(game.Script_ShowCraft other)
       {
           reset();
           base.copyFrom(other);
           type = other.type;
       }
   }

   /// <summary>
   /// No fields of its own. Each method delegates to ScriptBase, and getFieldsCount reports 0.
   /// </summary>
   public class Script_ShowStorage : game.ScriptBase, IMetaStruct
   {
       public Script_ShowStorage() { }
       public static uint STATIC_CLASS_ID = 184763018;
       public uint CLASS_ID()
       {
           return 184763018;
       }
       
       public string CLASS_NAME()
       {
           return "Script_ShowStorage";
       }
       
       
       public void reset()
       {
           base.reset();
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           this.reset();
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public int getFieldsCount()
       {
            return 0;
       }
       public void copyFrom(game.Script_ShowStorage other)
       {
           reset();
           base.copyFrom(other);
       }
   }

   /// <summary>
   /// Holds a ConfTarget subject, a float percent and an EnumCompareOp. After the base fields the
   /// wire order is subject, percent, op, while the declaration order is percent, op, subject.
   /// </summary>
   public class Script_CheckHealthRel : game.ScriptBase, IMetaStruct
   {
       public Script_CheckHealthRel() { }
       public static uint STATIC_CLASS_ID = 81419577;
       public uint CLASS_ID()
       {
           return 81419577;
       }
       
       public string CLASS_NAME()
       {
           return "Script_CheckHealthRel";
       }
       
       public float percent;
       /// <summary>
       /// Has no initializer, so it holds the enum's zero value until reset assigns EQ.
       /// </summary>
       public game.EnumCompareOp op;
       public game.ConfTarget subject = new game.ConfTarget();
       
       public void reset()
       {
           base.reset();
           subject = default(game.ConfTarget);
           subject.reset();
           percent = 0;
           op = game.EnumCompareOp.EQ;
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           err = subject.write(writer);
           if(err != MetaIoError.SUCCESS) return err;
           // percent is written as a float. Nothing in this class limits its range, so any float
           // value, negative or large, is written as given.
           err = writer.WriteFloat(percent);
           if(err != MetaIoError.SUCCESS) return err;
           err = writer.WriteI32((int)op);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           this.reset();
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = subject.read(reader);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_CheckHealthRel.subject', " + err); return err; }
           err = reader.ReadFloat(ref percent);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_CheckHealthRel.percent', " + err); return err; }
           // op goes through a temporary int for the same ref-type reason as type in
           // Script_ShowCraft. On failure op stays EQ from reset.
           int opField = 0;
           err = reader.ReadI32(ref opField);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_CheckHealthRel.op', " + err); return err; }
           // Any int is accepted by the cast, whether or not it matches an EnumCompareOp member.
           op = (game.EnumCompareOp)opField;
           return err;
       }
       
       public int getFieldsCount()
       {
            return 3;
       }
       public void copyFrom(game.Script_CheckHealthRel other)
       {
           reset();
           base.copyFrom(other);
           // subject is copied through ConfTarget.copyFrom into the existing instance, while
           // percent and op are plain value copies.
           subject.copyFrom(other.subject);
           percent = other.percent;
           op = other.op;
       }
   }

   /// <summary>
   /// Adds one ui_prefab string after the base fields.
   /// </summary>
   public class Script_WaitForUIGone : game.ScriptBase, IMetaStruct
   {
       public Script_WaitForUIGone() { }
       public static uint STATIC_CLASS_ID = 123836374;
       public uint CLASS_ID()
       {
           return 123836374;
       }
       
       public string CLASS_NAME()
       {
           return "Script_WaitForUIGone";
       }
       
       public string ui_prefab = string.Empty;
       
       public void reset()
       {
           base.reset();
           ui_prefab = string.Empty;
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           err = writer.WriteString(ui_prefab);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           this.reset();
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           // If this read fails, the error is logged and returned, and ui_prefab was already
           // emptied by reset beforehand.
           err = reader.ReadString(ref ui_prefab);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_WaitForUIGone.ui_prefab', " + err); return err; }
           return err;
       }
       
       public int getFieldsCount()
       {
            return 1;
       }
       public void copyFrom(game.Script_WaitForUIGone other)
       {
           reset();
           base.copyFrom(other);
           // The string reference is shared with other, which does not matter because strings are
           // immutable.
           ui_prefab = other.ui_prefab;
       }
   }

   /// <summary>
   /// Carries two strings, ui_prefab and then ui_child, written and read in that order after the
   /// base fields.
   /// </summary>
   public class Script_IsActiveUI : game.ScriptBase, IMetaStruct
   {
       public Script_IsActiveUI() { }
       public static uint STATIC_CLASS_ID = 45686856;
       public uint CLASS_ID()
       {
           return 45686856;
       }
       
       public string CLASS_NAME()
       {
           return "Script_IsActiveUI";
       }
       
       public string ui_prefab = string.Empty;
       public string ui_child = string.Empty;
       
       public void reset()
       {
           base.reset();
           ui_prefab = string.Empty;
           ui_child = string.Empty;
       }
       
       public MetaIoError write(IDataWriter writer)
       {
           var err = writer.BeginArray(getFieldsCount());
           if (err != MetaIoError.SUCCESS) return err;
           err = writeFields(writer);
           if (err != MetaIoError.SUCCESS) return err;
           return writer.EndArray();
       }
       
       public MetaIoError writeFields(IDataWriter writer)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = base.writeFields(writer);
           if(err != MetaIoError.SUCCESS) return err;
           // ui_prefab comes before ui_child. Swapping these two writes without swapping the two
           // reads would exchange the values on a round trip.
           err = writer.WriteString(ui_prefab);
           if(err != MetaIoError.SUCCESS) return err;
           err = writer.WriteString(ui_child);
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError read(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           err = reader.BeginArray();
           if(err != MetaIoError.SUCCESS) return err;
           err = readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.EndArray();
           if(err != MetaIoError.SUCCESS) return err;
           return err;
       }
       
       public MetaIoError readFields(IDataReader reader)
       {
           MetaIoError err = MetaIoError.SUCCESS;
           this.reset();
           err = base.readFields(reader);
           if(err != MetaIoError.SUCCESS) return err;
           err = reader.ReadString(ref ui_prefab);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_IsActiveUI.ui_prefab', " + err); return err; }
           // This read is reached only if ui_prefab was read. A failure here leaves ui_prefab as
           // read and ui_child empty from reset.
           err = reader.ReadString(ref ui_child);
           if(err != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_IsActiveUI.ui_child', " + err); return err; }
           return err;
       }
       
       public int getFieldsCount()
       {
            // Counts ui_prefab and ui_child.
            return 2;
       }
       public void copyFrom(game.Script_IsActiveUI other)
       {
           reset();
           base.copyFrom(other);
           ui_prefab = other.ui_prefab;
           ui_child = other.ui_child;
       }
   }
}
