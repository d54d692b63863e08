/*
 * Builds the single A* grid graph from a tile system, with one node per cell. Nodes are first
 * reset as unwalkable. Cells holding a tile then become walkable and take their brush category as
 * tag. Only after all walkability is known are connections calculated, followed by erosion and a
 * flood fill. Node arrays are cached by size and reused.
 */
using System.Collections.Generic;
using UnityEngine;
using Rotorz.Tile;
using Pathfinding;

using Pth = Pathfinding;
using Unt = UnityEngine;

namespace game
{
	public static class RotorzGraph
	{
		static List<GridNode[]> node_cache = new List<GridNode[]>();

		/// <summary>
		/// Any cached array with the same cell count is reused and keeps the graph index set when
		/// it was built; a 20 by 10 grid can reuse the array made for a 10 by 20 one.
		/// </summary>
		static void MakeNodes(GridGraph gg, int graphIndex)
		{
			int count = gg.width * gg.depth;
			GridNode[] nodes = null;
			
			for ( int i = 0; i < node_cache.Count; ++i )
			{
				if ( node_cache[i].Length == count )
				{
					nodes = node_cache[i];
					break;
				}
			}
			
			if (nodes == null)
			{
				nodes = new GridNode[count];
				for ( int i = 0; i < nodes.Length; ++i )
				{
					nodes[i] = new GridNode(gg.active);
					nodes[i].GraphIndex = (uint)graphIndex;
				}
				node_cache.Add(nodes);
			}
			
			gg.nodes = nodes;
		}
		
		public static void Init(AstarPath astar, TileSystem ts)
		{
			// Graph setup
			GridGraph gg = null;
			
			// Init works with zero graphs, where it creates one, or exactly one graph, which it
			// reuses.
			if (astar.astarData.graphs.Length == 0)
			{
				gg = astar.astarData.CreateGraph(typeof(GridGraph)) as GridGraph;
				astar.astarData.AddGraph(gg);
			}
			else if (astar.astarData.graphs.Length == 1)
				gg = astar.astarData.graphs[0] as GridGraph;
			
			gg.width = ts.ColumnCount;
			gg.depth = ts.RowCount;
			gg.nodeSize = ts.CellSize.x;
			gg.size = new Vector2(ts.CellSize.x, ts.CellSize.z);

			// The tile system's position is the grid's corner, and the grid extends along +x and
			// -z; 10 columns of 2-unit cells put the centre 10 units along x.
			gg.center = ts.transform.position + new Vector3(ts.CellSize.x * ts.ColumnCount * 0.5f, 0, -ts.CellSize.z * ts.RowCount * 0.5f);
			
			gg.UpdateSizeFromWidthDepth();
			
			gg.GenerateMatrix();
			gg.SetUpOffsetsAndCosts();
			
			int index = astar.astarData.GetGraphIndex(gg);
			GridNode.SetGridGraph(index, gg);
			
			MakeNodes(gg, index);
			
			if (gg.collision == null)
				gg.collision = new GraphCollision();
			gg.collision.Initialize(gg.matrix, gg.nodeSize);
			
			// Every node is reset first, so a reused array carries nothing over from an earlier
			// map.
			for ( int i = 0; i < gg.nodes.Length; ++i )
			{
				var node = gg.nodes[i];
				node.NodeInGridIndex = i;
				
				node.position = gg.GetNodePosition(i, 0);
				
				node.Penalty = 1;
				node.Walkable = false;
				node.WalkableErosion = true;
				node.ResetConnectionsInternal();
				node.Tag = 0;
			}

			for (int z = 0; z < gg.depth; ++z)
			{
				for (int x = 0; x < gg.width; ++x)
				{
					// Tile rows are read bottom-up, so grid row z maps to tile row depth - 1 - z.
					var tile = ts.GetTileOrNull(gg.depth - 1 - z, x);
					if (tile != null && !tile.Empty)
					{
						var i = z * gg.width + x;
						GridNode node = gg.nodes[i];

						node.Walkable = true;
						node.Tag = (uint)tile.brush.category;
					}
				}
			}
			
			// A separate pass, since connections depend on neighbours' walkability set in the pass
			// above.
			for (int z = 0; z < gg.depth; ++z)
			{
				for (int x = 0; x < gg.width; ++x)
				{
					var tile = ts.GetTileOrNull(gg.depth - 1 - z, x);
					if (tile != null && !tile.Empty)
					{
						var i = z * gg.width + x;
						GridNode node = gg.nodes[i];
						
						gg.CalculateConnections(gg.nodes, x, z, node);
					}
				}
			}
			
			gg.ErodeWalkableArea();
			astar.FloodFill();
		}
	}
}
