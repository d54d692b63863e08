namespace game
{
	/// <summary>
	/// Outcome of a social network call; OK and SUCCESS are the same value.
	/// </summary>
	public enum SocNetResult
	{
		SUCCESS = 0,
		OK = SUCCESS,
		ERROR,
		CANCELLED,
	}
}
