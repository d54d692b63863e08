/*
 * Holds a chest definition and serializes it the same way as the other ProtoBase types. write
 * frames writeFields in an array whose header is getFieldsCount, and read frames readFields, which
 * reads the values back after ProtoBase's fields in the same fixed order. Scripts go through
 * MetaHelper's generic write and read so that derived script types survive the round trip.
 * readFields and copyFrom call reset first, so they replace the lists' contents instead of adding
 * to them.
 */
using System;
using System.Collections.Generic;



namespace game
{
    
    public class ProtoChest : ProtoBase, IMetaStruct
    {
        public ProtoChest()
        {
        }
        
        /// <summary>
        /// Same value that CLASS_ID() returns; keep the two literals equal.
        /// </summary>
        public static uint STATIC_CLASS_ID = 2266467;
        
        public string prefab = string.Empty;
        
        public List<ScriptBase> script = new List<ScriptBase>();
        
        public List<ConfLootGenerateParam> loot_gen = new List<ConfLootGenerateParam>();
        
        public uint with_friend = 0;
        
        public uint CLASS_ID() { return 2266467; }
        public string CLASS_NAME() { return "ProtoChest"; }
        
        /// <summary>
        /// Clears in place: each list is recreated only when null and otherwise emptied, and
        /// with_friend returns to 0, as in its initializer.
        /// </summary>
        public void reset()
        {
            base.reset();
            prefab = string.Empty;
            if(script == null) { script = new List<ScriptBase>();}
            script.Clear();
            if(loot_gen == null) { loot_gen = new List<ConfLootGenerateParam>();}
            loot_gen.Clear();
            with_friend = 0U;
        }
        
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret;
            uint fieldCount = (uint)getFieldsCount();
            ret = writer.BeginArray(fieldCount);
            if(ret != MetaIoError.SUCCESS) { return ret; }
            
            ret = writeFields(writer);
            if(ret != MetaIoError.SUCCESS) { return ret; }
            
            return writer.EndArray();
        }
        
        /// <summary>
        /// The order here defines the wire layout that readFields follows: prefab, the script
        /// array, the loot_gen array, then with_friend. A null list is written as an empty array.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret;
            if((ret = base.writeFields(writer))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteString(prefab))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.BeginArray(script==null?0:(uint)script.Count))!=MetaIoError.SUCCESS) { return ret; }
            for(int i=0;script!=null&&i<script.Count;i++)
            {
                // Scripts are written through MetaHelper.writeGeneric so that readFields can get
                // them back with readGeneric.
                if((ret = MetaHelper.writeGeneric(writer, script[i]))!=MetaIoError.SUCCESS) { return ret; }
            }
            if((ret = writer.EndArray())!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.BeginArray(loot_gen==null?0:(uint)loot_gen.Count))!=MetaIoError.SUCCESS) { return ret; }
            for(int i=0;loot_gen!=null&&i<loot_gen.Count;i++)
            {
                if((ret = loot_gen[i].write(writer))!=MetaIoError.SUCCESS) { return ret; }
            }
            if((ret = writer.EndArray())!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteU32(with_friend))!=MetaIoError.SUCCESS) { return ret; }
            return ret;
        }
        
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if(ret != MetaIoError.SUCCESS) { return ret; }
            ret = readFields(reader);
            if(ret != MetaIoError.SUCCESS) { return ret; }
            ret = reader.EndArray();
            if(ret != MetaIoError.SUCCESS) { return ret; }
            return ret;
        }
        
        /// <summary>
        /// After reset and the ProtoBase fields, each value is read in writeFields order. A failure
        /// returns at once, and the fields not yet reached stay at their reset defaults.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            reset();
            
            if((ret = base.readFields(reader))!=MetaIoError.SUCCESS) {return ret;}
            if((ret=reader.ReadString(ref prefab))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoChest.prefab', " + ret);
                return ret;
            }
            if((ret=reader.BeginArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoChest.script.BeginArray', " + ret);
                return ret;
            }
            {
                Int32 arrCount = 0;
                // The count from GetArraySize raises the list's capacity when it is larger. Each
                // pass then takes one element from readGeneric; a null element or a non-SUCCESS
                // status returns ret without a log line here.
                if((ret = reader.GetArraySize(ref arrCount))!= MetaIoError.SUCCESS) {return ret;}
                if(script.Capacity<arrCount) { script.Capacity=arrCount; }
                for(;arrCount>0; --arrCount)
                {
                    ScriptBase val= new ScriptBase();
                    if((val= (ScriptBase)MetaHelper.readGeneric(reader, out ret))==null || ret != MetaIoError.SUCCESS)
                    {
                        return ret;
                    }
                    script.Add(val);
                }
            }
            if((ret=reader.EndArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoChest.script.EndArray', " + ret);
                return ret;
            }
            if((ret=reader.BeginArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoChest.loot_gen.BeginArray', " + ret);
                return ret;
            }
            {
                Int32 arrCount = 0;
                if((ret = reader.GetArraySize(ref arrCount))!= MetaIoError.SUCCESS) {return ret;}
                if(loot_gen.Capacity<arrCount) { loot_gen.Capacity=arrCount; }
                for(;arrCount>0; --arrCount)
                {
                    // Each loot entry is a new ConfLootGenerateParam, filled by its own read.
                    ConfLootGenerateParam val= new ConfLootGenerateParam();
                    if((ret= val.read(reader))!=MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ProtoChest.loot_gen.[]', " + ret);
                        return ret;
                    }
                    loot_gen.Add(val);
                }
            }
            if((ret=reader.EndArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoChest.loot_gen.EndArray', " + ret);
                return ret;
            }
            if((ret=reader.ReadU32(ref with_friend))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoChest.with_friend', " + ret);
                return ret;
            }
            return ret;
        }
        
        /// <summary>
        /// 9 is the header length: the 4 fields declared here plus the ones written by
        /// base.writeFields. It must change together with writeFields.
        /// </summary>
        public int getFieldsCount()
        {
            return 9;
        }
        
        /// <summary>
        /// Deep copy: after reset, each script is rebuilt as its runtime type and filled through a
        /// dynamic copyFrom call, and each loot entry is copied into a new object, so the two
        /// chests share no list elements.
        /// </summary>
        public void copyFrom(ProtoChest other)
        {
            reset();
            base.copyFrom(other);
            prefab = other.prefab;
            for(int i=0;other.script!=null&&i<other.script.Count;++i)
            {
                // CreateInstance needs a public parameterless constructor on the script's runtime
                // type.
                var val = (ScriptBase)System.Activator.CreateInstance(other.script[i].GetType());
                ((dynamic)val).copyFrom((dynamic)other.script[i]);
                script.Add(val);
            }
            for(int i=0;other.loot_gen!=null&&i<other.loot_gen.Count;++i)
            {
                var val = new ConfLootGenerateParam();
                val.copyFrom(other.loot_gen[i]);
                loot_gen.Add(val);
            }
            with_friend = other.with_friend;
        }
    }
}
