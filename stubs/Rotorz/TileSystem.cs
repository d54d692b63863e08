// Stand-in for Rotorz Tile System: a grid of painted tiles; a level's prefab lists its rows in `rows` (one string a row, '.' no tile, a digit the brush category).
using System.Collections.Generic;
using UnityEngine;

namespace Rotorz.Tile
{
	public class Brush : Object { public int category; }
	public class TileData
	{
		public Brush brush;
		public bool Empty => brush == null;
	}
	public class TileSystem : MonoBehaviour
	{
		public Vector3 CellSize = Vector3.one;
		public List<string> rows = new List<string>();
		public int RowCount => rows.Count;
		public int ColumnCount { get { int c = 0; foreach (var r in rows) c = Mathf.Max(c, r.Length); return c; } }
		public TileData GetTileOrNull(int row, int column)
		{
			if (row < 0 || row >= rows.Count || column < 0 || column >= rows[row].Length) return null;
			char ch = rows[row][column];
			return char.IsDigit(ch) ? new TileData { brush = new Brush { category = ch - '0' } } : null;
		}
	}
}
