using UnityEngine;

/// <summary>
/// A spawn spot placed in a location: the config (string id, e.g. "@unit/...") of what spawns
/// there when a Spawn script runs in ENTITY mode.
/// </summary>
public class Spawn : MonoBehaviour
{
	public string config = string.Empty;
}
