namespace game
{
	/// <summary>
	/// Result of every meta read and write. SUCCESS, OK and NONE are one value, 0, since callers
	/// compare results with the literal 0.
	/// </summary>
	public enum MetaIoError
	{
		SUCCESS = 0,
		OK = 0,
		NONE = 0,
		// A read past the element count of the open array: a trailing optional field is absent.
		DATA_MISSING = 1,
		// Anything else: wrong type on the wire, end of stream, unknown class id.
		OTHER = 2,
	}
}
