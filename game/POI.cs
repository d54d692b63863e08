using UnityEngine;

/// <summary>
/// A point of interest of a location (under objects/poi) where a stranger can be placed.
/// </summary>
public class POI : MonoBehaviour
{
}
