/*
 * Adds two unsigned 32-bit values, stock and amount, to the ConfBase fields and serialises them
 * like the other records. write wraps writeFields in an array headed by getFieldsCount. readFields
 * resets the object, reads the base fields, then reads stock and amount in that same order.
 */
namespace game
{
// =============  ConfStockPrice  =============
public class ConfStockPrice : ConfBase, IMetaStruct
{
	public uint	stock;
	public uint	amount;

	/// <summary>
	/// CLASS_ID returns this same value, so the two must be kept equal.
	/// </summary>
	public new static readonly uint	STATIC_CLASS_ID = 251857231U;

	new public uint CLASS_ID() { return 251857231U; }
	new public string CLASS_NAME() { return "ConfStockPrice"; }

	new public void	reset() {
		base.reset();
		this.stock = 0U;
		this.amount = 0U;
	}

	new public MetaIoError	write(IDataWriter writer) {
		MetaIoError res = MetaIoError.SUCCESS;
		res = writer.BeginArray(getFieldsCount());
		if (res != MetaIoError.SUCCESS) return res;

		res = writeFields(writer);
		if (res != MetaIoError.SUCCESS) return res;

		return writer.EndArray();
	}  //	public MetaIoError	write(IDataWriter writer)

	new public MetaIoError	writeFields(IDataWriter writer) {
		MetaIoError res = MetaIoError.SUCCESS;
		if ((res = base.writeFields(writer)) != MetaIoError.SUCCESS) return res;
		if ((res = writer.WriteU32(stock)) != MetaIoError.SUCCESS) return res;
		if ((res = writer.WriteU32(amount)) != MetaIoError.SUCCESS) return res;
		return res;
	}  //	public MetaIoError	writeFields(IDataWriter writer)

	new public MetaIoError	read(IDataReader reader) {
		MetaIoError res = MetaIoError.SUCCESS;

		res = reader.BeginArray();
		if (res != MetaIoError.SUCCESS) return res;

		res = readFields(reader);
		if (res != MetaIoError.SUCCESS) return res;

		res = reader.EndArray();
		if (res != MetaIoError.SUCCESS) return res;

		return res;
	}  //	public MetaIoError	read(IDataReader reader)

	new public MetaIoError	readFields(IDataReader reader) {
		MetaIoError res = MetaIoError.SUCCESS;
		reset();

		MetaIoError e_fld_base = base.readFields(reader);
		res = e_fld_base;
		if (e_fld_base != MetaIoError.SUCCESS) return res;

		// reset has already zeroed both values, so a failure here returns with amount still 0. A
		// failure on amount keeps the stock just read.
		MetaIoError e_fld_stock = reader.ReadU32(ref stock);
		res = e_fld_stock;
		if (e_fld_stock != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfStockPrice.stock', " + res);
			return res;
		}

		MetaIoError e_fld_amount = reader.ReadU32(ref amount);
		res = e_fld_amount;
		if (e_fld_amount != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfStockPrice.amount', " + res);
			return res;
		}


		return res;
	}  //	public MetaIoError	readFields(IDataReader reader)

	/// <summary>
	/// Four header entries: stock and amount here, plus two that must match what base.writeFields
	/// emits.
	/// </summary>
	new public int getFieldsCount() { return 4; }

	/// <summary>
	/// reset is followed by base.copyFrom and then plain value copies, so nothing from the previous
	/// state survives.
	/// </summary>
	public void copyFrom(ConfStockPrice other) {
		this.reset();
		base.copyFrom(other);
		stock = other.stock;
		amount = other.amount;
	}
}  // public class ConfStockPrice : ConfBase


} // namespace game
