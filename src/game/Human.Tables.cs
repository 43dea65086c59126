using kairo.unity.ui;

namespace game
{
	/// <summary>
	/// What the shop screens draw of a person, and how a visitor sets out from the street for the
	/// shop.
	/// </summary>
	public partial class Human
	{
		/// <summary>
		/// Walking at x, y (the feet) facing dir (0 up, 1 right, 2 down, 3 left) at step frame, in
		/// the look given (hand: what is in the hand, -1 nothing); shadow: with its shadow.
		/// Art is a blank placeholder: the outline of the figure.
		/// </summary>
		public void DrawMove(Graphics g, int x, int y, int lower, int upper, int head, int hand, int dir, int shadow, int frame, int anchor)
		{
			int step = frame / 4 % 2;
			DrawFigure(g, x, y - step, hand, shadow);
		}

		// Standing still; as DrawMove.
		public void DrawWait(Graphics g, int x, int y, int lower, int upper, int head, int hand, int dir, int shadow, int frame)
		{
			DrawFigure(g, x, y, hand, shadow);
		}

		private static void DrawFigure(Graphics g, int x, int y, int hand, int shadow)
		{
			if (shadow != 0) g.DrawLine(x - 5, y, x + 5, y);
			g.DrawRect(x - 4, y - 30, 8, 8);
			g.DrawRect(x - 5, y - 22, 10, 10);
			g.DrawRect(x - 5, y - 12, 10, 12);
			if (hand != -1) g.DrawRect(x + 5, y - 16, 4, 4);
		}

		/// <summary>
		/// SCR_SEARCH_OUTSIDE_ENTRANCE: a customer coming to the shop appears at one end of the
		/// street and walks to the entrance, going in there; home again when no way leads there,
		/// and on along the street while the shop is closed.
		/// </summary>
		private void ScriptSearchOutsideEntrance()
		{
			Map map = null;
			for (int i = 0; i < apdat_.map_.Length && map == null; i++)
			{
				if (apdat_.map_[i].entrance_ != null && apdat_.map_[i].homes_.Length > 0)
				{
					map = apdat_.map_[i];
				}
			}
			if (map == null)
			{
				ForceBackHome();
				return;
			}
			floor_ = map.floor_;
			inShop_ = false;
			int side = fukuya.main.AppData.Random(map.homes_.Length);
			current_ = map.homes_[side].points_[0];
			x_ = current_.x_;
			y_ = current_.y_;
			// The shop closed or its entrance shut (state 3): the customer walks on by, unless
			// come for a show (dstChip_, its stage).
			if (dstChip_ == null && (!apdat_.openShop_ || map.entrance_.state_ == 3))
			{
				ClearScript();
				if (StartRoute(map.homes_[1 - side], map.homes_[1 - side].points_[0])) AddScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed());
				return;
			}
			if (StartRoute(map.entrance_, map.entrance_.points_[0]))
			{
				InsertScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed(), 0);
			}
			else
			{
				ForceBackHome();
			}
		}
	}
}
