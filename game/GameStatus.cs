namespace game {

/// <summary>
/// Where the start is: G.status turns LOADED once the town and the main HUD are up.
/// </summary>
public enum GameStatus {
	LOADING,
	LOADED,
}

}
