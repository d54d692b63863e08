/*
 * Declares the shared contract: reset, class identity, framed and unframed write and read, and
 * field count.
 */
namespace game
{
	public interface IMetaStruct
	{
		void reset();
		uint CLASS_ID();
		string CLASS_NAME();
		MetaIoError write (IDataWriter writer);
		MetaIoError writeFields (IDataWriter writer);
		MetaIoError read (IDataReader reader);
		MetaIoError readFields (IDataReader reader);
		int getFieldsCount();
	}
}
