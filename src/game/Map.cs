using java.util;
using kairo.unity.util;
using fukuya.data;
using fukuya.main;

namespace game
{
	/// <summary>
	/// One floor of the shop: a grid of cells seen slanted (cell xi, yi is drawn at GetCellX,
	/// GetCellY), the chips on it, the walkable spots between them (route_), and on the ground
	/// floor the street before the shop, whose ends are the homes of the passers-by.
	/// </summary>
	public partial class Map
	{
		public static readonly string[] FLOOR_NAME = new string[] { "B1F", "1F", "2F", "3F", "4F", "5F", "6F", "7F" };

		public const int CELL_W = 24;
		public const int CELL_H = 12;
		public const int ORIGIN_X = 120;
		public const int ORIGIN_Y = 40;

		public int floor_;
		public bool enable_;
		public int width_, height_;
		// [yi][xi]: the chip of the cell: one without a model when it is empty, one whose parent_
		// is the chip at the top left cell where a larger model covers it.
		public MapChip[][] chips_;
		public RouteGraph route_ = new RouteGraph();

		public MapChip entrance_;
		public MapChip counterBack_;
		public MapChip stair_;
		public RouteNode stairUpPoint_;
		public MapChip[] homes_ = new MapChip[0];

		public int stage_ = int.MaxValue;
		public int stageReach_;
		public bool[][] seat_;

		// One int[] { look, floor, x, y } per piece of litter; x and y are pixels of a spot.
		public Vector garbages_ = new Vector();

		public Map(int floor, int width, int height)
		{
			floor_ = floor;
			width_ = width;
			height_ = height;
			chips_ = JTool.MakeArray<MapChip[][]>(new int[] { height, width });
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++) chips_[y][x] = new MapChip(this, null, x, y, 0);
			}
			seat_ = new bool[Stage.SEAT_POINTS.Length][];
			for (int i = 0; i < seat_.Length; i++) seat_[i] = new bool[Stage.SEAT_POINTS[i].Length];
		}

		public static int GetCellX(int xi, int yi)
		{
			return ORIGIN_X + (xi - yi) * CELL_W / 2;
		}

		public static int GetCellY(int xi, int yi)
		{
			return ORIGIN_Y + (xi + yi) * CELL_H / 2;
		}

		// Puts model on the w x h cells from xi, yi (its own size, or a place of as many cells it was moved to).
		public MapChip PutChip(ChipModel model, int xi, int yi, int layout, int w, int h)
		{
			MapChip chip = new MapChip(this, model, xi, yi, layout);
			chip.cellWidth_ = w;
			chip.cellHeight_ = h;
			chip.placeType_ = GetPlaceType(xi, yi, w, h);
			for (int y = yi; y < yi + h; y++)
			{
				for (int x = xi; x < xi + w; x++)
				{
					MapChip cell = chip;
					if (x != xi || y != yi)
					{
						cell = new MapChip(this, model, x, y, layout);
						cell.parent_ = chip;
					}
					chips_[y][x] = cell;
				}
			}
			return chip;
		}

		/// <summary>
		/// Builds the spots: one per empty cell, linked to the free cells beside it; the street
		/// row below the grid when the floor has an entrance, joined to the shop through it. A
		/// chip's customers stand on the free spots below or right of it, its clerks on those
		/// above or left (or on the same ones when it has no such side).
		/// </summary>
		public void MakeRoute()
		{
			route_ = new RouteGraph();
			RouteNode[][] nodes = JTool.MakeArray<RouteNode[][]>(new int[] { height_ + 1, width_ });
			for (int y = 0; y < height_; y++)
			{
				for (int x = 0; x < width_; x++)
				{
					if (chips_[y][x].model_ != null) continue;
					nodes[y][x] = route_.AddNode(new RouteNode(GetCellX(x, y), GetCellY(x, y), RouteNode.TYPE_AISLE));
					if (x > 0 && nodes[y][x - 1] != null) route_.Link(nodes[y][x - 1], nodes[y][x]);
					if (y > 0 && nodes[y - 1][x] != null) route_.Link(nodes[y - 1][x], nodes[y][x]);
				}
			}
			Vector done = new Vector();
			for (int y = 0; y < height_; y++)
			{
				for (int x = 0; x < width_; x++)
				{
					MapChip chip = chips_[y][x];
					if (chip.model_ == null || chip.parent_ != null || done.Contains(chip) || chip == entrance_) continue;
					done.AddElement(chip);
					Vector front = new Vector();
					Vector back = new Vector();
					for (int cy = chip.yi_; cy < chip.yi_ + chip.model_.cellHeight_; cy++)
					{
						AddPoint(nodes, chip.xi_ + chip.model_.cellWidth_, cy, front);
						AddPoint(nodes, chip.xi_ - 1, cy, back);
					}
					for (int cx = chip.xi_; cx < chip.xi_ + chip.model_.cellWidth_; cx++)
					{
						AddPoint(nodes, cx, chip.yi_ + chip.model_.cellHeight_, front);
						AddPoint(nodes, cx, chip.yi_ - 1, back);
					}
					if (front.Size() == 0) front = back;
					if (back.Size() == 0) back = front;
					chip.SetPoints(ToArray(front), ToArray(back));
				}
			}
			if (stair_ != null && stair_.points_.Length > 0) stairUpPoint_ = stair_.points_[0];
			if (entrance_ == null) return;

			for (int x = 0; x < width_; x++)
			{
				nodes[height_][x] = route_.AddNode(new RouteNode(GetCellX(x, height_), GetCellY(x, height_), RouteNode.TYPE_OUTSIDE));
				if (x > 0) route_.Link(nodes[height_][x - 1], nodes[height_][x]);
			}
			RouteNode inside = nodes[entrance_.yi_ - 1][entrance_.xi_];
			RouteNode outside = nodes[height_][entrance_.xi_];
			// A fixture before the entrance shuts the shop from the street: its spots are then the street's.
			if (inside == null) inside = outside;
			else route_.Link(inside, outside);
			entrance_.SetPoints(new RouteNode[] { inside, outside }, new RouteNode[] { inside });
			homes_ = new MapChip[2];
			for (int i = 0; i < homes_.Length; i++)
			{
				// Off the grid (column -1): a saved walker going home finds it again by its spot.
				homes_[i] = new MapChip(this, null, -1, height_, 0);
				homes_[i].home_ = true;
				RouteNode end = nodes[height_][i == 0 ? 0 : width_ - 1];
				homes_[i].SetPoints(new RouteNode[] { end }, new RouteNode[] { end });
			}
		}

		/// <summary>
		/// Lays the ways again while people are on the floor (build mode): they stand on the new
		/// spots, the nearest where theirs is gone, and those under way look for their way again
		/// (passers walk on along the street, customers outside the shop on to where they were
		/// going), as does a clerk at the counter whose spot is none
		/// of its clerks' any more: her work takes her back to it.
		/// </summary>
		public void RemakeRoute()
		{
			MakeRoute();
			Vector humans = AppData.GetInstance().allHumans_;
			for (int i = 0; i < humans.Size(); i++)
			{
				Human h = (Human)humans.ElementAt(i);
				if (h.floor_ != floor_ || h.current_ == null) continue;
				h.current_ = route_.GetNearRouteNode(h.current_.x_, h.current_.y_);
				if (h.type_ == 0 && !h.inShop_ && h.next_ != null)
				{
					h.WalkOn(route_.GetNearRouteNode(h.to_.x_, h.to_.y_));
					continue;
				}
				MapChip counter = h.type_ == 1 && h.dstChip_ != null && h.dstChip_.model_ != null && h.dstChip_.model_.id_ == 24 ? h.dstChip_ : null;
				if (h.next_ != null || counter != null && !counter.IsClerkNode(h.current_))
				{
					if (counter != null)
					{
						counter.clerks_.RemoveElement(h);
						h.dstChip_ = null;
					}
					h.CancelMoveRoute();
					h.ClearScript();
					h.AddScript(h.type_ == 0 ? Human.SCR_SEARCH_ROUTE : h.type_ == 2 ? Human.SCR_PASS_SHOP : Human.SCR_FREE_WALK);
				}
			}
		}

		private static void AddPoint(RouteNode[][] nodes, int x, int y, Vector points)
		{
			if (y < 0 || y >= nodes.Length - 1 || x < 0 || x >= nodes[y].Length) return;
			if (nodes[y][x] != null && !points.Contains(nodes[y][x])) points.AddElement(nodes[y][x]);
		}

		private static RouteNode[] ToArray(Vector v)
		{
			RouteNode[] ret = new RouteNode[v.Size()];
			for (int i = 0; i < ret.Length; i++) ret[i] = (RouteNode)v.ElementAt(i);
			return ret;
		}

		public int[] ExistGarbage(int x, int y)
		{
			for (int i = 0; i < garbages_.Size(); i++)
			{
				int[] g = (int[])garbages_.ElementAt(i);
				if (g[2] == x && g[3] == y) return g;
			}
			return null;
		}

		public int GetGarbageCount()
		{
			return garbages_.Size();
		}

		public void AddGarbage(int x, int y)
		{
			garbages_.AddElement(new int[] { AppData.Random(3), floor_, x, y });
		}
	}
}
