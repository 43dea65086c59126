namespace game
{
	/// <summary>
	/// A spot people walk through: the middle of a free floor cell, or a cell of the street
	/// before the shop (TYPE_OUTSIDE). branches_ are the spots one step away.
	/// </summary>
	public partial class RouteNode
	{
		public const int TYPE_AISLE = 0;
		public const int TYPE_OUTSIDE = 2;

		public int x_, y_;
		public int type_;
		public RouteNode[] branches_ = new RouteNode[0];

		public RouteNode(int x, int y, int type)
		{
			x_ = x;
			y_ = y;
			type_ = type;
		}
	}
}
