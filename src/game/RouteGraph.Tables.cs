namespace game
{
	public partial class RouteGraph
	{
		// The spot at x, y, or the nearest one when none is there; null for no spots.
		public RouteNode GetNearRouteNode(int x, int y)
		{
			RouteNode near = null;
			int min = int.MaxValue;
			for (int i = 0; i < nodes_.Size(); i++)
			{
				RouteNode node = (RouteNode)nodes_.ElementAt(i);
				int d = (node.x_ - x) * (node.x_ - x) + (node.y_ - y) * (node.y_ - y);
				if (d < min)
				{
					min = d;
					near = node;
				}
			}
			return near;
		}
	}
}
