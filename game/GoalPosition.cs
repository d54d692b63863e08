/*
 * Holds an optional target point; the flag, not the vector, tells whether a goal is set, so a goal
 * at the origin still counts.
 */
using UnityEngine;
using Pathfinding;

namespace game
{
public class GoalPosition
{
	bool set = false;
	Vector3 pos = Vector3.zero;

	public GoalPosition()
	{}

	public GoalPosition(Vector3 p)
	{
		pos = p;
		set = true;
	}

	public bool Empty()
	{
		return !set;
	}

	public void Unset()
	{
		set = false;
		pos = Vector3.zero;
	}

	public Vector3 Get()
	{
		return pos;
	}

	public void Set(Vector3 pos_)
	{
		set = true;
		pos = pos_;
	}
} // GoalPosition
} // ns game
