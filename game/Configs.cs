/*
 * Loads a MsgPack table of config records from a stream, indexes each record by numeric id and by
 * a hashed string id, and builds config objects lazily. Load reads each record header, parses
 * format -1 records at once, and for the other formats only notes where the payload starts and
 * reads past it. On the first Find or Get, ResolveEntry rereads that payload through the reader
 * kept from Load, either as is (format 0), LZ4-decompressed (format -2), or as a binary patch over
 * another entry's bytes (positive format), so the loaded stream has to stay readable while lookups
 * go on. Release, or MarkReleased followed by PurgeMarkedToRelease, drops a built object so that a
 * later lookup rebuilds it, and Resolved counts the built ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace game {
/// <summary>
/// Callback type for Foreach, called once per entry in load order.
/// </summary>
public delegate void ConfigCb(ConfEntry c);

/// <summary>
/// One record of the table: the header fields read by Load plus the built object, if there is one.
/// </summary>
public class ConfEntry
{
    /// <summary>
    /// ST_MARK_RELEASED flags an entry for the next PurgeMarkedToRelease.
    /// </summary>
    public const int ST_UNRESOLVED     = 0;
    public const int ST_RESOLVED       = 1;
    public const int ST_MARK_RELEASED  = 2;

    public System.Type class_type { get { return AutogenBundle.id2type(class_id); } }
    
    /// <summary>
    /// Offset of the record payload in the source stream, just after the header fields.
    /// </summary>
    public long stream_pos;
    /// <summary>
    /// -1 is parsed during Load, 0 is raw MsgPack, -2 is LZ4 with a size prefix, and a positive
    /// value is the id of the base entry the payload patches.
    /// </summary>
    public int  format;
    
    public uint id;
    public int  class_id;

    // how status uses in Release(ConfBase) method
    public ConfBase conf;
    /// <summary>
    /// Entries parsed during Load keep ST_UNRESOLVED even though conf is set; ResolveEntry returns
    /// conf directly whenever it is non-null.
    /// </summary>
    public int status = ST_UNRESOLVED;
}

public class Configs
{
    System.IO.Stream source;
    MsgPackDataReader reader;
    Lz4DecoderStream decoder;
    /// <summary>
    /// Ring of three scratch buffers; ReadRaw or Array.Resize may swap a slot for a larger array,
    /// and UpdateTempBuffer stores it back so the growth persists.
    /// </summary>
    byte[][] tmp_bufs = new byte[][] { new byte[512], new byte[512], new byte[512] };
    int tmp_buf_counter = 0;
    /// <summary>
    /// Static scratch arrays, shared by every instance and every call to ID and
    /// ReadCompressedStreamSize.
    /// </summary>
    static byte[] hash_bytes = new byte[256];
    static byte[] size_buf = new byte[4];
    /// <summary>
    /// ids maps the numeric id and strids the string hash, both to an index in data.
    /// </summary>
    Dictionary<uint, int> ids = new Dictionary<uint, int>();
    Dictionary<uint, int> strids = new Dictionary<uint, int>();
    List<ConfEntry> data = new List<ConfEntry>();
    uint next_id;
    int resolved;
    public bool strict_loading_verification = true;

    public Configs() {}
    
    public int Count {
        get { return this.data.Count; }
    }
    
    public ConfEntry this[int i] {
        get { return this.data[i]; }
    }
    
    /// <summary>
    /// Hashes the id without its first character and with ".conf.js" appended, using CRC32 masked
    /// to the low 28 bits; for "/a" the hashed bytes are "a.conf.js", nine bytes.
    /// </summary>
    public static uint ID(string id)
    {
        const int SKIP_SLASH = 1;
        System.Text.Encoding.ASCII.GetBytes(s:id, charIndex: SKIP_SLASH, charCount: id.Length - SKIP_SLASH, bytes:hash_bytes, byteIndex:0);

        const string EXTENSION = ".conf.js";
        const int SKIP_ZERO = 0;
        System.Text.Encoding.ASCII.GetBytes(s:EXTENSION, charIndex: SKIP_ZERO, charCount: EXTENSION.Length, bytes:hash_bytes, byteIndex:id.Length - SKIP_SLASH);

        const int MASK_28_BIT = 0xfffffff;

        // The hashed length is id.Length - 1 plus the eight characters of the extension.
        var hash = Crc32.Compute(hash_bytes, id.Length + 8 - SKIP_SLASH) & MASK_28_BIT;

        return hash;
    }
    
    /// <summary>
    /// Looks up by string; on a miss it reports through Error.Verify and returns 0 if execution
    /// continues.
    /// </summary>
    public uint ValidID(string strid)
    {
        var c = Find(strid);
        if(c != null) return c.id;
        Error.Verify(false, "Invalid config: {0}",strid);
        return 0;
    }
    
    public string StrID(uint id)
    {
        // Goes through Get, so the entry's object is built if it is not built already.
        return this.Get<ConfBase>(id).strid;
    }
    
    public void Foreach(ConfigCb cb)
    {
        for(int i = 0; i < this.Count; ++i) cb(this[i]);
    }
    
    public ConfBase EnsureID(ConfBase c)
    {
        // The counter starts at 0, so the first id handed out is 1; configs that already have an
        // id keep it.
        if(c.id == 0)  c.id = ++next_id;
        return c;
    }
    
    static public Stream GetStream(string res_file, bool compressed=false)
    {
        Stream source = null;
        // Loads a TextAsset from Resources and uses its bytes as the stream data.
        var asset = UnityEngine.Resources.Load(res_file) as UnityEngine.TextAsset;
        Error.Verify(asset != null, "No such resource file " + res_file);
        source = GetStream(asset.bytes, compressed);
        return source;
    }

    static public Stream GetStream(byte[] data, bool compressed=false)
    {
        var ms = new MemoryStream(data);
        if(compressed)
            return DecompressStream(ms);
        return ms;
    }

    // NOTE: Returned stream must be used with Dispose when no longer needed
    static public Stream DecompressStream(Stream compressed_stream)
    {
        var mem_stream = new MemoryStream();
        // The four-byte size prefix is read only to move past it; the LZ4 data after it is decoded
        // into mem_stream, which is left positioned at its end, so Load rewinds it before reading.
        ReadCompressedStreamSize(compressed_stream);
        var decoder = new Lz4DecoderStream(compressed_stream, long.MaxValue);
        decoder.CopyTo(mem_stream);
        return mem_stream;
    }

    static uint ReadCompressedStreamSize(Stream compressed_stream)
    {
        const int UINT4_SIZE = 4;
        const int NULL_OFFSET = 0;
        compressed_stream.Read(size_buf, NULL_OFFSET, UINT4_SIZE);
        var size = BitConverter.ToUInt32(size_buf, NULL_OFFSET);
        return size;
    }
    
    /// <summary>
    /// When strict, a failure also goes to Error.Verify; the condition is returned either way, so
    /// non-strict loading just returns false.
    /// </summary>
    bool Check(bool condition, string msg="") {
        if(strict_loading_verification)
            Error.Verify(condition, msg);
        return condition;
    }
    public bool Load(System.IO.Stream source_)
    {
        source = source_;
        // Both source and reader are kept after the rewind, because ResolveToBin later seeks
        // within the same stream.
        source.Position = 0;
        reader = new MsgPackDataReader(source);

        if(!Check((reader.BeginArray() == MetaIoError.OK))) return false;

        
        int size = 0;
        if(!Check((reader.GetArraySize(ref size) == MetaIoError.OK))) return false;

        Log.Info("Loading configs: " + size);

        // Each element is an array of format, id, strid, class_id and payload.
        while(size-- > 0)
        {
            
            if(!Check((reader.BeginArray() == MetaIoError.OK))) return false;

            int format = 0;
            if(!Check((reader.ReadI32(ref format) == MetaIoError.OK))) return false;

            uint id = 0;
            if(!Check((reader.ReadU32(ref id) == MetaIoError.OK))) return false;

            uint strid = 0;
            if(!Check((reader.ReadU32(ref strid) == MetaIoError.OK))) return false;

            int class_id = 0;
            if(!Check((reader.ReadI32(ref class_id) == MetaIoError.OK))) return false;

            ConfEntry ce = new ConfEntry();
            ce.conf = null;
            ce.format = format;
            // Captured after the four header fields, so it points at the payload that ResolveToBin
            // rereads.
            ce.stream_pos = source.Position;
            ce.id = id;
            ce.class_id = class_id;

            if(format == -1)
            {
                
                FillConfigEntry(ce, reader, strict_loading_verification);
            }
            else if(format >= 0 || format == -2)
            {
                // For deferred formats the payload goes into a scratch buffer only to move the
                // reader past it.
                var buf = GetTempBuffer();
                int len = 0;
                Error.Verify(reader.ReadRaw(ref buf, ref len) == MetaIoError.OK);
                UpdateTempBuffer(buf);
            }
            else
            {
                Check(false, "Unknown format: "+ format);
                return false;
            }
            
            // Add fails on a duplicate id or a duplicate nonzero strid, which stops loading.
            if(!Check(Add(id, ce, strid))) return false;

            if(!Check((reader.EndArray() == MetaIoError.OK))) return false;
        }

        
        Log.Info("Loading configs done");

        return true;
    }

    public T Get<T>(string strid) where T : ConfBase
    {
        T r = this.Find<T>(strid);
        // On a miss, Error.Verify reports it and null is returned if execution continues.
        if(r == null) Error.Verify(false, "Invalid config: {0}",strid);
        return r;
    }

    public T Get<T>(uint id) where T : ConfBase
    {
        T r = this.Find<T>(id);
        if(r == null) Error.Verify(false, "Invalid config: {0}",id);
        return r;
    }

    public T Find<T>(string strid) where T : ConfBase
    {
        var ce = Find(strid);
        
        if(ce == null) return null;
        
        // as T gives null when the built object is not a T, and Get then reports it as invalid.
        return ResolveEntry(ce) as T;
    }

    public T Find<T>(uint id) where T : ConfBase
    {
        var ce = Find(id);
        if(ce == null) return null;
        return ResolveEntry(ce) as T;
    }

    public void Release(ConfBase c)
    {
        if(c == null) return;
        var ce = Find(c.id);
        // Format -1 entries are left alone because ResolveToBin has no branch that rebuilds them
        // from the stream; entries without a built object are skipped, so resolved drops only
        // once.
        if(ce == null || ce.conf == null || ce.format == -1) return;
        ce.conf = null;
        ce.status = ConfEntry.ST_UNRESOLVED;
        resolved--;
    }

    public void MarkReleased(ConfBase c)
    {
        if(c == null) return;
        var ce = this.Find(c.id);
        if(ce == null || ce.conf == null || ce.format == -1) return;
        // Only flags the entry; the object stays in place until PurgeMarkedToRelease.
        ce.status = ConfEntry.ST_MARK_RELEASED;
    }

    public void PurgeMarkedToRelease()
    {
        for(int i = 0; i < this.data.Count; ++i)
        {
            ConfEntry ce = this.data[i];
            if(ce.status == ConfEntry.ST_MARK_RELEASED)
            {
                ce.conf = null;
                ce.status = ConfEntry.ST_UNRESOLVED;
                resolved--;
            }
        }
    }

    public bool EntryExists(uint id)
    {
        return (Find(id) != null);
    }
    public bool EntryExists<T>(uint id)
    {
        var ce = this.Find(id);
        if(ce == null) return false;
        // Exact type match; a subclass of T does not count.
        return (ce.class_type == typeof(T));
    }

    public int Resolved { get { return resolved; } }

    byte[] GetTempBuffer()
    {
        byte[] buf = tmp_bufs[(tmp_buf_counter % tmp_bufs.Length)];
        tmp_buf_counter++;
        return buf;
    }

    void UpdateTempBuffer(byte[] buf)
    {
        // Uses counter - 1, so it must follow its matching GetTempBuffer with no other
        // GetTempBuffer in between.
        var tmp_buf_idx = (tmp_buf_counter-1) % tmp_bufs.Length;
        tmp_bufs[tmp_buf_idx] = buf;
    }

    ConfBase ResolveEntry(ConfEntry ce)
    {
        if(ce.conf != null) return ce.conf;
        
        byte[] buf = null;
        int len = 0;
        // The bytes land in a ring slot that later resolutions reuse, so they are parsed here,
        // before this method returns.
        ResolveToBin(ce, ref buf, ref len);

        var ms = new System.IO.MemoryStream(buf, 0, len);
        var reader = new MsgPackDataReader(ms);

        
        FillConfigEntry(ce, reader, strict_loading_verification);

        ce.status = ConfEntry.ST_RESOLVED;

        
        resolved += 1;

        return ce.conf;
    }

    void ResolveToBin(ConfEntry ce, ref byte[] res, ref int res_len)
    {
        if(ce.format == 0)
        {
            var buf = GetTempBuffer();
            int len = 0;
            reader.setPos(ce.stream_pos);
            Error.Verify(reader.ReadRaw(ref buf, ref len) == MetaIoError.OK);
            UpdateTempBuffer(buf);

            
            res = buf;
            res_len = len;
        }
        else if(ce.format == -2)
        {
            var buf = GetTempBuffer();
            int len = 0;
            reader.setPos(ce.stream_pos);
            Error.Verify(reader.ReadRaw(ref buf, ref len) == MetaIoError.OK);
            UpdateTempBuffer(buf);

            var uncompressed_buf = GetTempBuffer();
            // The first four bytes hold the uncompressed size, read with BitConverter; the LZ4
            // payload follows them.
            int uncompressed_size = (int)System.BitConverter.ToUInt32(buf, 0);
            if(uncompressed_size > uncompressed_buf.Length)
            {
                // Array.Resize creates a new array, which UpdateTempBuffer below places in the
                // slot.
                Array.Resize(ref uncompressed_buf, uncompressed_size);
            }
            UpdateTempBuffer(uncompressed_buf);

            var uncompressed_stream = new System.IO.MemoryStream(uncompressed_buf);

            if(decoder == null)
                decoder = new Lz4DecoderStream();

            decoder.Reset(new MemoryStream(buf, 4, len - 4) , long.MaxValue);
            decoder.CopyTo(uncompressed_stream);

            res = uncompressed_buf;
            // After CopyTo, the stream position equals the number of decompressed bytes.
            res_len = (int)uncompressed_stream.Position;
        }
        else
        {
            // The base entry is resolved to bytes recursively, so it may itself be compressed or a
            // patch.
            var patch_id = (uint)ce.format;
            var patch_entry = Find(patch_id);
            if(patch_entry == null)
            {
                Error.Verify(false, "Bad ref id: " + patch_id);
            }

            byte[] orig_buf = null;
            int orig_len = 0;

            ResolveToBin(patch_entry, ref orig_buf, ref orig_len);

            var buf = GetTempBuffer();
            int len = 0;
            reader.setPos(ce.stream_pos);
            Error.Verify(reader.ReadRaw(ref buf, ref len) == MetaIoError.OK);
            UpdateTempBuffer(buf);

            res = GetTempBuffer();
            res_len = 0;

            // Bpatch applies the payload to the base bytes and writes into res, which it may
            // replace through ref; a nonzero result means failure.
            int patch_result = XDiff.Bpatch(orig_buf, orig_len, buf, len, ref res, ref res_len);
            UpdateTempBuffer(res);

            Error.Verify(patch_result == 0, "Binary patch error: " + patch_result);
            Error.Verify(res_len > 0);
            Error.Verify(res.Length > 0);
        }
    }

    static void FillConfigEntry(ConfEntry ce, IDataReader reader, bool strict_verification)
    {
        // Starts from a fresh instance of the class for class_id and reads the fields over it.
        var defaults = AutogenBundle.createById(ce.class_id);
        Error.Verify(defaults != null);
        ce.conf = ReadConf(defaults, reader, strict_verification);
        if(ce.conf != null)
            ce.conf.id = ce.id;
    }

    static ConfBase ReadConf(IMetaStruct mstruct, IDataReader reader, bool strict_verification)
    {
        // A non-strict read failure returns null, leaving conf null and its id unset.
        bool ok = (mstruct.read(reader) == MetaIoError.OK);
        if(strict_verification)
            Error.Verify(ok);
        else if(!ok)
            return null;

        var res = mstruct as ConfBase;
        Error.Verify(res != null);
        return res;
    }

    /// <summary>
    /// strid 0 means no string key; both maps store the new entry's index in data.
    /// </summary>
    public bool Add(uint id, ConfEntry ce, uint strid=0)
    {
        if(ids.ContainsKey(id)) return false;
        if(strid != 0 && strids.ContainsKey(strid)) return false;
        if(strid != 0) strids.Add(strid, data.Count);
        ids.Add(id, data.Count);
        data.Add(ce);
        return true;
    }

    ConfEntry Find(uint id)
    {
        int idx;
        if(!ids.TryGetValue(id, out idx)) return null;
        return data[idx];
    }

    ConfEntry Find(string strid)
    {
        int idx;
        // The key is Hash.CRC28 of the string, matched against the strid values stored by Add.
        if(!strids.TryGetValue(Hash.CRC28(strid), out idx)) return null;
        return data[idx];
    }

    public bool Replace(uint id, ConfEntry ce)
    {
        int idx;
        if(!ids.TryGetValue(id, out idx)) return false;
        // The index is kept, so a strid that pointed at the old entry now reaches ce.
        data[idx] = ce;
        return true;
    }

    public void Clear()
    {
        // Clears the indexes, entries and resolved count; next_id, reader and the scratch buffers
        // are kept.
        source = null;
        ids.Clear();
        strids.Clear();
        data.Clear();
        resolved = 0;
    }

}
}
