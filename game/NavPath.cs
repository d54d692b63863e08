/*
 * Holds one pathfinding path with claim and release bookkeeping. Set releases any previous path
 * before claiming the new one and starting at index 0, and Release resets the index to -1. The
 * indexer and Length need a path to be set.
 */
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

namespace game
{
public class NavPath
{
	public Path path = null;
	public int pathIndex = -1;

	// aliases
	public List<Vector3> vectorPath { get { return path.vectorPath; } }
	public int Length { get { return path.vectorPath.Count; } }

	public Vector3 this[int idx]
	{
		get
		{
			return path.vectorPath[idx];
		}
		set
		{
			path.vectorPath[idx] = value;
		}
	}

	public void Set(Path p)
	{
		Release();
		path = p;
		path.Claim(this);
		pathIndex = 0;
	}
	
	public void Release()
	{
		if (path != null)
		{
			path.Release(this);
			path = null;
		}
		pathIndex = -1;
	}
	
	public bool Empty()
	{
		return path == null;
	}
	
	public bool IsValid()
	{
		return !Empty() && !path.error;
	}
	
	public bool IsReturned()
	{
		return !Empty() && path.GetState() == PathState.Returned;
	}

	/// <summary>
	/// Returns -1 cast to PathState when no path is held.
	/// </summary>
	public PathState GetState()
	{
		if (path == null)
			return (PathState)(-1);
		return path.GetState();
	}
}
}
