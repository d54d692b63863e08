/*
 * Script_Eval holds a list of ConfEvalOpcode entries and an expression string, and serializes them
 * after the ScriptBase fields. The list is written as its own nested array: a count followed by
 * each opcode's array, then the expression string. readFields reverses this after reset has
 * emptied the list. copyFrom builds a new ConfEvalOpcode for each entry, so the two scripts do not
 * share opcode objects.
 */
using System;
using System.Collections.Generic;

namespace game
{
    public class Script_Eval : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 53930471;

        public new uint CLASS_ID() { return 53930471; } 
        public new string CLASS_NAME() { return "Script_Eval"; }

        public new void reset()
        {
            base.reset();
            // Recreates the list if it was nulled and then clears it, so reads and copies append
            // to an empty list instead of after old entries.
            if(bytecode == null)
            {
                bytecode = new List<ConfEvalOpcode>();
            }
            bytecode.Clear();
            expression = string.Empty;
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError res;
            if((res = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS)
            {
                return res;
            }
            if((res = writeFields(writer)) != MetaIoError.SUCCESS)
            {
                return res;
            }
            return writer.EndArray();
        }

        public new MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }
            // A null list is written as an empty nested array of size 0, so it reads back as an
            // empty list.
            if((err = writer.BeginArray(bytecode != null ? bytecode.Count : 0)) != MetaIoError.SUCCESS) { return err; }
            for (int i0 = 0; bytecode != null && (i0 < bytecode.Count); ++i0)
            {
                if((err = ((IMetaStruct)bytecode[i0]).write(writer)) != MetaIoError.SUCCESS) { return err; }
            }
            if((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
            if((err = writer.WriteString(expression)) != MetaIoError.SUCCESS) { return err; }
            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if(result != MetaIoError.SUCCESS)
            {
                return result;
            }

            result = readFields(reader);
            if(result != MetaIoError.SUCCESS)
            {
                return result;
            }

            result = reader.EndArray();
            if(result != MetaIoError.SUCCESS)
            {
                return result;
            }

            return result;
        }

        public new MetaIoError readFields(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            reset();
            if((result = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return result;
            }
            if((result = reader.BeginArray()) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_Eval.bytecode.BeginArray', " + result);
                return result;
            }
            else
            {
                Int32 bytecode_count = 0;
                // A failed size query returns without a log entry, unlike the other failures in
                // this method.
                if((result = reader.GetArraySize(ref bytecode_count)) != MetaIoError.SUCCESS) { return result; }
                // Raising capacity up front avoids repeated growth. For a count of 3, a Capacity
                // below 3 becomes 3; a zero or negative count leaves Capacity unchanged and skips
                // the loop.
                if(bytecode.Capacity < bytecode_count)
                {
                    bytecode.Capacity = bytecode_count;
                }
                // Counts down the reported size, reading one opcode per pass into a fresh
                // instance. A failure returns at once, leaving the opcodes read so far in the
                // list.
                for(; bytecode_count > 0; --bytecode_count)
                {
                    ConfEvalOpcode tmp = new ConfEvalOpcode();
                    if((result = tmp.read(reader)) != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'Script_Eval.bytecode.[]', " + result);
                        return result;
                    }
                    bytecode.Add(tmp);
                }
            }
            if((result = reader.EndArray()) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_Eval.bytecode.EndArray', " + result);
                return result;
            }
            if((result = reader.ReadString(ref expression)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_Eval.expression', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            // Two own fields: the bytecode array counts as one and the expression as the other.
            return 2;
        }

        public void copyFrom(Script_Eval other)
        {
            this.reset();
            base.copyFrom(other);
            // A null other.bytecode is treated as empty, leaving this list cleared by reset.
            for (int i0 = 0; other.bytecode != null && (i0 < other.bytecode.Count); ++i0)
            {
                ConfEvalOpcode tmp = new ConfEvalOpcode();
                tmp.copyFrom(other.bytecode[i0]);
                this.bytecode.Add(tmp);
            }
            this.expression = other.expression;
        }

        public List<ConfEvalOpcode> bytecode = new List<ConfEvalOpcode>();
        public string expression = string.Empty;
    }
}
