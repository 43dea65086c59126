using java.util;

namespace game
{
	/// <summary>
	/// The walkable spots of one floor and their links. Search finds the shortest route between
	/// two spots, kept as Human keeps it: the goal first and the next step last.
	/// </summary>
	public partial class RouteGraph
	{
		// Searches made since the game loop last reset it.
		public static int _sCount;

		public Vector nodes_ = new Vector();

		public RouteNode AddNode(RouteNode node)
		{
			nodes_.AddElement(node);
			return node;
		}

		public void Link(RouteNode a, RouteNode b)
		{
			a.branches_ = Append(a.branches_, b);
			b.branches_ = Append(b.branches_, a);
		}

		private static RouteNode[] Append(RouteNode[] array, RouteNode node)
		{
			RouteNode[] ret = new RouteNode[array.Length + 1];
			System.Array.Copy(array, ret, array.Length);
			ret[array.Length] = node;
			return ret;
		}

		public RouteNode GetRouteNode(int x, int y)
		{
			for (int i = 0; i < nodes_.Size(); i++)
			{
				RouteNode node = (RouteNode)nodes_.ElementAt(i);
				if (node.x_ == x && node.y_ == y) return node;
			}
			return null;
		}

		/// <summary>
		/// Breadth-first search from from to to. The route leaves out from itself; standing on to
		/// already gives { to }. null when to cannot be reached.
		/// </summary>
		public Vector Search(RouteNode from, RouteNode to)
		{
			_sCount++;
			if (from == null || to == null) return null;
			Vector route = new Vector();
			if (from == to)
			{
				route.AddElement(to);
				return route;
			}
			System.Collections.Generic.Dictionary<RouteNode, RouteNode> prev = new System.Collections.Generic.Dictionary<RouteNode, RouteNode>();
			Vector open = new Vector();
			open.AddElement(from);
			prev[from] = null;
			for (int i = 0; i < open.Size(); i++)
			{
				RouteNode node = (RouteNode)open.ElementAt(i);
				if (node == to) break;
				for (int j = 0; j < node.branches_.Length; j++)
				{
					RouteNode b = node.branches_[j];
					if (prev.ContainsKey(b)) continue;
					prev[b] = node;
					open.AddElement(b);
				}
			}
			if (!prev.ContainsKey(to)) return null;
			for (RouteNode n = to; n != from; n = prev[n])
			{
				route.AddElement(n);
			}
			return route;
		}
	}
}
