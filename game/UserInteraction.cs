namespace game {

/// <summary>
/// The player's last input on the world view, handed to G.self.OnUserInteraction listeners.
/// </summary>
public struct UserInteraction {
	public UserInteractionType type;
}

}
