namespace game {
	/// <summary>
	/// A pooled object or component that drops its state when it goes back to its pool.
	/// </summary>
	public interface IReleasable {
		void OnRelease();
	}
}
