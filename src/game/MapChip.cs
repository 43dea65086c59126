using java.util;
using fukuya.data;
using fukuya.main;

namespace game
{
	/// <summary>
	/// One thing placed on a floor: its model, layout, state and build progress, the rack's cloth
	/// and stock, the spots customers use (points_, one queue of humans each) and the spots its
	/// clerks work from (clerkPoints_). Home chips stand for the ends of the street.
	/// </summary>
	public partial class MapChip
	{
		public const int STATE_NORMAL = 0;
		public const int STATE_REPAIR = 5;
		public const int STATE_BUILD = 12;

		public Map map_;
		public ChipModel model_;
		public int xi_, yi_;
		public int layout_;
		public int state_;
		public int frame_;
		public int rest_;
		public bool home_;
		public int buildValue_;

		public Cloth cloth_;
		public int itemCount_;

		public RouteNode[] points_ = new RouteNode[0];
		public RouteNode[] clerkPoints_ = new RouteNode[0];
		public Vector[] queue_ = new Vector[0];
		public Vector clerks_ = new Vector();
		public Vector counterReserve_ = new Vector();

		public MapChip(Map map, ChipModel model, int xi, int yi, int layout)
		{
			map_ = map;
			model_ = model;
			xi_ = xi;
			yi_ = yi;
			layout_ = layout;
			if (model_ != null && model_.build_ && model_.buildTime_ > 0) state_ = STATE_BUILD;
		}

		public void SetPoints(RouteNode[] points, RouteNode[] clerkPoints)
		{
			RouteNode[] oldPoints = points_;
			Vector[] oldQueue = queue_;
			points_ = points;
			clerkPoints_ = clerkPoints;
			queue_ = new Vector[points.Length];
			for (int i = 0; i < queue_.Length; i++) queue_[i] = new Vector();
			// The ways laid again, whoever queued keeps its place, at the new spot nearest its old one.
			for (int i = 0; i < oldQueue.Length && points.Length > 0; i++)
			{
				int near = 0, min = int.MaxValue;
				for (int j = 0; j < points.Length; j++)
				{
					int dx = points[j].x_ - oldPoints[i].x_, dy = points[j].y_ - oldPoints[i].y_;
					if (dx * dx + dy * dy < min)
					{
						min = dx * dx + dy * dy;
						near = j;
					}
				}
				for (int j = 0; j < oldQueue[i].Size(); j++) queue_[near].AddElement(oldQueue[i].ElementAt(j));
			}
		}

		public int GetQueueNum()
		{
			int num = 0;
			for (int i = 0; i < queue_.Length; i++) num += queue_[i].Size();
			return num;
		}

		public int GetQueueNum(int point)
		{
			return queue_[point].Size();
		}

		public int GetPointIndex(RouteNode node)
		{
			for (int i = 0; i < points_.Length; i++)
			{
				if (points_[i] == node) return i;
			}
			return -1;
		}

		public bool IsClerkNode(RouteNode node)
		{
			for (int i = 0; i < clerkPoints_.Length; i++)
			{
				if (clerkPoints_[i] == node) return true;
			}
			return false;
		}

		// The clerk's place among the chip's clerks, which is also the clerk point it works at.
		public int GetClerkIndex(Human clerk)
		{
			if (!clerks_.Contains(clerk)) clerks_.AddElement(clerk);
			return clerks_.IndexOf(clerk) % clerkPoints_.Length;
		}

		// From the chip's own pixels (its top left corner) to floor pixels.
		public int GetXLocal2Global(int x)
		{
			int h = model_ == null ? 1 : model_.cellHeight_;
			return Map.GetCellX(xi_, yi_ + h - 1) - Map.CELL_W / 2 + x;
		}

		public int GetYLocal2Global(int y)
		{
			return Map.GetCellY(xi_, yi_) - Map.CELL_H / 2 + y;
		}

		public bool IsBuildFinish()
		{
			return model_ == null || buildValue_ >= model_.buildTime_;
		}

		// The speech bubble of a customer using this chip; -1 for none.
		public int GetTenantUseFukidashi()
		{
			return model_.fukidashi_;
		}

		public int GetRewardMedal()
		{
			return model_.rewardMedal_;
		}

		// A rack sells at its cloth's price, a tenant charges its model's price, each with what
		// items have added; sale: at the shop's price level (店舗の設定, save_.ints[40]).
		public int GetPrice(bool sale)
		{
			int price = (cloth_ != null ? cloth_.GetPriceMin() : model_.price_) + model_.itemBonusPrice_;
			return sale ? price * AppData.SHOP_SETTING_PRICE[AppData.GetInstance().save_.ints[40]] / 100 : price;
		}

		public void ChangeState(int state)
		{
			ChangeState(state, 0);
		}

		public void ChangeState(int state, int frame)
		{
			state_ = state;
			frame_ = frame;
		}
	}
}
