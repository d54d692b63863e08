/*
 * Defines configuration records for gold pricing, loot level adjustment, per-level affix options,
 * affix tables and loot generator sections, and lets each one be reset, serialized, deserialized
 * and deep-copied. Every class follows the same contract. reset() restores defaults and empties
 * lists, and write() wraps writeFields() in an array whose declared length is getFieldsCount().
 * read() mirrors write() through readFields(), and copyFrom() rebuilds child objects instead of
 * sharing them. Nested records serialize through their own write/read, so ConfAffixes holds
 * ConfLevelAffixOption arrays, which in turn hold ConfReward arrays. Values are positional with no
 * names, so writeFields and readFields must visit fields in exactly the same order.
 */
using System;
using System.Collections.Generic;


namespace game {
/// <summary>
/// Gold cost calculator
/// </summary>
public class ConfGoldCalc
: ConfBase
, IMetaStruct
{
    /// <summary>
    /// Multiplier for sell items.
    /// </summary>
    public float sell_item_mult;
    /// <summary>
    /// Calculate extra item rating using this table
    /// </summary>
    public ConfExtraRating extra_rating = new ConfExtraRating();
    /// <summary>
    /// Calculate affixes rating
    /// </summary>
    public List<ConfAffixRating> affix_rating = new List<ConfAffixRating>();
    /// <summary>
    /// Mult to calculate total rating
    /// </summary>
    public ConfRatingCoeff rating = new ConfRatingCoeff();
    /// <summary>
    /// Calculate gold for game experience
    /// </summary>
    public ConfGoldForXp gold_for_xp = new ConfGoldForXp();
    /// <summary>
    /// Gold for chest price
    /// </summary>
    public ConfGoldForChest gold_for_chest = new ConfGoldForChest();
    /// <summary>
    /// Convert gold to gem
    /// </summary>
    public ConfGoldToGems gold_to_gems = new ConfGoldToGems();
    /// <summary>
    /// Gold multiplier for upgrade item
    /// </summary>
    public float upgrade_gold_mult;
    public float upgrade_delta_speed;
    /// <summary>
    /// Mana drain price multiplier
    /// </summary>
    public float mana_drain_gold_mult;
    public float mana_buy_gold_mult;
    /// <summary>
    /// Enchant multiplier
    /// </summary>
    public float enchant_gold_mult;
    public float enchant_delta_speed;
    
    /// <summary>
    /// Holds the same literal that CLASS_ID() returns; the two must be kept identical whenever one
    /// is changed.
    /// </summary>
    public static uint STATIC_CLASS_ID = 255239845U;
    public uint    CLASS_ID()
    {
        return 255239845U;
    }
    
    public string  CLASS_NAME()
    {
        return "ConfGoldCalc";
    }
    
    /// <summary>
    /// Base fields are reset first, then every float is set to zero. Each nested record is
    /// recreated only if it is null and is then reset, so after this call no nested reference is
    /// null; readFields and copyFrom depend on that.
    /// </summary>
    public void    reset()
    {
        base.reset();
        sell_item_mult = 0.0f;
        if (this.extra_rating == null)
        {
            this.extra_rating = new ConfExtraRating();
        }
        this.extra_rating.reset();
        if (this.affix_rating == null)
        {
            this.affix_rating = new List<ConfAffixRating>();
        }
        // Clear keeps the same List instance instead of allocating a new one, so any other holder
        // of this list sees it emptied too.
        this.affix_rating.Clear();
        if (this.rating == null)
        {
            this.rating = new ConfRatingCoeff();
        }
        this.rating.reset();
        if (this.gold_for_xp == null)
        {
            this.gold_for_xp = new ConfGoldForXp();
        }
        this.gold_for_xp.reset();
        if (this.gold_for_chest == null)
        {
            this.gold_for_chest = new ConfGoldForChest();
        }
        this.gold_for_chest.reset();
        if (this.gold_to_gems == null)
        {
            this.gold_to_gems = new ConfGoldToGems();
        }
        this.gold_to_gems.reset();
        upgrade_gold_mult = 0.0f;
        upgrade_delta_speed = 0.0f;
        mana_drain_gold_mult = 0.0f;
        mana_buy_gold_mult = 0.0f;
        enchant_gold_mult = 0.0f;
        enchant_delta_speed = 0.0f;
    }
    
    /// <summary>
    /// Stops at the first step that does not return SUCCESS and passes that code back unchanged.
    /// Anything already emitted stays in the writer, so a failed call can leave a partly written
    /// array behind.
    /// </summary>
    public MetaIoError write( IDataWriter writer )
    {
        // The declared length comes from getFieldsCount(), so it has to match the number of values
        // writeFields actually emits.
        MetaIoError result = writer.BeginArray( getFieldsCount() );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writeFields( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return writer.EndArray();
    }
    
    /// <summary>
    /// Fixes the wire layout: base fields first, then this class's fields in declaration order.
    /// readFields consumes them in the same sequence, so any reordering must be made in both
    /// methods.
    /// </summary>
    public MetaIoError writeFields( IDataWriter writer )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        // Base fields take the leading slots of the array, ahead of sell_item_mult.
        result = base.writeFields( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.WriteFloat( this.sell_item_mult );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        // A nested record writes its own BeginArray/EndArray pair, so it counts as one element of
        // this array no matter how many fields it has.
        result = this.extra_rating.write( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        // A null list is written as an empty array of size 0, and the loop's null guard skips it.
        // A reader therefore cannot tell a null list from an empty one, and reading gives an empty
        // list either way.
        result = writer.BeginArray( this.affix_rating != null ? this.affix_rating.Count : 0 );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        for (int i = 0; this.affix_rating != null && i < this.affix_rating.Count; ++i) {
            // Elements are written in list order; readFields appends them in the same order, so
            // the order survives a round trip.
            result = this.affix_rating[i].write( writer );
            if (result != MetaIoError.SUCCESS) {
                return result;
            }
        }
        result = writer.EndArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = this.rating.write( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = this.gold_for_xp.write( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = this.gold_for_chest.write( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = this.gold_to_gems.write( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.WriteFloat( this.upgrade_gold_mult );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.WriteFloat( this.upgrade_delta_speed );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.WriteFloat( this.mana_drain_gold_mult );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.WriteFloat( this.mana_buy_gold_mult );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.WriteFloat( this.enchant_gold_mult );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.WriteFloat( this.enchant_delta_speed );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    /// <summary>
    /// Expects exactly one array around the fields, as write() produces. A failure from BeginArray,
    /// readFields or EndArray is returned as is; only readFields logs which field failed.
    /// </summary>
    public MetaIoError read( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = readFields( reader );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    /// <summary>
    /// Reads values in the order writeFields wrote them, with no field names to resynchronize on.
    /// When a read fails, the failure is logged with the field path and returned; fields already
    /// read keep their new values and the rest keep the defaults set by reset().
    /// </summary>
    public MetaIoError readFields( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        // Resetting first empties affix_rating so a second read does not append to earlier
        // contents. It also guarantees that the nested records below are non-null before their
        // read() is called.
        reset();
        // The base class consumes its leading values before this class reads sell_item_mult.
        result = base.readFields( reader );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = reader.ReadFloat( ref this.sell_item_mult );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.sell_item_mult', " + result );
            return result;
        }
        // The nested record reads its own enclosing array, matching the single element that
        // extra_rating.write emitted.
        result = this.extra_rating.read( reader );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.extra_rating', " + result );
            return result;
        }
        result = reader.BeginArray();
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.affix_rating.BeginArray', " + result );
            return result;
        }
        int i1 = 0;
        // Takes the element count announced for this array. For a size of 3, capacity grows to at
        // least 3 and the loop runs three times, appending three ConfAffixRating entries in stream
        // order. A size of zero or below adds nothing.
        result = reader.GetArraySize( ref i1 );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        // Capacity is only raised, never lowered, so a list that reset() left with spare room
        // keeps it.
        if (this.affix_rating.Capacity < i1)
        {
            this.affix_rating.Capacity = i1;
        }
        for( ; i1 > 0; --i1 )
        {
            // Each element gets a fresh instance and is added only after its read succeeds, so a
            // failing element never ends up in the list. The elements before it do stay.
            ConfAffixRating v1 = new ConfAffixRating();
            result = v1.read( reader );
            if( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError( "Failed read 'ConfGoldCalc.affix_rating.[]', " + result );
                return result;
            }
            // Appending, not indexing, keeps the list in stream order.
            this.affix_rating.Add(v1);
        }
        result = reader.EndArray();
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.affix_rating.EndArray', " + result );
            return result;
        }
        result = this.rating.read( reader );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.rating', " + result );
            return result;
        }
        result = this.gold_for_xp.read( reader );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.gold_for_xp', " + result );
            return result;
        }
        result = this.gold_for_chest.read( reader );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.gold_for_chest', " + result );
            return result;
        }
        result = this.gold_to_gems.read( reader );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.gold_to_gems', " + result );
            return result;
        }
        result = reader.ReadFloat( ref this.upgrade_gold_mult );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.upgrade_gold_mult', " + result );
            return result;
        }
        result = reader.ReadFloat( ref this.upgrade_delta_speed );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.upgrade_delta_speed', " + result );
            return result;
        }
        result = reader.ReadFloat( ref this.mana_drain_gold_mult );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.mana_drain_gold_mult', " + result );
            return result;
        }
        result = reader.ReadFloat( ref this.mana_buy_gold_mult );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.mana_buy_gold_mult', " + result );
            return result;
        }
        result = reader.ReadFloat( ref this.enchant_gold_mult );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.enchant_gold_mult', " + result );
            return result;
        }
        result = reader.ReadFloat( ref this.enchant_delta_speed );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfGoldCalc.enchant_delta_speed', " + result );
            return result;
        }
        return result;
    }
    
    /// <summary>
    /// Declared length of the array written by write(). Thirteen values follow base.writeFields in
    /// writeFields, so adding or removing a field means updating this number as well.
    /// </summary>
    public int getFieldsCount()
    {
        return 15;
    }
    
    
    /// <summary>
    /// Produces a deep copy. reset() first clears this object, then scalars are assigned and nested
    /// records copy their contents into the instances already held here. List entries are rebuilt
    /// one by one, so the two objects share no mutable children.
    /// </summary>
    public void copyFrom(ConfGoldCalc other)
    {
        reset();
        base.copyFrom(other);
        this.sell_item_mult = other.sell_item_mult;
        this.extra_rating.copyFrom( other.extra_rating );
        // A null source list leaves this list empty. Each entry is cloned into a new
        // ConfAffixRating, so later edits to either list's elements do not affect the other.
        for( int i1 = 0; other.affix_rating != null && i1 < other.affix_rating.Count; ++i1 )
        {
            ConfAffixRating v1 = new ConfAffixRating();
            v1.copyFrom( other.affix_rating[i1] );
            this.affix_rating.Add(v1);
        }
        // Safe to call without null checks on this side only because reset() recreated any missing
        // nested record.
        this.rating.copyFrom( other.rating );
        this.gold_for_xp.copyFrom( other.gold_for_xp );
        this.gold_for_chest.copyFrom( other.gold_for_chest );
        this.gold_to_gems.copyFrom( other.gold_to_gems );
        this.upgrade_gold_mult = other.upgrade_gold_mult;
        this.upgrade_delta_speed = other.upgrade_delta_speed;
        this.mana_drain_gold_mult = other.mana_drain_gold_mult;
        this.mana_buy_gold_mult = other.mana_buy_gold_mult;
        this.enchant_gold_mult = other.enchant_gold_mult;
        this.enchant_delta_speed = other.enchant_delta_speed;
    }
}


/// <summary>
/// Two-field record: an unsigned p and a signed value, serialized in that order as U32 then I32
/// inside one array.
/// </summary>
public class ConfLootLevelAdjust
: IMetaStruct
{
    public uint p;
    public int value;
    
    public static uint STATIC_CLASS_ID = 120488974U;
    public uint    CLASS_ID()
    {
        return 120488974U;
    }
    
    public string  CLASS_NAME()
    {
        return "ConfLootLevelAdjust";
    }
    
    public void    reset()
    {
        p = 0U;
        value = 0;
    }
    
    public MetaIoError write( IDataWriter writer )
    {
        MetaIoError result = writer.BeginArray( getFieldsCount() );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writeFields( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return writer.EndArray();
    }
    
    /// <summary>
    /// The order p then value is the wire layout that readFields expects.
    /// </summary>
    public MetaIoError writeFields( IDataWriter writer )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        result = writer.WriteU32( this.p );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.WriteI32( this.value );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    public MetaIoError read( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = readFields( reader );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    /// <summary>
    /// reset() zeroes both fields first. If reading p fails, value stays 0; if reading value fails,
    /// p keeps what was read.
    /// </summary>
    public MetaIoError readFields( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        reset();
        result = reader.ReadU32( ref this.p );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLootLevelAdjust.p', " + result );
            return result;
        }
        result = reader.ReadI32( ref this.value );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLootLevelAdjust.value', " + result );
            return result;
        }
        return result;
    }
    
    /// <summary>
    /// Matches the two values writeFields emits.
    /// </summary>
    public int getFieldsCount()
    {
        return 2;
    }
    
    
    /// <summary>
    /// Both fields are plain value types, so assignment copies them completely.
    /// </summary>
    public void copyFrom(ConfLootLevelAdjust other)
    {
        reset();
        this.p = other.p;
        this.value = other.value;
    }
}


/// <summary>
/// Pairs an unsigned min_level with a list of ConfReward entries; the list is serialized as a
/// nested array after min_level.
/// </summary>
public class ConfLevelAffixOption
: IMetaStruct
{
    public uint min_level;
    public List<ConfReward> options = new List<ConfReward>();
    
    public static uint STATIC_CLASS_ID = 199353822U;
    public uint    CLASS_ID()
    {
        return 199353822U;
    }
    
    public string  CLASS_NAME()
    {
        return "ConfLevelAffixOption";
    }
    
    /// <summary>
    /// Clears the existing options list instead of replacing it, creating one only when it is null.
    /// </summary>
    public void    reset()
    {
        min_level = 0U;
        if (this.options == null)
        {
            this.options = new List<ConfReward>();
        }
        this.options.Clear();
    }
    
    public MetaIoError write( IDataWriter writer )
    {
        MetaIoError result = writer.BeginArray( getFieldsCount() );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writeFields( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return writer.EndArray();
    }
    
    public MetaIoError writeFields( IDataWriter writer )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        result = writer.WriteU32( this.min_level );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        // A null options list is written as a zero-length array, the same as an empty one.
        result = writer.BeginArray( this.options != null ? this.options.Count : 0 );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        for (int i = 0; this.options != null && i < this.options.Count; ++i) {
            result = this.options[i].write( writer );
            if (result != MetaIoError.SUCCESS) {
                return result;
            }
        }
        result = writer.EndArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    public MetaIoError read( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = readFields( reader );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    public MetaIoError readFields( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        // Clearing options here stops repeated reads from piling up entries from earlier data.
        reset();
        result = reader.ReadU32( ref this.min_level );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLevelAffixOption.min_level', " + result );
            return result;
        }
        result = reader.BeginArray();
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLevelAffixOption.options.BeginArray', " + result );
            return result;
        }
        int i1 = 0;
        // The announced count drives the loop. With a count of 2, two ConfReward records are read
        // one after another, each inside its own array, and then appended.
        result = reader.GetArraySize( ref i1 );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        if (this.options.Capacity < i1)
        {
            this.options.Capacity = i1;
        }
        // i1 counts down to zero; only the number of iterations matters, not the index.
        for( ; i1 > 0; --i1 )
        {
            ConfReward v1 = new ConfReward();
            result = v1.read( reader );
            if( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError( "Failed read 'ConfLevelAffixOption.options.[]', " + result );
                return result;
            }
            this.options.Add(v1);
        }
        result = reader.EndArray();
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLevelAffixOption.options.EndArray', " + result );
            return result;
        }
        return result;
    }
    
    /// <summary>
    /// Two elements: min_level and the options array.
    /// </summary>
    public int getFieldsCount()
    {
        return 2;
    }
    
    
    /// <summary>
    /// Rebuilds options from the source with new ConfReward instances filled by copyFrom, so reward
    /// objects are never shared between the two records.
    /// </summary>
    public void copyFrom(ConfLevelAffixOption other)
    {
        reset();
        this.min_level = other.min_level;
        for( int i1 = 0; other.options != null && i1 < other.options.Count; ++i1 )
        {
            ConfReward v1 = new ConfReward();
            v1.copyFrom( other.options[i1] );
            this.options.Add(v1);
        }
    }
}


/// <summary>
/// Affixes table
/// </summary>
public class ConfAffixes
: IMetaStruct
{
    /// <summary>
    /// Written as a signed 32-bit integer through its enum cast, not by name, so changing the
    /// numeric values of enum members changes how stored data is read back.
    /// </summary>
    public EnumEquipmentCategory category;
    public List<ConfLevelAffixOption> for_levels = new List<ConfLevelAffixOption>();
    
    public static uint STATIC_CLASS_ID = 17648791U;
    public uint    CLASS_ID()
    {
        return 17648791U;
    }
    
    public string  CLASS_NAME()
    {
        return "ConfAffixes";
    }
    
    public void    reset()
    {
        // NONE is the default category after reset and therefore after a read that fails before
        // the category is set.
        category = EnumEquipmentCategory.NONE;
        if (this.for_levels == null)
        {
            this.for_levels = new List<ConfLevelAffixOption>();
        }
        this.for_levels.Clear();
    }
    
    public MetaIoError write( IDataWriter writer )
    {
        MetaIoError result = writer.BeginArray( getFieldsCount() );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writeFields( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return writer.EndArray();
    }
    
    public MetaIoError writeFields( IDataWriter writer )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        // The cast keeps the enum's underlying integer value.
        result = writer.WriteI32( (int)this.category );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.BeginArray( this.for_levels != null ? this.for_levels.Count : 0 );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        for (int i = 0; this.for_levels != null && i < this.for_levels.Count; ++i) {
            result = this.for_levels[i].write( writer );
            if (result != MetaIoError.SUCCESS) {
                return result;
            }
        }
        result = writer.EndArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    public MetaIoError read( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = readFields( reader );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    public MetaIoError readFields( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        reset();
        // The category is read into a temporary int and cast afterwards, because the reader fills
        // ints, not enum fields.
        int v_category = 0;
        result = reader.ReadI32( ref v_category );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfAffixes.category', " + result );
            return result;
        }
        // Any integer is accepted and stored as is, even one that matches no named member of
        // EnumEquipmentCategory.
        category = (EnumEquipmentCategory)v_category;
        result = reader.BeginArray();
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfAffixes.for_levels.BeginArray', " + result );
            return result;
        }
        int i1 = 0;
        // Each element read below is a full ConfLevelAffixOption with its own nested options
        // array, so one bad reward deep inside stops the whole table read.
        result = reader.GetArraySize( ref i1 );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        if (this.for_levels.Capacity < i1)
        {
            this.for_levels.Capacity = i1;
        }
        for( ; i1 > 0; --i1 )
        {
            ConfLevelAffixOption v1 = new ConfLevelAffixOption();
            result = v1.read( reader );
            if( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError( "Failed read 'ConfAffixes.for_levels.[]', " + result );
                return result;
            }
            this.for_levels.Add(v1);
        }
        result = reader.EndArray();
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfAffixes.for_levels.EndArray', " + result );
            return result;
        }
        return result;
    }
    
    public int getFieldsCount()
    {
        return 2;
    }
    
    
    /// <summary>
    /// The copy is deep through two levels: each ConfLevelAffixOption is rebuilt, and its copyFrom
    /// in turn rebuilds its ConfReward list.
    /// </summary>
    public void copyFrom(ConfAffixes other)
    {
        reset();
        this.category = other.category;
        for( int i1 = 0; other.for_levels != null && i1 < other.for_levels.Count; ++i1 )
        {
            ConfLevelAffixOption v1 = new ConfLevelAffixOption();
            v1.copyFrom( other.for_levels[i1] );
            this.for_levels.Add(v1);
        }
    }
}


/// <summary>
/// Two unsigned fields, p then id, serialized in that order; ConfLootGeneratorSection.select_in
/// holds lists of these.
/// </summary>
public class ConfLootGeneratorItem
: IMetaStruct
{
    public uint p;
    public uint id;
    
    public static uint STATIC_CLASS_ID = 170603857U;
    public uint    CLASS_ID()
    {
        return 170603857U;
    }
    
    public string  CLASS_NAME()
    {
        return "ConfLootGeneratorItem";
    }
    
    public void    reset()
    {
        p = 0U;
        id = 0U;
    }
    
    public MetaIoError write( IDataWriter writer )
    {
        MetaIoError result = writer.BeginArray( getFieldsCount() );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writeFields( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return writer.EndArray();
    }
    
    /// <summary>
    /// The order p then id is the layout that readFields expects.
    /// </summary>
    public MetaIoError writeFields( IDataWriter writer )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        result = writer.WriteU32( this.p );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.WriteU32( this.id );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    public MetaIoError read( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = readFields( reader );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    /// <summary>
    /// Both fields are zeroed first, so a failed read of id leaves id at 0 while p keeps its
    /// decoded value.
    /// </summary>
    public MetaIoError readFields( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        reset();
        result = reader.ReadU32( ref this.p );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLootGeneratorItem.p', " + result );
            return result;
        }
        result = reader.ReadU32( ref this.id );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLootGeneratorItem.id', " + result );
            return result;
        }
        return result;
    }
    
    public int getFieldsCount()
    {
        return 2;
    }
    
    
    public void copyFrom(ConfLootGeneratorItem other)
    {
        reset();
        this.p = other.p;
        this.id = other.id;
    }
}



/// <summary>
/// Record of an unsigned levels count and a float mult, serialized as U32 then float.
/// </summary>
public class ConfLootDiscounter
: IMetaStruct
{
    public uint levels;
    public float mult;
    
    public static uint STATIC_CLASS_ID = 75635270U;
    public uint    CLASS_ID()
    {
        return 75635270U;
    }
    
    public string  CLASS_NAME()
    {
        return "ConfLootDiscounter";
    }
    
    /// <summary>
    /// Both fields go to zero, so mult is 0.0 and not 1.0 after reset.
    /// </summary>
    public void    reset()
    {
        levels = 0U;
        mult = 0.0f;
    }
    
    public MetaIoError write( IDataWriter writer )
    {
        MetaIoError result = writer.BeginArray( getFieldsCount() );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writeFields( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return writer.EndArray();
    }
    
    public MetaIoError writeFields( IDataWriter writer )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        result = writer.WriteU32( this.levels );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.WriteFloat( this.mult );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    public MetaIoError read( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = readFields( reader );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    /// <summary>
    /// If levels reads but mult fails, mult stays at the 0.0 set by reset().
    /// </summary>
    public MetaIoError readFields( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        reset();
        result = reader.ReadU32( ref this.levels );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLootDiscounter.levels', " + result );
            return result;
        }
        result = reader.ReadFloat( ref this.mult );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLootDiscounter.mult', " + result );
            return result;
        }
        return result;
    }
    
    public int getFieldsCount()
    {
        return 2;
    }
    
    
    /// <summary>
    /// Both fields are value types, so plain assignment is a full copy.
    /// </summary>
    public void copyFrom(ConfLootDiscounter other)
    {
        reset();
        this.levels = other.levels;
        this.mult = other.mult;
    }
}


/// <summary>
/// Holds times, p and p_max plus a select_in list of ConfLootGeneratorItem entries. It is the only
/// record here whose defaults are not zero.
/// </summary>
public class ConfLootGeneratorSection
: IMetaStruct
{
    /// <summary>
    /// The initializers (times 1, p 100, p_max 100) are repeated in reset(). A new instance and a
    /// reset one therefore start with the same values, and both places must change together.
    /// </summary>
    public uint times = 1U;
    public uint p = 100U;
    public uint p_max = 100U;
    public List<ConfLootGeneratorItem> select_in = new List<ConfLootGeneratorItem>();
    
    public static uint STATIC_CLASS_ID = 179212954U;
    public uint    CLASS_ID()
    {
        return 179212954U;
    }
    
    public string  CLASS_NAME()
    {
        return "ConfLootGeneratorSection";
    }
    
    /// <summary>
    /// Restores 1/100/100 rather than zeros. A read that fails before reaching p_max leaves it at
    /// 100, not 0.
    /// </summary>
    public void    reset()
    {
        times = 1U;
        p = 100U;
        p_max = 100U;
        if (this.select_in == null)
        {
            this.select_in = new List<ConfLootGeneratorItem>();
        }
        this.select_in.Clear();
    }
    
    public MetaIoError write( IDataWriter writer )
    {
        MetaIoError result = writer.BeginArray( getFieldsCount() );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writeFields( writer );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return writer.EndArray();
    }
    
    public MetaIoError writeFields( IDataWriter writer )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        result = writer.WriteU32( this.times );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.WriteU32( this.p );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = writer.WriteU32( this.p_max );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        // A null select_in is written as an empty array, and the loop's null guard skips it.
        result = writer.BeginArray( this.select_in != null ? this.select_in.Count : 0 );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        for (int i = 0; this.select_in != null && i < this.select_in.Count; ++i) {
            result = this.select_in[i].write( writer );
            if (result != MetaIoError.SUCCESS) {
                return result;
            }
        }
        result = writer.EndArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    public MetaIoError read( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = readFields( reader );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        return result;
    }
    
    public MetaIoError readFields( IDataReader reader )
    {
        MetaIoError result = MetaIoError.SUCCESS;
        // After this reset, times, p and p_max hold their non-zero defaults until the reader
        // overwrites them.
        reset();
        result = reader.ReadU32( ref this.times );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLootGeneratorSection.times', " + result );
            return result;
        }
        result = reader.ReadU32( ref this.p );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLootGeneratorSection.p', " + result );
            return result;
        }
        result = reader.ReadU32( ref this.p_max );
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLootGeneratorSection.p_max', " + result );
            return result;
        }
        result = reader.BeginArray();
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLootGeneratorSection.select_in.BeginArray', " + result );
            return result;
        }
        int i1 = 0;
        // The count read here decides how many ConfLootGeneratorItem records follow; each is read
        // inside its own array and appended in stream order.
        result = reader.GetArraySize( ref i1 );
        if (result != MetaIoError.SUCCESS) {
            return result;
        }
        if (this.select_in.Capacity < i1)
        {
            this.select_in.Capacity = i1;
        }
        for( ; i1 > 0; --i1 )
        {
            ConfLootGeneratorItem v1 = new ConfLootGeneratorItem();
            result = v1.read( reader );
            if( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError( "Failed read 'ConfLootGeneratorSection.select_in.[]', " + result );
                return result;
            }
            this.select_in.Add(v1);
        }
        result = reader.EndArray();
        if( result != MetaIoError.SUCCESS )
        {
            MetaHelper.LogError( "Failed read 'ConfLootGeneratorSection.select_in.EndArray', " + result );
            return result;
        }
        return result;
    }
    
    /// <summary>
    /// Four values: times, p, p_max and the select_in array, which counts as one element.
    /// </summary>
    public int getFieldsCount()
    {
        return 4;
    }
    
    
    /// <summary>
    /// Scalars are copied directly, and each select_in entry is rebuilt as a new
    /// ConfLootGeneratorItem, so edits to one section's items do not reach the other's.
    /// </summary>
    public void copyFrom(ConfLootGeneratorSection other)
    {
        reset();
        this.times = other.times;
        this.p = other.p;
        this.p_max = other.p_max;
        for( int i1 = 0; other.select_in != null && i1 < other.select_in.Count; ++i1 )
        {
            ConfLootGeneratorItem v1 = new ConfLootGeneratorItem();
            v1.copyFrom( other.select_in[i1] );
            this.select_in.Add(v1);
        }
    }
}

}
