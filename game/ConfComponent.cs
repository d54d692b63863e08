/*
 * Holds a ConfBase value on a GameObject for other code to read.
 */
using UnityEngine;

namespace game
{
public class ConfComponent : MonoBehaviour
{
	public ConfBase conf;
}
}
