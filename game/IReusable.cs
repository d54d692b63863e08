namespace game {
	/// <summary>
	/// A pooled object or component that is purged before it is handed out again.
	/// </summary>
	public interface IReusable {
		void Purge();
	}
}
