namespace game {

/// <summary>
/// What the player's input on the world view did: scrolled the camera or sent the hero somewhere.
/// </summary>
public enum UserInteractionType {
	NONE,
	SCROLL_CAM,
	GO_POS,
}

}
