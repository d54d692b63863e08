/*
 * Resets a pathfinding seeker to fixed starting values so a pooled instance can be reused. Purge
 * restores the gizmo, start/end and tag settings, clears every callback and drops the last path.
 * OnRelease runs the base Seeker's destroy cleanup.
 */
using UnityEngine;
using Pathfinding;

namespace game
{
public class ReusableSeeker : Seeker, IReleasable, IReusable
{
	public void Purge()
	{
		gizmoColor = new Color(0, 1, 0, 1);
		drawGizmos = true;
		detailedGizmos = false;
		saveGetNearestHints = true;
		
		startEndModifier.addPoints = false;
		startEndModifier.exactStartPoint = StartEndModifier.Exactness.ClosestOnNode;
		startEndModifier.exactEndPoint = StartEndModifier.Exactness.ClosestOnNode;
		startEndModifier.useRaycasting = false;
		// -1 sets every bit, so all layers count.
		startEndModifier.mask = -1;
		startEndModifier.useGraphRaycasting = false;

		traversableTags.tagsChange = -1;
		traversableTags.tagsSet = -1;
		
		for ( int i = 0; i < tagPenalties.Length; ++i )
			tagPenalties[i] = 0;

		pathCallback = null;
		preProcessPath = null;
		postProcessOriginalPath = null;
		postProcessPath = null;
		
		if ( lastCompletedVectorPath != null )
			lastCompletedVectorPath.Clear();
		if ( lastCompletedNodePath != null )
			lastCompletedNodePath.Clear();
		path = null;
	}
	
	public void OnRelease()
	{
		base.OnDestroy();
	}
} // ReusableSeeker
} // ns game
