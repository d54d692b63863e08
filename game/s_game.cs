/*
 * Defines request and response messages that turn their public fields into an array-shaped
 * encoding through IDataWriter and back through IDataReader. write opens an array whose header is
 * getFieldsCount, has writeFields emit each field in declaration order, and closes the array. read
 * does the same in reverse with BeginArray, readFields and EndArray. readFields and copyFrom both
 * call reset first, so a reused instance never keeps old values, and list fields are rebuilt one
 * element at a time through the element type's own read or copyFrom. Each step stops at the first
 * MetaIoError that is not SUCCESS and returns it.
 */
using System;
using System.Collections.Generic;
using MsgPack;
using MsgPack.Serialization;

namespace game
{
    /// <summary>
    /// Response with an error code, a list of DataPending entries, a DataWorld and a version. On
    /// read, the last two are optional, so a payload that ends right after the item list still
    /// parses.
    /// </summary>
    public class RPC_RSP_GET_PENDINGS : IMetaStruct
    {
        /// <summary>
        /// Stored as an int on the wire. The read casts the integer back without checking that it
        /// names a defined EnumRpcError member, so an unknown code comes through as its raw value.
        /// </summary>
        public game.EnumRpcError error;
        /// <summary>
        /// Starts non-null, and reset creates a new list if it was set to null, so readFields and
        /// copyFrom can call Add on it without a check.
        /// </summary>
        public List<game.DataPending> items = new List<game.DataPending>();
        /// <summary>
        /// Kept non-null by the initialiser and by reset, because writeFields, readFields and
        /// copyFrom call its methods without testing it first.
        /// </summary>
        public game.DataWorld world = new game.DataWorld();
        /// <summary>
        /// Left at 0 when the payload ends before it, or before world.
        /// </summary>
        public uint version;
        public RPC_RSP_GET_PENDINGS()
        {
        }
        /// <summary>
        /// Must stay equal to the value CLASS_ID returns; change both together.
        /// </summary>
        public new static uint STATIC_CLASS_ID = 261818592;
        public uint CLASS_ID()
        {
            return 261818592;
        }
        public string CLASS_NAME()
        {
            return "RPC_RSP_GET_PENDINGS";
        }
        /// <summary>
        /// Resets the containers in place rather than replacing them. items is emptied and world is
        /// reset, so any reference to them held elsewhere still points at this instance's data.
        /// </summary>
        public void reset()
        {
            this.error = game.EnumRpcError.SUCCESS;
            if (this.items == null)
            {
                this.items = new List<game.DataPending>();
            }
            this.items.Clear();
            if (this.world == null)
            {
                this.world = new game.DataWorld();
            }
            this.world.reset();
            this.version = 0;
        }
        /// <summary>
        /// Counts the top-level values that writeFields emits: error, the items array, world and
        /// version make 4. If a field is added or removed, this must change too, or the array
        /// header will not match the values that follow it.
        /// </summary>
        public int getFieldsCount()
        {
            return 4;

        }

        /// <summary>
        /// With two items, this writes an array header of 4, the error integer, an inner header of
        /// 2 followed by the two DataPending encodings, then world, then the version, and finally
        /// the closing EndArray.
        /// </summary>
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = writer.BeginArray(getFieldsCount());
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = writeFields(writer);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            // The EndArray result is returned as is, so a failure while closing the array still
            // reaches the caller.
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            if (MetaIoError.SUCCESS != (ret = writer.WriteI32((int)this.error)))
            {
                return ret;
            }
            // A null list is written as an empty array. The header gets 0 and the loop condition
            // skips every pass, so the field still takes its one slot in the outer array.
            if (MetaIoError.SUCCESS != (ret = writer.BeginArray(null == this.items ? 0 : this.items.Count)))
            {
                return ret;
            }
            for (var i0 = 0; null != this.items && i0 < this.items.Count; i0++)
            {
                // Each element writes itself. The first element that fails stops the rest of the
                // list and every field after it.
                if (MetaIoError.SUCCESS != (ret = this.items[i0].write(writer)))
                {
                    return ret;
                }
            }
            if (MetaIoError.SUCCESS != (ret = writer.EndArray()))
            {
                return ret;
            }
            // world is always written, even though readFields accepts it as missing.
            if (MetaIoError.SUCCESS != (ret = this.world.write(writer)))
            {
                return ret;
            }
            // version is the last value inside the outer array, which makes four, matching
            // getFieldsCount.
            if (MetaIoError.SUCCESS != (ret = writer.WriteU32(this.version)))
            {
                return ret;
            }

            return ret;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            // Mirrors write: open the outer array, read the fields, then consume the closing
            // marker. If readFields fails, EndArray is never reached and the reader is left inside
            // the array.
            ret = reader.BeginArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = readFields(reader);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = reader.EndArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return ret;
        }

        //如果返回MetaIoError.DATA_MISSING则说明只读取了部分字段
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            // reset runs first so values from an earlier read or copy never mix with new ones. It
            // also gives the defaults to fields that an early optional return below skips.
            this.reset();
            {
                // The enum goes through a temporary int because ReadI32 takes an int by reference,
                // and an enum field cannot be passed in its place.
                var value_error = 0;
                if (MetaIoError.SUCCESS != (ret = reader.ReadI32(ref value_error)))
                {
                    MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS.error', "+ret);
                    return ret;
                }
                this.error = (game.EnumRpcError)value_error;
            }
            if (MetaIoError.SUCCESS != (ret = reader.BeginArray()))
            {
                MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS.items.BeginArray', "+ret);
                return ret;
            }
            int sz_items = 0;
            // The element count is requested after BeginArray has opened the list. A failure here
            // returns without logging, unlike the steps around it.
            if (MetaIoError.SUCCESS != (ret = reader.GetArraySize(ref sz_items)))
            {
                return ret;
            }
            // A new element is built for each entry and added only after it reads successfully. A
            // failing element is never added, but the elements read before it stay in items.
            for (var i0 = 0; i0 < sz_items; i0++)
            {
                var element_items = new game.DataPending();
                if (MetaIoError.SUCCESS != (ret = element_items.read(reader)))
                {
                    MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS.items.[]', "+ret);
                    return ret;
                }
                this.items.Add(element_items);
            }
            if (MetaIoError.SUCCESS != (ret = reader.EndArray()))
            {
                MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS.items.EndArray', "+ret);
                return ret;
            }
            // DATA_MISSING from world becomes SUCCESS with a warning, and version is then not read
            // at all. For example, a payload with only error and items leaves world reset and
            // version at 0.
            if (MetaIoError.SUCCESS != (ret = this.world.read(reader)))
            {
                if (MetaIoError.DATA_MISSING == ret)
                {
                    MetaHelper.LogWarn("Missing optional field'RPC_RSP_GET_PENDINGS.world'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS.world', "+ret);
                return ret;
            }
            // Optional in the same way as world: a missing version is logged as a warning and
            // reported as SUCCESS, keeping the 0 that reset set.
            if (MetaIoError.SUCCESS != (ret = reader.ReadU32(ref this.version)))
            {
                if (MetaIoError.DATA_MISSING == ret)
                {
                    MetaHelper.LogWarn("Missing optional field'RPC_RSP_GET_PENDINGS.version'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS.version', "+ret);
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// Deep copy: each DataPending is cloned through its own copyFrom instead of sharing the
        /// reference, and world is copied into the existing instance. other itself must not be
        /// null, but a null other.items counts as empty.
        /// </summary>
        public void copyFrom(RPC_RSP_GET_PENDINGS other)
        {
            // Clearing first means entries already in this.items are dropped rather than having
            // the copied ones appended after them.
            this.reset();
             this.error = other.error;
            for (var i = 0; null != other.items && i < other.items.Count; i++)
            {
                var element = new game.DataPending();
                element.copyFrom(other.items[i]);
                this.items.Add(element);
            }
            this.world.copyFrom(other.world);
             this.version = other.version;
        }


    }

    /// <summary>
    /// Request with a single string field, encoded as a one-element array.
    /// </summary>
    public class RPC_REQ_GET_PENDINGS_2 : IMetaStruct
    {
        /// <summary>
        /// Starts as an empty string rather than null, and reset puts it back to that.
        /// </summary>
        public string ticket = string.Empty;
        public RPC_REQ_GET_PENDINGS_2()
        {
        }
        /// <summary>
        /// Kept equal to the value CLASS_ID returns.
        /// </summary>
        public new static uint STATIC_CLASS_ID = 176519493;
        public uint CLASS_ID()
        {
            return 176519493;
        }
        public string CLASS_NAME()
        {
            return "RPC_REQ_GET_PENDINGS_2";
        }
        /// <summary>
        /// Only the string needs restoring, since this type has no containers.
        /// </summary>
        public void reset()
        {
            this.ticket = string.Empty;
        }
        public int getFieldsCount()
        {
            return 1;

        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = writer.BeginArray(getFieldsCount());
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = writeFields(writer);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            // The string is the only value inside the outer array, matching getFieldsCount of 1.
            if (MetaIoError.SUCCESS != (ret = writer.WriteString(this.ticket)))
            {
                return ret;
            }

            return ret;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            // Opens the wrapper that write produced; a payload that is not an array fails here
            // before any field is touched.
            ret = reader.BeginArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = readFields(reader);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = reader.EndArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return ret;
        }

        //如果返回MetaIoError.DATA_MISSING则说明只读取了部分字段
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            // The string is required: unlike the optional fields of RPC_RSP_GET_PENDINGS, a
            // DATA_MISSING here is logged as an error and returned to the caller.
            this.reset();
            if (MetaIoError.SUCCESS != (ret = reader.ReadString(ref this.ticket)))
            {
                MetaHelper.LogError("Failed read 'RPC_REQ_GET_PENDINGS_2.ticket', "+ret);
                return ret;
            }

            return ret;
        }

        public void copyFrom(RPC_REQ_GET_PENDINGS_2 other)
        {
            this.reset();
             // C# strings are immutable, so copying the reference gives the same result as
             // duplicating the text.
             this.ticket = other.ticket;
        }


    }

    /// <summary>
    /// Response with an error code and two lists, DataPending items and DataGame state. Unlike
    /// RPC_RSP_GET_PENDINGS, every field is required on read.
    /// </summary>
    public class RPC_RSP_GET_PENDINGS_2 : IMetaStruct
    {
        public game.EnumRpcError error;
        public List<game.DataPending> items = new List<game.DataPending>();
        /// <summary>
        /// Same non-null rule as items: the initialiser and reset keep it usable for Add and for
        /// the writer loop.
        /// </summary>
        public List<game.DataGame> state = new List<game.DataGame>();
        public RPC_RSP_GET_PENDINGS_2()
        {
        }
        public new static uint STATIC_CLASS_ID = 76072609;
        public uint CLASS_ID()
        {
            return 76072609;
        }
        public string CLASS_NAME()
        {
            return "RPC_RSP_GET_PENDINGS_2";
        }
        /// <summary>
        /// Empties both lists in place and sets error back to SUCCESS, so a reused instance reads
        /// or copies into clean containers.
        /// </summary>
        public void reset()
        {
            this.error = game.EnumRpcError.SUCCESS;
            if (this.items == null)
            {
                this.items = new List<game.DataPending>();
            }
            this.items.Clear();
            if (this.state == null)
            {
                this.state = new List<game.DataGame>();
            }
            this.state.Clear();
        }
        public int getFieldsCount()
        {
            // error, the items array and the state array make 3 top-level values.
            return 3;

        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = writer.BeginArray(getFieldsCount());
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = writeFields(writer);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            if (MetaIoError.SUCCESS != (ret = writer.WriteI32((int)this.error)))
            {
                return ret;
            }
            // A null items list is written as a 0-length array so the field count stays at 3.
            if (MetaIoError.SUCCESS != (ret = writer.BeginArray(null == this.items ? 0 : this.items.Count)))
            {
                return ret;
            }
            for (var i0 = 0; null != this.items && i0 < this.items.Count; i0++)
            {
                if (MetaIoError.SUCCESS != (ret = this.items[i0].write(writer)))
                {
                    return ret;
                }
            }
            if (MetaIoError.SUCCESS != (ret = writer.EndArray()))
            {
                return ret;
            }
            // state comes right after items and follows the same null-as-empty rule. A struct with
            // one item and a null state emits inner headers of 1 and then 0.
            if (MetaIoError.SUCCESS != (ret = writer.BeginArray(null == this.state ? 0 : this.state.Count)))
            {
                return ret;
            }
            for (var i0 = 0; null != this.state && i0 < this.state.Count; i0++)
            {
                // The first DataGame that fails to write ends the whole write, and the closing
                // markers that follow are not emitted.
                if (MetaIoError.SUCCESS != (ret = this.state[i0].write(writer)))
                {
                    return ret;
                }
            }
            if (MetaIoError.SUCCESS != (ret = writer.EndArray()))
            {
                return ret;
            }

            return ret;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = reader.BeginArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = readFields(reader);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = reader.EndArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return ret;
        }

        //如果返回MetaIoError.DATA_MISSING则说明只读取了部分字段
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            // Clears both lists before filling them, so calling read twice on one instance does
            // not append the second payload to the first.
            this.reset();
            {
                var value_error = 0;
                if (MetaIoError.SUCCESS != (ret = reader.ReadI32(ref value_error)))
                {
                    MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS_2.error', "+ret);
                    return ret;
                }
                this.error = (game.EnumRpcError)value_error;
            }
            if (MetaIoError.SUCCESS != (ret = reader.BeginArray()))
            {
                MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS_2.items.BeginArray', "+ret);
                return ret;
            }
            int sz_items = 0;
            if (MetaIoError.SUCCESS != (ret = reader.GetArraySize(ref sz_items)))
            {
                return ret;
            }
            // Entries are read in order and appended only on success. If the third entry fails,
            // items keeps the first two and the error is returned.
            for (var i0 = 0; i0 < sz_items; i0++)
            {
                var element_items = new game.DataPending();
                if (MetaIoError.SUCCESS != (ret = element_items.read(reader)))
                {
                    MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS_2.items.[]', "+ret);
                    return ret;
                }
                this.items.Add(element_items);
            }
            if (MetaIoError.SUCCESS != (ret = reader.EndArray()))
            {
                MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS_2.items.EndArray', "+ret);
                return ret;
            }
            // state is required. Any failure, DATA_MISSING included, is returned, and neither the
            // closing marker nor the remaining data is consumed.
            if (MetaIoError.SUCCESS != (ret = reader.BeginArray()))
            {
                MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS_2.state.BeginArray', "+ret);
                return ret;
            }
            int sz_state = 0;
            if (MetaIoError.SUCCESS != (ret = reader.GetArraySize(ref sz_state)))
            {
                return ret;
            }

            // Each DataGame decodes itself from the reader; the count comes from GetArraySize just
            // above.
            for (int i0 = 0; i0 < sz_state; i0++)
            {
                var element_state = new game.DataGame();
                if (MetaIoError.SUCCESS != (ret = element_state.read(reader)))
                {
                    MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS_2.state.[]', "+ret);
                    return ret;
                }
                this.state.Add(element_state);
            }
            if (MetaIoError.SUCCESS != (ret = reader.EndArray()))
            {
                MetaHelper.LogError("Failed read 'RPC_RSP_GET_PENDINGS_2.state.EndArray', "+ret);
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// Source lists that are null are skipped by the loop conditions, leaving the lists that
        /// reset emptied.
        /// </summary>
        public void copyFrom(RPC_RSP_GET_PENDINGS_2 other)
        {
            this.reset();
             this.error = other.error;
            for (var i = 0; null != other.items && i < other.items.Count; i++)
            {
                var element = new game.DataPending();
                element.copyFrom(other.items[i]);
                this.items.Add(element);
            }
            for (var i = 0; null != other.state && i < other.state.Count; i++)
            {
                // A new DataGame is filled from each source element, so this.state never holds the
                // same element objects as other.state.
                var element = new game.DataGame();
                element.copyFrom(other.state[i]);
                this.state.Add(element);
            }
        }


    }

    /// <summary>
    /// Request with a string followed by a uint id; both are required on read, and in that order.
    /// </summary>
    public class RPC_REQ_APPLY_PENDING : IMetaStruct
    {
        public string ticket = string.Empty;
        /// <summary>
        /// Unsigned 32-bit value written with WriteU32; reset sets it to 0.
        /// </summary>
        public uint id;
        public RPC_REQ_APPLY_PENDING()
        {
        }
        public new static uint STATIC_CLASS_ID = 190189800;
        public uint CLASS_ID()
        {
            return 190189800;
        }
        public string CLASS_NAME()
        {
            return "RPC_REQ_APPLY_PENDING";
        }
        public void reset()
        {
            this.ticket = string.Empty;
            this.id = 0;
        }
        public int getFieldsCount()
        {
            // Two top-level values: the string and the id.
            return 2;

        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = writer.BeginArray(getFieldsCount());
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = writeFields(writer);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            // The order here has to match readFields: string first, then id. Swapping either side
            // alone makes the reader decode the string slot as an integer.
            if (MetaIoError.SUCCESS != (ret = writer.WriteString(this.ticket)))
            {
                return ret;
            }
            if (MetaIoError.SUCCESS != (ret = writer.WriteU32(this.id)))
            {
                return ret;
            }

            return ret;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = reader.BeginArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = readFields(reader);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = reader.EndArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return ret;
        }

        //如果返回MetaIoError.DATA_MISSING则说明只读取了部分字段
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            this.reset();
            if (MetaIoError.SUCCESS != (ret = reader.ReadString(ref this.ticket)))
            {
                MetaHelper.LogError("Failed read 'RPC_REQ_APPLY_PENDING.ticket', "+ret);
                return ret;
            }
            // id is read only after the string has succeeded. If this read fails, ticket is
            // already filled and id stays at the 0 from reset.
            if (MetaIoError.SUCCESS != (ret = reader.ReadU32(ref this.id)))
            {
                MetaHelper.LogError("Failed read 'RPC_REQ_APPLY_PENDING.id', "+ret);
                return ret;
            }

            return ret;
        }

        public void copyFrom(RPC_REQ_APPLY_PENDING other)
        {
            this.reset();
             // Both fields are plain values or immutable strings, so assigning them is a full
             // copy.
             this.ticket = other.ticket;
             this.id = other.id;
        }


    }

    /// <summary>
    /// Response holding only an error code, stored as a plain uint rather than EnumRpcError, so it
    /// goes through WriteU32 and ReadU32 instead of the int path used by the pending responses.
    /// </summary>
    public class RPC_RSP_APPLY_PENDING : IMetaStruct
    {
        /// <summary>
        /// No enum cast is involved; any unsigned 32-bit value read is kept as is.
        /// </summary>
        public uint error;
        public RPC_RSP_APPLY_PENDING()
        {
        }
        public new static uint STATIC_CLASS_ID = 119250042;
        public uint CLASS_ID()
        {
            return 119250042;
        }
        public string CLASS_NAME()
        {
            return "RPC_RSP_APPLY_PENDING";
        }
        /// <summary>
        /// Sets the only field back to 0 before a read or a copy.
        /// </summary>
        public void reset()
        {
            this.error = 0;
        }
        public int getFieldsCount()
        {
            return 1;

        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = writer.BeginArray(getFieldsCount());
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = writeFields(writer);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            // A single unsigned value inside a one-element outer array.
            if (MetaIoError.SUCCESS != (ret = writer.WriteU32(this.error)))
            {
                return ret;
            }

            return ret;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = reader.BeginArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = readFields(reader);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = reader.EndArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return ret;
        }

        //如果返回MetaIoError.DATA_MISSING则说明只读取了部分字段
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            this.reset();
            // The value is read straight into the field by reference; reset has already set it to
            // 0 before this call.
            if (MetaIoError.SUCCESS != (ret = reader.ReadU32(ref this.error)))
            {
                MetaHelper.LogError("Failed read 'RPC_RSP_APPLY_PENDING.error', "+ret);
                return ret;
            }

            return ret;
        }

        public void copyFrom(RPC_RSP_APPLY_PENDING other)
        {
            this.reset();
             this.error = other.error;
        }


    }

    /// <summary>
    /// Request carrying a single string and nothing else.
    /// </summary>
    public class RPC_REQ_GET_GAME_VERSION : IMetaStruct
    {
        public string ticket = string.Empty;
        public RPC_REQ_GET_GAME_VERSION()
        {
        }
        public new static uint STATIC_CLASS_ID = 195110905;
        public uint CLASS_ID()
        {
            return 195110905;
        }
        public string CLASS_NAME()
        {
            return "RPC_REQ_GET_GAME_VERSION";
        }
        public void reset()
        {
            // The empty string, not null, is the default that writeFields sends when nothing was
            // assigned.
            this.ticket = string.Empty;
        }
        public int getFieldsCount()
        {
            return 1;

        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = writer.BeginArray(getFieldsCount());
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = writeFields(writer);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            // The only value inside the outer array.
            if (MetaIoError.SUCCESS != (ret = writer.WriteString(this.ticket)))
            {
                return ret;
            }

            return ret;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = reader.BeginArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = readFields(reader);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = reader.EndArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return ret;
        }

        //如果返回MetaIoError.DATA_MISSING则说明只读取了部分字段
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            this.reset();
            // Required, like every field outside RPC_RSP_GET_PENDINGS: a missing string is logged
            // as an error and returned.
            if (MetaIoError.SUCCESS != (ret = reader.ReadString(ref this.ticket)))
            {
                MetaHelper.LogError("Failed read 'RPC_REQ_GET_GAME_VERSION.ticket', "+ret);
                return ret;
            }

            return ret;
        }

        public void copyFrom(RPC_REQ_GET_GAME_VERSION other)
        {
            this.reset();
             this.ticket = other.ticket;
        }


    }

    /// <summary>
    /// Response carrying a single-precision float version. Unlike the uint version in
    /// RPC_RSP_GET_PENDINGS, this one is required on read.
    /// </summary>
    public class RPC_RSP_GET_GAME_VERSION : IMetaStruct
    {
        /// <summary>
        /// Single-precision float written with WriteFloat; reset sets it to 0f.
        /// </summary>
        public float version;
        public RPC_RSP_GET_GAME_VERSION()
        {
        }
        public new static uint STATIC_CLASS_ID = 174956801;
        public uint CLASS_ID()
        {
            return 174956801;
        }
        public string CLASS_NAME()
        {
            return "RPC_RSP_GET_GAME_VERSION";
        }
        public void reset()
        {
            this.version = 0f;
        }
        public int getFieldsCount()
        {
            return 1;

        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = writer.BeginArray(getFieldsCount());
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = writeFields(writer);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            // The float is written as the one value of the outer array.
            if (MetaIoError.SUCCESS != (ret = writer.WriteFloat(this.version)))
            {
                return ret;
            }

            return ret;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = reader.BeginArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = readFields(reader);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = reader.EndArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return ret;
        }

        //如果返回MetaIoError.DATA_MISSING则说明只读取了部分字段
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            this.reset();
            // Read by reference into the field. A failure is logged and returned, and read then
            // skips EndArray.
            if (MetaIoError.SUCCESS != (ret = reader.ReadFloat(ref this.version)))
            {
                MetaHelper.LogError("Failed read 'RPC_RSP_GET_GAME_VERSION.version', "+ret);
                return ret;
            }

            return ret;
        }

        public void copyFrom(RPC_RSP_GET_GAME_VERSION other)
        {
            this.reset();
             // A float is a value type, so assigning it is a full copy.
             this.version = other.version;
        }


    }

    /// <summary>
    /// Request sending a string followed by a list of DataGoldLog entries, both required on read.
    /// </summary>
    public class RPC_REQ_SAVE_GOLD_LOG : IMetaStruct
    {
        public string ticket = string.Empty;
        /// <summary>
        /// Starts non-null; reset creates a new list if it was set to null, so Add and Count are
        /// never called on null.
        /// </summary>
        public List<game.DataGoldLog> items = new List<game.DataGoldLog>();
        public RPC_REQ_SAVE_GOLD_LOG()
        {
        }
        public new static uint STATIC_CLASS_ID = 79009293;
        public uint CLASS_ID()
        {
            return 79009293;
        }
        public string CLASS_NAME()
        {
            return "RPC_REQ_SAVE_GOLD_LOG";
        }
        /// <summary>
        /// The string goes back to empty and the list is cleared in place, keeping the same list
        /// object.
        /// </summary>
        public void reset()
        {
            this.ticket = string.Empty;
            if (this.items == null)
            {
                this.items = new List<game.DataGoldLog>();
            }
            this.items.Clear();
        }
        public int getFieldsCount()
        {
            // The string and the items array make 2 top-level values.
            return 2;

        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = writer.BeginArray(getFieldsCount());
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = writeFields(writer);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            if (MetaIoError.SUCCESS != (ret = writer.WriteString(this.ticket)))
            {
                return ret;
            }
            // A null list is written as a 0-length array, and the loop condition then skips every
            // element.
            if (MetaIoError.SUCCESS != (ret = writer.BeginArray(null == this.items ? 0 : this.items.Count)))
            {
                return ret;
            }
            for (var i0 = 0; null != this.items && i0 < this.items.Count; i0++)
            {
                // Each DataGoldLog writes itself in list order; the first failure returns before
                // EndArray is written.
                if (MetaIoError.SUCCESS != (ret = this.items[i0].write(writer)))
                {
                    return ret;
                }
            }
            if (MetaIoError.SUCCESS != (ret = writer.EndArray()))
            {
                return ret;
            }

            return ret;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = reader.BeginArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = readFields(reader);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = reader.EndArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return ret;
        }

        //如果返回MetaIoError.DATA_MISSING则说明只读取了部分字段
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            this.reset();
            if (MetaIoError.SUCCESS != (ret = reader.ReadString(ref this.ticket)))
            {
                MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_GOLD_LOG.ticket', "+ret);
                return ret;
            }
            // The list must follow the string directly, matching the order in writeFields.
            if (MetaIoError.SUCCESS != (ret = reader.BeginArray()))
            {
                MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_GOLD_LOG.items.BeginArray', "+ret);
                return ret;
            }
            int sz_items = 0;
            // The element count is read after BeginArray opened the list; this failure is returned
            // without a log line.
            if (MetaIoError.SUCCESS != (ret = reader.GetArraySize(ref sz_items)))
            {
                return ret;
            }
            // Each entry gets a new DataGoldLog and is appended only after its own read succeeds.
            for (var i0 = 0; i0 < sz_items; i0++)
            {
                var element_items = new game.DataGoldLog();
                if (MetaIoError.SUCCESS != (ret = element_items.read(reader)))
                {
                    MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_GOLD_LOG.items.[]', "+ret);
                    return ret;
                }
                this.items.Add(element_items);
            }
            if (MetaIoError.SUCCESS != (ret = reader.EndArray()))
            {
                MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_GOLD_LOG.items.EndArray', "+ret);
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// other must not be null. A null other.items is treated as an empty list by the loop
        /// condition, and each entry is cloned through DataGoldLog.copyFrom.
        /// </summary>
        public void copyFrom(RPC_REQ_SAVE_GOLD_LOG other)
        {
            this.reset();
             this.ticket = other.ticket;
            for (var i = 0; null != other.items && i < other.items.Count; i++)
            {
                var element = new game.DataGoldLog();
                element.copyFrom(other.items[i]);
                this.items.Add(element);
            }
        }


    }

    /// <summary>
    /// Response with a single uint error code, encoded the same way as RPC_RSP_APPLY_PENDING.
    /// </summary>
    public class RPC_RSP_SAVE_GOLD_LOG : IMetaStruct
    {
        public uint error;
        public RPC_RSP_SAVE_GOLD_LOG()
        {
        }
        public new static uint STATIC_CLASS_ID = 150477471;
        public uint CLASS_ID()
        {
            return 150477471;
        }
        public string CLASS_NAME()
        {
            return "RPC_RSP_SAVE_GOLD_LOG";
        }
        /// <summary>
        /// Sets error back to 0, which is also the value a new instance starts with.
        /// </summary>
        public void reset()
        {
            this.error = 0;
        }
        public int getFieldsCount()
        {
            return 1;

        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = writer.BeginArray(getFieldsCount());
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = writeFields(writer);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            // One unsigned value inside a one-element outer array.
            if (MetaIoError.SUCCESS != (ret = writer.WriteU32(this.error)))
            {
                return ret;
            }

            return ret;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = reader.BeginArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = readFields(reader);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = reader.EndArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return ret;
        }

        //如果返回MetaIoError.DATA_MISSING则说明只读取了部分字段
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            this.reset();
            // reset has already put 0 in the field, so the read overwrites the default directly.
            if (MetaIoError.SUCCESS != (ret = reader.ReadU32(ref this.error)))
            {
                MetaHelper.LogError("Failed read 'RPC_RSP_SAVE_GOLD_LOG.error', "+ret);
                return ret;
            }

            return ret;
        }

        public void copyFrom(RPC_RSP_SAVE_GOLD_LOG other)
        {
            this.reset();
             this.error = other.error;
        }


    }

    /// <summary>
    /// Request sending a string followed by a list of DataWall entries in outgoing, both required
    /// on read.
    /// </summary>
    public class RPC_REQ_SYNC_WALL : IMetaStruct
    {
        public string ticket = string.Empty;
        /// <summary>
        /// Starts non-null; reset creates a new list if it was set to null, which the read and copy
        /// loops rely on.
        /// </summary>
        public List<game.DataWall> outgoing = new List<game.DataWall>();
        public RPC_REQ_SYNC_WALL()
        {
        }
        public new static uint STATIC_CLASS_ID = 127189247;
        public uint CLASS_ID()
        {
            return 127189247;
        }
        public string CLASS_NAME()
        {
            return "RPC_REQ_SYNC_WALL";
        }
        /// <summary>
        /// Clears outgoing in place rather than replacing it, so other references to the list see
        /// it emptied.
        /// </summary>
        public void reset()
        {
            this.ticket = string.Empty;
            if (this.outgoing == null)
            {
                this.outgoing = new List<game.DataWall>();
            }
            this.outgoing.Clear();
        }
        public int getFieldsCount()
        {
            return 2;

        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = writer.BeginArray(getFieldsCount());
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = writeFields(writer);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            if (MetaIoError.SUCCESS != (ret = writer.WriteString(this.ticket)))
            {
                return ret;
            }
            // A null outgoing list is written as an empty array, so the field still takes its one
            // slot among the two counted by getFieldsCount.
            if (MetaIoError.SUCCESS != (ret = writer.BeginArray(null == this.outgoing ? 0 : this.outgoing.Count)))
            {
                return ret;
            }
            for (var i0 = 0; null != this.outgoing && i0 < this.outgoing.Count; i0++)
            {
                // Each DataWall writes itself in list order; the first failure stops the write
                // before the closing markers.
                if (MetaIoError.SUCCESS != (ret = this.outgoing[i0].write(writer)))
                {
                    return ret;
                }
            }
            if (MetaIoError.SUCCESS != (ret = writer.EndArray()))
            {
                return ret;
            }

            return ret;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            ret = reader.BeginArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = readFields(reader);
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            ret = reader.EndArray();
            if (MetaIoError.SUCCESS != ret)
            {
                return ret;
            }
            return ret;
        }

        //如果返回MetaIoError.DATA_MISSING则说明只读取了部分字段
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;

            this.reset();
            if (MetaIoError.SUCCESS != (ret = reader.ReadString(ref this.ticket)))
            {
                MetaHelper.LogError("Failed read 'RPC_REQ_SYNC_WALL.ticket', "+ret);
                return ret;
            }
            if (MetaIoError.SUCCESS != (ret = reader.BeginArray()))
            {
                MetaHelper.LogError("Failed read 'RPC_REQ_SYNC_WALL.outgoing.BeginArray', "+ret);
                return ret;
            }
            // The element count is requested after BeginArray has opened the list, and a failure
            // here returns without logging.
            int sz_outgoing = 0;
            if (MetaIoError.SUCCESS != (ret = reader.GetArraySize(ref sz_outgoing)))
            {
                return ret;
            }

            // A new DataWall is read for each entry and appended on success. Entries read before a
            // failure remain in outgoing.
            for (var i0 = 0; i0 < sz_outgoing; i0++)
            {
                var element_outgoing = new game.DataWall();
                if (MetaIoError.SUCCESS != (ret = element_outgoing.read(reader)))
                {
                    MetaHelper.LogError("Failed read 'RPC_REQ_SYNC_WALL.outgoing.[]', "+ret);
                    return ret;
                }
                this.outgoing.Add(element_outgoing);
            }
            // Consumes the end of the inner list; the outer array is then closed by read.
            if (MetaIoError.SUCCESS != (ret = reader.EndArray()))
            {
                MetaHelper.LogError("Failed read 'RPC_REQ_SYNC_WALL.outgoing.EndArray', "+ret);
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// Starts with reset so existing walls are dropped, then clones each source DataWall
        /// through its copyFrom. other must not be null, while a null other.outgoing copies
        /// nothing.
        /// </summary>
        public void copyFrom(RPC_REQ_SYNC_WALL other)
        {
            this.reset();
             this.ticket = other.ticket;
            for (var i = 0; null != other.outgoing && i < other.outgoing.Count; i++)
            {
                var element = new game.DataWall();
                element.copyFrom(other.outgoing[i]);
                this.outgoing.Add(element);
            }
        }


    }

}
