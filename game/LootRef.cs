/*
 * Unity component that lets a scene object hold a reference to its Loot.
 */
using UnityEngine;

namespace game
{
	public class LootRef : MonoBehaviour {
		public Loot	loot = null;
	}
}
