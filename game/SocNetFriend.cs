namespace game
{
	/// <summary>
	/// A person as a social network gives it: id (VK ids carry SocNet.VK_ID_PREFIX), name and picture url.
	/// </summary>
	public struct SocNetFriend
	{
		public string id;
		public string name;
		public string picture;
	}
}
