namespace game
{
	/// <summary>
	/// Social networks as bits: FriendsAPI asks the server for soc_nets 3, both of them.
	/// </summary>
	public enum EnumSocialNetwork
	{
		FB = 1,
		Facebook = FB,
		VK = 2,
	}
}
