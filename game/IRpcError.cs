namespace game
{
	/// <summary>How an RPC call ended.</summary>
	public interface IRpcError
	{
		bool isOk();
	}
}
