// Stand-in for the RogueSharp library (not served by the package registry here): only the members the scripts call.
namespace RogueSharp
{
	public interface ICell
	{
		int X { get; }
		int Y { get; }
		bool IsWalkable { get; }
	}

	public interface IMap
	{
		int Width { get; }
		int Height { get; }
		ICell GetCell(int x, int y);
	}

	public struct Point
	{
		public int X;
		public int Y;

		public Point(int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	public class Cell : ICell
	{
		public Cell(int x, int y, bool isWalkable)
		{
			X = x;
			Y = y;
			IsWalkable = isWalkable;
		}

		public int X { get; private set; }
		public int Y { get; private set; }
		public bool IsWalkable { get; private set; }

		// "#" is a wall, "." an open walkable cell.
		public override string ToString()
		{
			return IsWalkable ? "." : "#";
		}
	}

	public class Map : IMap
	{
		private readonly bool[,] walkable;

		// A new map is all walls.
		public Map(int width, int height)
		{
			Width = width;
			Height = height;
			walkable = new bool[width, height];
		}

		public int Width { get; private set; }
		public int Height { get; private set; }

		public static Map Create(IMapCreationStrategy<Map> strategy)
		{
			return strategy.CreateMap();
		}

		public ICell GetCell(int x, int y)
		{
			return new Cell(x, y, walkable[x, y]);
		}

		public void SetWalkable(int x, int y, bool isWalkable)
		{
			walkable[x, y] = isWalkable;
		}
	}
}
