/*
 * Marks the area around the object on the active A* graph, either as unwalkable or with an added
 * penalty, and moves that mark as the object moves. UpdateGUO first undoes the previous mark with
 * an opposite update over the stored bounds, then applies a new one. RemoveGUO is that undo step
 * on its own.
 */
using UnityEngine;
using Pth = Pathfinding;

namespace game
{
public class NavGridOccupation : EntityComponent, IReleasable, IReusable
{
	/// <summary>
	/// Added on placement and subtracted on removal, so the node's net penalty returns to its
	/// earlier value.
	/// </summary>
	static readonly int GUO_PENALTY = 50000;

	public bool auto_update = true;
	bool guo_set = false;
	public bool make_unwalkable = false;
	Bounds guo_prev_bounds;
	public float dist_threshold = 2;

	/// <summary>
	/// Scales the bounds size; 1.5 turns a 2-unit box into a 3-unit one.
	/// </summary>
	public float bounds_coeff = 1.5F;

	Unit u = null;

	public void Purge()
	{
		auto_update = true;
		make_unwalkable = false;
		dist_threshold = 2;
		bounds_coeff = 1.5f;
		guo_set = false;
		guo_prev_bounds = new Bounds();
		u = GetComponent<Unit>();
	}

	/// <summary>
	/// Forces auto_update on so the mark is removed even while updates are paused, then restores
	/// the flag.
	/// </summary>
	public override void OnRelease()
	{
		bool prev_auto_update = auto_update;
		auto_update = true;
		RemoveGUO();
		auto_update = prev_auto_update;
	}

	void Start()
	{
		u = GetComponent<Unit>();
	}
	
	public Bounds GetBounds()
	{
		Bounds ret;
		if (u == null)
			ret = collider.bounds;
		else
			ret = u.GetBounds();
		
	    ret.size *= bounds_coeff;
		return ret;
	}
	
	public void Update()
	{
		UpdateGUO(false);
	}
	
	// remove prev. and add new
	public void UpdateGUO(bool force = true)
	{
		// Without force, a mark is redrawn only once its centre has moved dist_threshold or more;
		// with a threshold of 2, a 1.5-unit move is skipped.
		if (!auto_update)
			return;

		Bounds b = GetBounds();
		if (!force && guo_set)
		{
			if ((guo_prev_bounds.center - b.center).sqrMagnitude < dist_threshold * dist_threshold)
				return;
		}
		
		RemoveGUO();
		
		Pth.GraphUpdateObject guo = new Pth.GraphUpdateObject();
		guo.updatePhysics = false;
		guo.requiresFloodFill = false;

		if (make_unwalkable)
		{
			guo.modifyWalkability = true;
			guo.setWalkability = false;
		}
		else
		{
			guo.updateErosion = false;
			guo.addPenalty = GUO_PENALTY;
		}
		guo.bounds = b;

		if (AstarPath.active != null)
			AstarPath.active.UpdateGraphs(guo);

		guo_set = true;
		guo_prev_bounds = b;
	}

	/// <summary>
	/// Removal uses the current make_unwalkable, so that flag must not change while a mark is set.
	/// </summary>
	public void RemoveGUO()
	{
		if (!auto_update)
			return;
		
		if (!guo_set)
			return;
		
		Pth.GraphUpdateObject guo = new Pth.GraphUpdateObject();
		guo.updatePhysics = false;
		guo.requiresFloodFill = false;
		guo.bounds = guo_prev_bounds;
		
		if (make_unwalkable)
		{
			guo.modifyWalkability = true;
			guo.setWalkability = true;
		}
		else
		{
			guo.updateErosion = false;
			guo.addPenalty = -GUO_PENALTY;
		}
		
		if (AstarPath.active != null)
			AstarPath.active.UpdateGraphs(guo);

		guo_set = false;
	}
}
}
