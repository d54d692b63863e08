namespace game
{
	/// <summary>
	/// One modifier applied to an object; ttl_sec counts down in Modifiers.Update, 0 never expires.
	/// </summary>
	public struct ActiveModifier
	{
		public ConfModifier conf;
		public int tag;
		public float ttl_sec;
	}
}
