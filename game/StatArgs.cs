/*
 * Name-to-value dictionary passed to Amplitude as event and user-property arguments.
 */
using System;

using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public class StatArgs : Dictionary<string, System.Object>
	{
		public StatArgs()
		{
		}
	}
}
