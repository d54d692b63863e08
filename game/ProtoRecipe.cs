/*
 * Holds a recipe definition: a product ItemAmount plus three uint values stored after the
 * ProtoBase fields. write and read wrap writeFields and readFields in an array whose header is
 * getFieldsCount. The two field methods must keep the same order: product, time, cost, then
 * boost_cost. readFields and copyFrom start with reset, so a failed read leaves defaults in any
 * field it did not reach.
 */
namespace game
{
    public class ProtoRecipe : ProtoBase, IMetaStruct
    {
        public ProtoRecipe()
        {
        }
        
        public static uint STATIC_CLASS_ID = 190693852;
        
        public ItemAmount product = new ItemAmount();
        
        public uint time = 0;
        
        public uint cost = 0;
        
        public uint boost_cost = 0;
        
        public uint CLASS_ID() { return 190693852; }
        public string CLASS_NAME() { return "ProtoRecipe"; }
        
        /// <summary>
        /// Clears the ProtoBase state, then product and the three uint values.
        /// </summary>
        public void reset()
        {
            base.reset();
            product = default(ItemAmount);
            product.reset();
            time = 0U;
            cost = 0U;
            boost_cost = 0U;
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
        
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret;
            if((ret = base.writeFields(writer))!=MetaIoError.SUCCESS) { return ret; }
            // product is written as a nested value by its own write, and readFields reads it back
            // with product.read at the same position.
            if((ret = product.write(writer))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteU32(time))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteU32(cost))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteU32(boost_cost))!=MetaIoError.SUCCESS) { return ret; }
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
        /// Reads the values in writeFields order after reset and base.readFields; each failure is
        /// logged with the field name and returned.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            reset();
            
            if((ret = base.readFields(reader))!=MetaIoError.SUCCESS) {return ret;}
            if((ret= product.read(reader))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoRecipe.product', " + ret);
                return ret;
            }
            if((ret=reader.ReadU32(ref time))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoRecipe.time', " + ret);
                return ret;
            }
            if((ret=reader.ReadU32(ref cost))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoRecipe.cost', " + ret);
                return ret;
            }
            if((ret=reader.ReadU32(ref boost_cost))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoRecipe.boost_cost', " + ret);
                return ret;
            }
            return ret;
        }
        
        /// <summary>
        /// 9 is the header length: the 4 fields declared here plus the ones written by
        /// base.writeFields.
        /// </summary>
        public int getFieldsCount()
        {
            return 9;
        }
        
        /// <summary>
        /// reset runs first so nothing from the previous state survives; product is then copied
        /// through product.copyFrom, and the uint values are assigned directly.
        /// </summary>
        public void copyFrom(ProtoRecipe other)
        {
            reset();
            base.copyFrom(other);
            product.copyFrom(other.product);
            time = other.time;
            cost = other.cost;
            boost_cost = other.boost_cost;
        }
    }
}
