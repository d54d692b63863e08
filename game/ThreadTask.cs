namespace game {
	/// <summary>
	/// Work for a pool thread: Exec runs on the worker, then Merge runs on the main thread to hand
	/// the result back to the game.
	/// </summary>
	public abstract class ThreadTask {
		public abstract void Exec();
		public abstract void Merge();
	}
}
