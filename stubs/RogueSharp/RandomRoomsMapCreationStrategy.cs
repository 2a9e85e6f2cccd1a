// Stand-in for the RogueSharp library (not served by the package registry here): only the members the scripts call.
using System.Collections.Generic;

namespace RogueSharp
{
	// Places up to maxRooms non-touching rectangular rooms inside the wall border and joins each
	// new room to the previous one with an L-shaped corridor, so all floor cells are connected.
	public class RandomRoomsMapCreationStrategy<T> : IMapCreationStrategy<T> where T : IMap
	{
		// Fully qualified: inside namespace RogueSharp, "Random" names the RogueSharp.Random namespace.
		private static readonly System.Random random = new System.Random();

		private readonly int width;
		private readonly int height;
		private readonly int maxRooms;
		private readonly int roomMaxSize;
		private readonly int roomMinSize;

		public RandomRoomsMapCreationStrategy(int width, int height, int maxRooms, int roomMaxSize, int roomMinSize)
		{
			this.width = width;
			this.height = height;
			this.maxRooms = maxRooms;
			this.roomMaxSize = roomMaxSize;
			this.roomMinSize = roomMinSize;
		}

		public T CreateMap()
		{
			Map map = new Map(width, height);
			int innerWidth = width - 2;
			int innerHeight = height - 2;
			if (innerWidth < 1 || innerHeight < 1)
				return (T)(IMap)map;

			// Rooms as {x, y, w, h}; the first attempt always fits, so at least one room exists.
			List<int[]> rooms = new List<int[]>();
			for (int attempt = 0; attempt < maxRooms || rooms.Count == 0; attempt++)
			{
				int w = Clamp(random.Next(roomMinSize, roomMaxSize + 1), 1, innerWidth);
				int h = Clamp(random.Next(roomMinSize, roomMaxSize + 1), 1, innerHeight);
				int x = random.Next(1, width - w);
				int y = random.Next(1, height - h);

				bool free = true;
				foreach (int[] r in rooms)
				{
					// Overlapping or touching (a one-cell margin) rooms are skipped.
					if (x <= r[0] + r[2] && r[0] <= x + w && y <= r[1] + r[3] && r[1] <= y + h)
					{
						free = false;
						break;
					}
				}
				if (!free)
					continue;

				for (int i = x; i < x + w; i++)
					for (int j = y; j < y + h; j++)
						map.SetWalkable(i, j, true);

				if (rooms.Count > 0)
				{
					int[] prev = rooms[rooms.Count - 1];
					int px = prev[0] + prev[2] / 2, py = prev[1] + prev[3] / 2;
					int cx = x + w / 2, cy = y + h / 2;
					if (random.Next(2) == 0)
					{
						Line(map, px, cx, py, true);
						Line(map, py, cy, cx, false);
					}
					else
					{
						Line(map, py, cy, px, false);
						Line(map, px, cx, cy, true);
					}
				}
				rooms.Add(new int[] { x, y, w, h });
			}
			return (T)(IMap)map;
		}

		// Opens a straight run from a to b, along x at row "fixedCoord" or along y at column "fixedCoord".
		private static void Line(Map map, int a, int b, int fixedCoord, bool horizontal)
		{
			for (int v = System.Math.Min(a, b); v <= System.Math.Max(a, b); v++)
			{
				if (horizontal)
					map.SetWalkable(v, fixedCoord, true);
				else
					map.SetWalkable(fixedCoord, v, true);
			}
		}

		private static int Clamp(int value, int min, int max)
		{
			return value < min ? min : (value > max ? max : value);
		}
	}
}
