/*
 * Sets G.time_scale to zero while this object exists, then restores the earlier scale if it was
 * positive.
 */
using UnityEngine;

namespace game
{
	
	public class PauseComponent : MonoBehaviour
	{
		float time_scale = 1.0f;

		void Awake()
		{
			time_scale = G.time_scale;
			G.time_scale = 0;
		}

		void OnDestroy()
		{
			if(time_scale > 0)
			{
				G.time_scale = time_scale;
			}
		}
	}
}
