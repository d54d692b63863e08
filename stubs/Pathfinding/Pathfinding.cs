// Stand-in for the A* Pathfinding Project (3.x API): a grid graph built by hand, nearest-node queries, graph updates and a real A* search run at once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
	public struct Int3
	{
		public const int Precision = 1000;
		public int x, y, z;
		public Int3(int x, int y, int z) { this.x = x; this.y = y; this.z = z; }
		public static explicit operator Vector3(Int3 i) => new Vector3(i.x / (float)Precision, i.y / (float)Precision, i.z / (float)Precision);
		public static explicit operator Int3(Vector3 v) => new Int3((int)Math.Round(v.x * Precision), (int)Math.Round(v.y * Precision), (int)Math.Round(v.z * Precision));
		public static Int3 operator -(Int3 a, Int3 b) => new Int3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Int3 operator +(Int3 a, Int3 b) => new Int3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static bool operator ==(Int3 a, Int3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Int3 a, Int3 b) => !(a == b);
		public override bool Equals(object o) => o is Int3 i && i == this;
		public override int GetHashCode() => x * 73856093 ^ y * 19349663 ^ z * 83492791;
		public float magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public abstract class GraphNode
	{
		public Int3 position;
		public bool Walkable = true;
		public uint Tag, Penalty, GraphIndex, Area;
		public int NodeIndex;
		public abstract void GetConnections(Action<GraphNode> action);
	}

	public class GridNode : GraphNode
	{
		static readonly List<GridGraph> s_graphs = new List<GridGraph>();
		public int NodeInGridIndex;
		public bool WalkableErosion = true;
		internal int m_connections;
		/// <summary>
		/// The AstarPath argument is ignored and NodeIndex stays 0; in the package the base
		/// constructor registers the node with it and assigns an index.
		/// </summary>
		public GridNode(AstarPath astar) { }
		public static void SetGridGraph(int graphIndex, GridGraph graph) { while (s_graphs.Count <= graphIndex) s_graphs.Add(null); s_graphs[graphIndex] = graph; }
		public static GridGraph GetGridGraph(uint graphIndex) => graphIndex < s_graphs.Count ? s_graphs[(int)graphIndex] : null;
		public void ResetConnectionsInternal() => m_connections = 0;
		public bool GetConnectionInternal(int dir) => (m_connections >> dir & 1) != 0;
		public void SetConnectionInternal(int dir, bool value) => m_connections = value ? m_connections | 1 << dir : m_connections & ~(1 << dir);
		public override void GetConnections(Action<GraphNode> action)
		{
			var g = GetGridGraph(GraphIndex);
			if (g == null) return;
			for (int d = 0; d < 8; d++) if (GetConnectionInternal(d)) action(g.nodes[NodeInGridIndex + g.neighbourOffsets[d]]);
		}
	}

	public class NNConstraint
	{
		public bool constrainWalkability = true, walkable = true, constrainTags = true, constrainArea, distanceXZ;
		public int tags = -1, area = -1, graphMask = -1;
		public static NNConstraint Default => new NNConstraint();
		public static NNConstraint None => new NNConstraint { constrainWalkability = false, constrainTags = false };
		public virtual bool Suitable(GraphNode node) => (!constrainWalkability || node.Walkable == walkable) && (!constrainTags || (tags >> (int)node.Tag & 1) != 0) && (!constrainArea || area < 0 || node.Area == area);
	}

	public struct NNInfo
	{
		public GraphNode node, constrainedNode;
		public Vector3 clampedPosition, constClampedPosition;
		public NNInfo(GraphNode node) { this.node = node; constrainedNode = null; clampedPosition = node != null ? (Vector3)node.position : Vector3.zero; constClampedPosition = Vector3.zero; }
	}

	public abstract class NavGraph
	{
		public AstarPath active;
		public uint graphIndex;
		public string name;
		public Matrix4x4 matrix = Matrix4x4.identity;
		public abstract IEnumerable<GraphNode> Nodes();
		public virtual NNInfo GetNearest(Vector3 position, NNConstraint constraint)
		{
			GraphNode best = null; float bestDist = float.PositiveInfinity;
			foreach (var n in Nodes())
			{
				if (constraint != null && !constraint.Suitable(n)) continue;
				float d = ((Vector3)n.position - position).sqrMagnitude;
				if (d < bestDist) { bestDist = d; best = n; }
			}
			return new NNInfo(best);
		}
	}

	public class GraphCollision
	{
		public float diameter = 1f, height = 2f;
		public bool collisionCheck = true, heightCheck = true;
		/// <summary>
		/// Does nothing here, and no collider, height or slope check is ever run on the grid; the
		/// package uses these settings to test for obstacles while scanning.
		/// </summary>
		public void Initialize(Matrix4x4 matrix, float scale) { }
	}

	public enum NumNeighbours { Four, Eight, Six }

	public class GridGraph : NavGraph
	{
		public int width, depth, erodeIterations, erosionFirstTag = 1;
		public float nodeSize = 1f, aspectRatio = 1f, maxClimb = 0.4f, maxSlope = 90f;
		public Vector3 center, rotation;
		public Vector2 size, unclampedSize;
		public GridNode[] nodes;
		public GraphCollision collision;
		public NumNeighbours neighbours = NumNeighbours.Eight;
		public bool cutCorners = true, erosionUseTags;
		public readonly int[] neighbourOffsets = new int[8];
		public readonly uint[] neighbourCosts = new uint[8];
		public readonly int[] neighbourXOffsets = { 0, 1, 0, -1, 1, 1, -1, -1 };
		public readonly int[] neighbourZOffsets = { -1, 0, 1, 0, -1, 1, 1, -1 };
		Matrix4x4 m_inverse;

		public override IEnumerable<GraphNode> Nodes() => nodes ?? new GridNode[0];
		public void UpdateSizeFromWidthDepth() { unclampedSize = new Vector2(width, depth) * nodeSize; GenerateMatrix(); }
		public void GenerateMatrix()
		{
			size = new Vector2(Mathf.Abs(unclampedSize.x), Mathf.Abs(unclampedSize.y));
			if (nodeSize > 0f && size.x > 0f) { width = Mathf.FloorToInt(size.x / nodeSize + 0.5f); depth = Mathf.FloorToInt(size.y / nodeSize + 0.5f); }
			var rot = Quaternion.Euler(rotation);
			var origin = center - rot * new Vector3(width * nodeSize * aspectRatio, 0f, depth * nodeSize) * 0.5f;
			matrix = Matrix4x4.TRS(origin, rot, new Vector3(nodeSize * aspectRatio, 1f, nodeSize));
			var inv = Quaternion.Inverse(rot);
			m_inverse = Matrix4x4.TRS(Vector3.zero, inv, Vector3.one);
		}
		Vector3 ToGrid(Vector3 p)
		{
			var l = m_inverse.MultiplyVector(p - matrix.MultiplyPoint3x4(Vector3.zero));
			return new Vector3(l.x / (nodeSize * aspectRatio), l.y, l.z / nodeSize);
		}
		public void SetUpOffsetsAndCosts()
		{
			neighbourOffsets[0] = -width; neighbourOffsets[1] = 1; neighbourOffsets[2] = width; neighbourOffsets[3] = -1;
			neighbourOffsets[4] = -width + 1; neighbourOffsets[5] = width + 1; neighbourOffsets[6] = width - 1; neighbourOffsets[7] = -width - 1;
			uint straight = (uint)Mathf.RoundToInt(nodeSize * Int3.Precision), diagonal = (uint)Mathf.RoundToInt(nodeSize * Mathf.Sqrt(2f) * Int3.Precision);
			for (int i = 0; i < 8; i++) neighbourCosts[i] = i < 4 ? straight : diagonal;
		}
		public Int3 GetNodePosition(int index, int y) => (Int3)matrix.MultiplyPoint3x4(new Vector3(index % width + 0.5f, y, index / width + 0.5f));
		public virtual bool IsValidConnection(GridNode a, GridNode b) => a.Walkable && b.Walkable;
		public void CalculateConnections(GridNode[] nodes, int x, int z, GridNode node)
		{
			node.ResetConnectionsInternal();
			if (!node.Walkable) return;
			int index = node.NodeInGridIndex;
			bool[] straight = new bool[4];
			for (int d = 0; d < 4; d++)
			{
				int nx = x + neighbourXOffsets[d], nz = z + neighbourZOffsets[d];
				if (nx < 0 || nz < 0 || nx >= width || nz >= depth) continue;
				var other = nodes[index + neighbourOffsets[d]];
				if (IsValidConnection(node, other)) { node.SetConnectionInternal(d, true); straight[d] = true; }
			}
			if (neighbours != NumNeighbours.Eight) return;
			for (int d = 4; d < 8; d++)
			{
				int nx = x + neighbourXOffsets[d], nz = z + neighbourZOffsets[d];
				if (nx < 0 || nz < 0 || nx >= width || nz >= depth) continue;
				bool a = straight[d - 4], b = straight[(d - 4 + 1) % 4];
				if (!(cutCorners ? a || b : a && b)) continue;
				var other = nodes[index + neighbourOffsets[d]];
				if (IsValidConnection(node, other)) node.SetConnectionInternal(d, true);
			}
		}
		/// <summary>
		/// erosionUseTags and erosionFirstTag are ignored, so eroded nodes always become
		/// unwalkable; the package tags them instead when erosionUseTags is set.
		/// </summary>
		public void ErodeWalkableArea()
		{
			for (int it = 0; it < erodeIterations; it++)
			{
				var erode = new List<GridNode>();
				foreach (var n in nodes) if (n.Walkable && CountConnections(n) < (neighbours == NumNeighbours.Eight ? 8 : 4)) erode.Add(n);
				foreach (var n in erode) n.Walkable = false;
				RecalculateAll();
			}
		}
		static int CountConnections(GridNode n) { int c = 0; for (int d = 0; d < 8; d++) if (n.GetConnectionInternal(d)) c++; return c; }
		void RecalculateAll() { for (int i = 0; i < nodes.Length; i++) CalculateConnections(nodes, i % width, i / width, nodes[i]); }

		public override NNInfo GetNearest(Vector3 position, NNConstraint constraint)
		{
			if (nodes == null || nodes.Length == 0) return new NNInfo(null);
			if (constraint == null || !constraint.constrainWalkability && !constraint.constrainTags)
			{
				var g = ToGrid(position);
				int x = Mathf.Clamp(Mathf.FloorToInt(g.x), 0, width - 1), z = Mathf.Clamp(Mathf.FloorToInt(g.z), 0, depth - 1);
				return new NNInfo(nodes[z * width + x]);
			}
			return base.GetNearest(position, constraint);
		}

		public List<GraphNode> GetNodesInArea(Bounds b) => GetNodesInArea(b, null);
		public List<GraphNode> GetNodesInArea(GraphUpdateShape shape) => GetNodesInArea(shape.GetBounds(), shape);
		public List<GraphNode> GetNodesInArea(Bounds b, GraphUpdateShape shape)
		{
			var r = new List<GraphNode>();
			if (nodes == null) return r;
			foreach (var n in nodes)
			{
				var p = (Vector3)n.position;
				if (p.x < b.min.x || p.x > b.max.x || p.z < b.min.z || p.z > b.max.z) continue;
				if (shape != null && !shape.Contains(p)) continue;
				r.Add(n);
			}
			return r;
		}

		/// <summary>
		/// updatePhysics, updateErosion and the shape's convex flag are ignored, so only
		/// walkability, penalty and tag change; the package also rechecks colliders and reapplies
		/// erosion.
		/// </summary>
		public void UpdateArea(GraphUpdateObject o)
		{
			var touched = GetNodesInArea(o.bounds, o.shape);
			foreach (GridNode n in touched)
			{
				if (o.modifyWalkability) n.Walkable = o.setWalkability;
				n.Penalty = (uint)Math.Max(0, (int)n.Penalty + o.addPenalty);
				if (o.modifyTag) n.Tag = (uint)o.setTag;
			}
			if (touched.Count > 0 && o.modifyWalkability) RecalculateAll();
		}
	}

	public class AstarData
	{
		public AstarPath active;
		public NavGraph[] graphs = new NavGraph[0];
		public GridGraph gridGraph { get { foreach (var g in graphs) if (g is GridGraph gg) return gg; return null; } }
		public NavGraph CreateGraph(Type type) { var g = (NavGraph)Activator.CreateInstance(type); g.active = active; return g; }
		public void AddGraph(NavGraph graph)
		{
			var l = new List<NavGraph>(graphs) { graph };
			graph.active = active; graph.graphIndex = (uint)(l.Count - 1);
			graphs = l.ToArray();
		}
		public int GetGraphIndex(NavGraph graph) => Array.IndexOf(graphs, graph);
	}

	public delegate void OnPathDelegate(Path p);

	public class Path
	{
		readonly List<object> m_claims = new List<object>();
		internal PathState m_state = PathState.Created;
		public List<Vector3> vectorPath = new List<Vector3>();
		public List<GraphNode> path = new List<GraphNode>();
		public bool error;
		public string errorLog = "";
		public OnPathDelegate callback;
		public int[] tagPenalties;
		public int enabledTags = -1;
		public NNConstraint nnConstraint = NNConstraint.Default;
		public PathState GetState() => m_state;
		public bool IsDone() => m_state > PathState.Processing;
		public void Claim(object o) { if (!m_claims.Contains(o)) m_claims.Add(o); }
		public void Release(object o) { m_claims.Remove(o); }
		public float GetTotalLength() { float l = 0f; for (int i = 1; i < vectorPath.Count; i++) l += Vector3.Distance(vectorPath[i - 1], vectorPath[i]); return l; }
		internal void Error(string msg) { error = true; errorLog += msg; }
	}

	public class ABPath : Path
	{
		public Vector3 startPoint, endPoint, originalStartPoint, originalEndPoint;
		public GraphNode startNode, endNode;
		public static ABPath Construct(Vector3 start, Vector3 end, OnPathDelegate callback = null) => new ABPath { startPoint = start, endPoint = end, originalStartPoint = start, originalEndPoint = end, callback = callback };

		internal void Search(AstarPath astar)
		{
			m_state = PathState.Processing;
			nnConstraint.tags = enabledTags;
			var s = astar.GetNearest(originalStartPoint, nnConstraint); var e = astar.GetNearest(originalEndPoint, nnConstraint);
			startNode = s.node; endNode = e.node;
			if (startNode == null || endNode == null) { Error("Couldn't find close nodes to the start or end point"); m_state = PathState.Returned; return; }
			var open = new PriorityQueue<GraphNode, float>();
			var g = new Dictionary<GraphNode, float> { [startNode] = 0f };
			var parent = new Dictionary<GraphNode, GraphNode>();
			var closed = new HashSet<GraphNode>();
			var endPos = (Vector3)endNode.position;
			open.Enqueue(startNode, 0f);
			bool found = false;
			while (open.Count > 0)
			{
				var cur = open.Dequeue();
				if (!closed.Add(cur)) continue;
				if (cur == endNode) { found = true; break; }
				var cp = (Vector3)cur.position; float cg = g[cur];
				cur.GetConnections(n =>
				{
					if (closed.Contains(n) || !nnConstraint.Suitable(n)) return;
					float cost = cg + Vector3.Distance(cp, (Vector3)n.position) + n.Penalty / (float)Int3.Precision + (tagPenalties != null && n.Tag < tagPenalties.Length ? tagPenalties[n.Tag] / (float)Int3.Precision : 0f);
					if (g.TryGetValue(n, out var old) && old <= cost) return;
					g[n] = cost; parent[n] = cur;
					open.Enqueue(n, cost + Vector3.Distance((Vector3)n.position, endPos));
				});
			}
			if (!found) { Error("Searched whole area but could not find target"); m_state = PathState.Returned; return; }
			for (var n = endNode; n != null; n = parent.TryGetValue(n, out var p) ? p : null) path.Insert(0, n);
			foreach (var n in path) vectorPath.Add((Vector3)n.position);
			endPoint = vectorPath[vectorPath.Count - 1]; startPoint = vectorPath[0];
		}
	}

	public class TagMask { public int tagsChange = -1, tagsSet = -1; }

	public abstract class MonoModifier : MonoBehaviour { public virtual void Apply(Path p) { } }

	public class StartEndModifier
	{
		public enum Exactness { SnapToNode, Original, Interpolate, ClosestOnNode }
		public bool addPoints, useRaycasting, useGraphRaycasting;
		public Exactness exactStartPoint = Exactness.ClosestOnNode, exactEndPoint = Exactness.ClosestOnNode;
		public LayerMask mask = -1;
		public void Apply(Path p)
		{
			if (!(p is ABPath ab) || ab.error || ab.vectorPath.Count == 0) return;
			var vp = ab.vectorPath;
			// A path within one node is its node twice, so a path has two ends to adjust (a caller that
			// moves its end, as a unit's walk to its attack spot does, walks from the node's middle).
			if (vp.Count == 1 && !addPoints) vp.Add(vp[0]);
			Vector3 s = Point(exactStartPoint, ab.originalStartPoint, vp[0]), e = Point(exactEndPoint, ab.originalEndPoint, vp[vp.Count - 1]);
			if (addPoints) { vp.Insert(0, s); vp.Add(e); } else { vp[0] = s; vp[vp.Count - 1] = e; }
			ab.startPoint = s; ab.endPoint = e;
		}
		/// <summary>
		/// Interpolate gives the original point, the same as Original, and the raycasting flags and
		/// mask are never read; in the package Interpolate places the end along the path's first or
		/// last segment, and raycasting is used to test for a clear line.
		/// </summary>
		static Vector3 Point(Exactness x, Vector3 original, Vector3 node) => x == Exactness.SnapToNode ? node : x == Exactness.ClosestOnNode ? new Vector3(original.x, node.y, original.z) : original;
	}

	public class FunnelModifier : MonoModifier
	{
		// On a grid the nodes of the path are kept; straight runs need no funnel.
		public override void Apply(Path p) { }
	}

	public class Seeker : MonoBehaviour
	{
		public bool drawGizmos = true, detailedGizmos, saveGetNearestHints = true;
		public Color gizmoColor = new Color(0, 1, 0, 1);
		public StartEndModifier startEndModifier = new StartEndModifier();
		public TagMask traversableTags = new TagMask();
		public int[] tagPenalties = new int[32];
		public OnPathDelegate pathCallback, preProcessPath, postProcessOriginalPath, postProcessPath;
		public List<Vector3> lastCompletedVectorPath = new List<Vector3>();
		public List<GraphNode> lastCompletedNodePath = new List<GraphNode>();
		protected Path path;
		public Path GetCurrentPath() => path;
		public bool IsDone() => path == null || path.IsDone();
		public Path StartPath(Vector3 start, Vector3 end) => StartPath(start, end, null, -1);
		public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback) => StartPath(start, end, callback, -1);
		public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback, int graphMask) => StartPath(ABPath.Construct(start, end, null), callback, graphMask);
		/// <summary>
		/// Searches, runs the modifiers and calls the callback all before returning; the package
		/// queues the path and calls back only once it has been processed, usually in a later
		/// frame.
		/// </summary>
		public Path StartPath(Path p, OnPathDelegate callback = null, int graphMask = -1)
		{
			p.enabledTags = traversableTags.tagsChange;
			p.tagPenalties = tagPenalties;
			p.nnConstraint.graphMask = graphMask;
			path = p;
			preProcessPath?.Invoke(p);
			var astar = AstarPath.active;
			if (astar == null) { p.Error("No AstarPath object in the scene"); p.m_state = PathState.Returned; }
			else if (p is ABPath ab) ab.Search(astar);
			postProcessOriginalPath?.Invoke(p);
			startEndModifier.Apply(p);
			foreach (var m in GetComponents<MonoModifier>()) m.Apply(p);
			postProcessPath?.Invoke(p);
			p.m_state = PathState.Returned;
			lastCompletedVectorPath = p.vectorPath;
			lastCompletedNodePath = p.path;
			(callback ?? pathCallback)?.Invoke(p);
			return p;
		}
		public virtual void OnDestroy() { path = null; pathCallback = null; }
	}

	public class GraphUpdateShape
	{
		public Vector3[] points;
		public bool convex;
		public Bounds GetBounds()
		{
			if (points == null || points.Length == 0) return new Bounds();
			var b = new Bounds(points[0], Vector3.zero);
			foreach (var p in points) b.Encapsulate(p);
			return b;
		}
		public bool Contains(Vector3 p)
		{
			if (points == null || points.Length < 3) return GetBounds().Contains(p);
			bool inside = false;
			for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
			{
				var a = points[i]; var b = points[j];
				if ((a.z > p.z) != (b.z > p.z) && p.x < (b.x - a.x) * (p.z - a.z) / (b.z - a.z) + a.x) inside = !inside;
			}
			return inside;
		}
	}

	public class GraphUpdateObject
	{
		public Bounds bounds;
		public GraphUpdateShape shape;
		public bool requiresFloodFill = true, updatePhysics = true, updateErosion = true, modifyWalkability, setWalkability, modifyTag;
		public int addPenalty, setTag;
		public GraphUpdateObject() { }
		public GraphUpdateObject(Bounds b) { bounds = b; }
	}

	public class GraphUpdateScene : MonoBehaviour
	{
		public Vector3[] points = new Vector3[0];
		public bool convex = true, modifyWalkability, setWalkability, modifyTag, useWorldSpace;
		public int penaltyDelta, setTag, setTagInvert;
		public void InvertSettings()
		{
			setWalkability = !setWalkability;
			penaltyDelta = -penaltyDelta;
			int t = setTag; setTag = setTagInvert; setTagInvert = t;
		}
		public void Apply()
		{
			if (AstarPath.active == null) return;
			var pts = new Vector3[points.Length];
			for (int i = 0; i < pts.Length; i++) pts[i] = useWorldSpace ? points[i] : transform.TransformPoint(points[i]);
			var shape = new GraphUpdateShape { points = pts, convex = convex };
			var b = shape.GetBounds(); b.Expand(new Vector3(0f, 100f, 0f));
			AstarPath.active.UpdateGraphs(new GraphUpdateObject(b) { shape = pts.Length >= 3 ? shape : null, modifyWalkability = modifyWalkability, setWalkability = setWalkability, addPenalty = penaltyDelta, modifyTag = modifyTag, setTag = setTag });
		}
	}
}

// The 3.x API keeps this enum outside the Pathfinding namespace.
public enum PathState { Created = 0, PathQueue = 1, Processing = 2, ReturnQueue = 3, Returned = 4 }

public class AstarPath : MonoBehaviour
{
	public static AstarPath active;
	public Pathfinding.AstarData astarData = new Pathfinding.AstarData();
	public Pathfinding.NavGraph[] graphs => astarData.graphs;
	void Awake() { active = this; astarData.active = this; }
	void OnDestroy() { if (active == this) active = null; }
	/// <summary>
	/// Does nothing here, since there is no queue of paths or graph updates to work through.
	/// </summary>
	public void Update() { }
	public Pathfinding.NNInfo GetNearest(Vector3 position) => GetNearest(position, Pathfinding.NNConstraint.None);
	public Pathfinding.NNInfo GetNearest(Vector3 position, Pathfinding.NNConstraint constraint)
	{
		Pathfinding.NNInfo best = default; float dist = float.PositiveInfinity;
		foreach (var g in astarData.graphs)
		{
			if (constraint != null && (constraint.graphMask >> (int)g.graphIndex & 1) == 0) continue;
			var n = g.GetNearest(position, constraint);
			if (n.node == null) continue;
			float d = ((Vector3)n.node.position - position).sqrMagnitude;
			if (d < dist) { dist = d; best = n; }
		}
		return best;
	}
	public void FloodFill()
	{
		uint area = 0;
		foreach (var g in astarData.graphs) foreach (var n in g.Nodes()) n.Area = 0;
		foreach (var g in astarData.graphs)
			foreach (var n in g.Nodes())
			{
				if (n.Area != 0 || !n.Walkable) continue;
				area++;
				var stack = new Stack<Pathfinding.GraphNode>(); stack.Push(n); n.Area = area;
				while (stack.Count > 0) stack.Pop().GetConnections(o => { if (o.Area == 0 && o.Walkable) { o.Area = area; stack.Push(o); } });
			}
	}
	/// <summary>
	/// Applied at once here; the package queues graph updates and applies them between path
	/// searches.
	/// </summary>
	public void UpdateGraphs(Pathfinding.GraphUpdateObject ob)
	{
		foreach (var g in astarData.graphs) if (g is Pathfinding.GridGraph gg) gg.UpdateArea(ob);
		if (ob.requiresFloodFill) FloodFill();
	}
	public void UpdateGraphs(Bounds bounds) => UpdateGraphs(new Pathfinding.GraphUpdateObject(bounds));
	/// <summary>
	/// Only recomputes areas from the grid as it stands, so no graph is regenerated from the scene;
	/// in the package, Scan rebuilds every graph.
	/// </summary>
	public void Scan() => FloodFill();
}
