/*
 * Attaches an arbitrary string payload to a GameObject for later lookup.
 */
using UnityEngine;

namespace game
{
public class StringDataComponent : MonoBehaviour
{
    public string data;
}
}
