namespace game {

/// <summary>
/// Progress of the assets being loaded, shown by the loading windows. A value type, so a copy
/// taken by a window can be compared with the current one.
/// </summary>
public struct AssetsLoadInfo {
	public float progress;
	public uint download_size;
	public float download_progress;

	public bool IsEqual(AssetsLoadInfo other) {
		return progress == other.progress && download_size == other.download_size && download_progress == other.download_progress;
	}
}

}
