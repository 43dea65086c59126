using java.lang;
using java.util;
using fukuya.data;
using fukuya.main;

namespace game
{
	/// <summary>
	/// The parts of a chip the shop screens read. Every cell of a floor holds a chip: an empty
	/// cell one without a model, a cell a larger model covers one whose parent_ is the chip at the
	/// model's top left cell. A rack holds capacity_ items of its cloth and keeps more in the
	/// warehouse_; orders bring orderCount_ more orderPeriod_ hours after they are placed, by
	/// hand or (orderAuto_) whenever the stock falls to orderPoint_. Its popularity, appeal and
	/// style come from its model, its cloth and the cloth's level, and the combinations it makes
	/// with the racks beside it.
	/// </summary>
	public partial class MapChip
	{
		// Hours from an order to its delivery.
		public const int ORDER_PERIOD = 20;
		// Frames of the picture of a chip being taken down.
		public const int DESTROY_FRAME = 16;

		public MapChip parent_;
		public int cellWidth_ = 1, cellHeight_ = 1;
		// Where it stands: see ChipModel.PLACE_TYPE_TEXT.
		public int placeType_;

		public int capacity_;
		public int popularity_, appeal_;
		public int[] preParameter_;
		public int reinforcementCount_;
		public int makeCount_;
		public Vector combinations_ = new Vector();

		public int warehouse_;
		public int orderCount_;
		public int orderPeriod_ = -1;
		public int orderDelay_;
		public bool orderAuto_;
		public int orderAutoCount_;
		public int orderPoint_;

		// { kind, times left (int.MaxValue: for ever), frames a time, frame }.
		public Vector effects_ = new Vector();
		public int fukidashi_ = -1;
		public int fukidashiFrame_;
		public int destroyFrame_;

		/// <summary>
		/// A frame of the chip in the shop: its effects, bubble and taking down go on as build
		/// mode runs them, an equipment or tenant bought in the build list (state 11) is to be
		/// built, and a rack puts out stock from the warehouse as far as it holds, and orders
		/// more by itself when ordering is automatic and the stock is low.
		/// </summary>
		public void Update()
		{
			UpdateEffect(false);
			UpdateFukidashi();
			UpdateDestroy();
			if (state_ == 11) ChangeState(STATE_BUILD);
			if (model_ == null || model_.buildCategory_ != 0 || cloth_ == null || !IsBuildFinish())
			{
				return;
			}
			if (itemCount_ < capacity_ && warehouse_ > 0)
			{
				int n = JMath.Min(capacity_ - itemCount_, warehouse_);
				itemCount_ += n;
				warehouse_ -= n;
			}
			if (orderAuto_ && orderPeriod_ < 0 && itemCount_ + warehouse_ <= orderPoint_ && orderAutoCount_ > 0)
			{
				SetOrderManual(orderAutoCount_);
			}
		}

		// Orders count by itself whenever the stock falls to point.
		public void SetOrderAuto(int count, int point)
		{
			orderAuto_ = true;
			orderAutoCount_ = count;
			orderPoint_ = point;
		}

		public void StopOrder()
		{
			orderAuto_ = false;
		}

		/// <summary>
		/// Orders count items of the cloth, paid at once; they come in ORDER_PERIOD hours. The
		/// count ordered, 0 when the shop cannot pay or the cloth is not made any more.
		/// </summary>
		public int SetOrderManual(int count)
		{
			AppData apdat = AppData.GetInstance();
			if (cloth_ == null || count <= 0 || !cloth_.IsManufacturing())
			{
				return 0;
			}
			long cost = (long)count * cloth_.GetPrimeCost();
			if (apdat.save_.lngs[0] < cost)
			{
				return 0;
			}
			apdat.SubMoney(1, cost);
			orderCount_ += count;
			// The clothes of a style the shop setting puts after (save_.ints[42 + style]: 0 first,
			// 1 normal, 2 after) come half a period later for each step.
			int[] style = { cloth_.GetCasual(true), cloth_.GetGrade(true), cloth_.GetDandy(true), cloth_.GetSexy(true) };
			int top = 0;
			for (int i = 1; i < style.Length; i++) if (style[i] > style[top]) top = i;
			orderDelay_ = ORDER_PERIOD / 2 * apdat.save_.ints[42 + top];
			orderPeriod_ = ORDER_PERIOD + orderDelay_;
			if (!apdat.order_.Contains(this)) apdat.order_.AddElement(this);
			return count;
		}

		// Drops the order on the way (and what was paid for it).
		public void ResetOrder()
		{
			orderCount_ = 0;
			orderPeriod_ = -1;
			AppData.GetInstance().order_.RemoveElement(this);
		}

		// The rack is built over: its stock goes back to the warehouse and building starts again.
		public void RemakeRack()
		{
			warehouse_ += itemCount_;
			itemCount_ = 0;
			buildValue_ = 0;
			ChangeState(STATE_BUILD);
		}

		// Forgets the effects (the makers' fairs, the items) on the chip.
		public void ResetBonus()
		{
			effects_.RemoveAllElements();
			UpdateParameters();
		}

		// The people at the chip and those on their way to it leave it and go on: customers to
		// another place, clerks to their work.
		public void EscapeHuman()
		{
			for (int i = 0; i < queue_.Length; i++) queue_[i].RemoveAllElements();
			clerks_.RemoveAllElements();
			counterReserve_.RemoveAllElements();
			Vector humans = AppData.GetInstance().allHumans_;
			for (int i = 0; i < humans.Size(); i++)
			{
				Human h = (Human)humans.ElementAt(i);
				if (h.dstChip_ != this) continue;
				h.dstChip_ = null;
				h.ClearScript();
				h.CancelMoveRoute();
				h.AddScript(h.type_ == 0 ? Human.SCR_SEARCH_ROUTE : Human.SCR_FREE_WALK);
			}
		}

		// The nearest clerk on the floor (busy: clerks at work too); null when there is none.
		public Human GetNearClerk(bool busy)
		{
			AppData apdat = AppData.GetInstance();
			int x = GetXLocal2Global(0), y = GetYLocal2Global(0);
			Human near = null;
			float min = float.MaxValue;
			for (int i = 0; i < apdat.allHumans_.Size(); i++)
			{
				Human h = (Human)apdat.allHumans_.ElementAt(i);
				if (h.type_ != 1 || h.floor_ != map_.floor_ || !h.inShop_) continue;
				if (!busy && h.dstChip_ != null) continue;
				float d = (h.x_ - x) * (h.x_ - x) + (h.y_ - y) * (h.y_ - y);
				if (d < min)
				{
					min = d;
					near = h;
				}
			}
			return near;
		}

		/// <summary>
		/// Works the rack's figures out again: capacity from its model, popularity and appeal from
		/// its model and cloth, a tenth more for each level of the cloth past the first, and the
		/// items used on them.
		/// </summary>
		public void UpdateParameters()
		{
			if (model_ == null)
			{
				return;
			}
			int lv = cloth_ == null ? 1 : cloth_.lv_;
			capacity_ = model_.capacity_ + model_.capacity_ * (lv - 1) / 10;
			popularity_ = model_.popularity_ + model_.itemBonusPopularity_;
			appeal_ = model_.appeal_ + model_.itemBonusAppeal_;
			if (cloth_ != null)
			{
				popularity_ += cloth_.GetPopularityMin() + cloth_.GetPopularityMin() * (lv - 1) / 10;
				appeal_ += cloth_.GetAppealMin() + cloth_.GetAppealMin() * (lv - 1) / 10;
			}
		}

		// fair: with the fair of the cloth's maker.
		public int GetPopularity(bool fair)
		{
			int v = popularity_;
			if (fair && cloth_ != null && cloth_.maker_ != null) v += cloth_.maker_.eventBonusPopularity_;
			return v;
		}

		// fair: with the fair of the cloth's maker; the combinations always count.
		public int GetAppeal(bool fair)
		{
			int v = appeal_;
			for (int i = 0; i < combinations_.Size(); i++) v += ((ClothCombination)combinations_.ElementAt(i)).bonus_;
			if (fair && cloth_ != null && cloth_.maker_ != null) v += cloth_.maker_.eventBonusAppeal_;
			return v;
		}

		// The style: the model's and the cloth's with what items have added.
		public int GetCasual()
		{
			return model_ == null ? 0 : model_.casual_ + model_.itemBonusCasual_ + (cloth_ == null ? 0 : cloth_.GetCasual(true));
		}

		public int GetGrade()
		{
			return model_ == null ? 0 : model_.grade_ + model_.itemBonusGrade_ + (cloth_ == null ? 0 : cloth_.GetGrade(true));
		}

		public int GetDandy()
		{
			return model_ == null ? 0 : model_.dandy_ + model_.itemBonusDandy_ + (cloth_ == null ? 0 : cloth_.GetDandy(true));
		}

		public int GetSexy()
		{
			return model_ == null ? 0 : model_.sexy_ + model_.itemBonusSexy_ + (cloth_ == null ? 0 : cloth_.GetSexy(true));
		}

		/// <summary>
		/// What the chip has for the clientele (see Character.CLIENTELE_TEXT): a rack its
		/// popularity when its cloth is for them, other equipment its popularity; bonus: with what
		/// items have added.
		/// </summary>
		public int GetCompatibility(int clientele, bool bonus)
		{
			if (model_ == null || !IsBuildFinish())
			{
				return 0;
			}
			int v = 0;
			if (model_.buildCategory_ != 0) v = popularity_;
			else if (cloth_ != null && cloth_.IsFor(clientele < 4 ? 0 : 1)) v = popularity_;
			if (bonus)
			{
				v += model_.itemBonusCompatibility_[clientele];
				if (cloth_ != null) v += cloth_.itemBonusCompatibility_[clientele];
			}
			return v;
		}

		// The combinations the rack makes leave it and the racks it made them with.
		public void DeleteClothCombination()
		{
			AppData apdat = AppData.GetInstance();
			for (int i = 0; i < apdat.allEquipments_.Size(); i++)
			{
				MapChip chip = (MapChip)apdat.allEquipments_.ElementAt(i);
				if (chip == this || chip.map_ != map_) continue;
				for (int j = 0; j < combinations_.Size(); j++) chip.combinations_.RemoveElement(combinations_.ElementAt(j));
			}
			combinations_.RemoveAllElements();
		}

		// Shows the effect kind times times (int.MaxValue: until removed), frame frames a time.
		public void SetEffect(int kind, int times, int frame)
		{
			for (int i = 0; i < effects_.Size(); i++)
			{
				int[] e = (int[])effects_.ElementAt(i);
				if (e[0] == kind)
				{
					e[1] = times;
					e[2] = frame;
					e[3] = 0;
					return;
				}
			}
			effects_.AddElement(new int[] { kind, times, frame, 0 });
		}

		// A frame of the effects; stop: end the endless ones.
		public void UpdateEffect(bool stop)
		{
			for (int i = effects_.Size() - 1; i >= 0; i--)
			{
				int[] e = (int[])effects_.ElementAt(i);
				if (stop && e[1] == int.MaxValue) e[1] = 0;
				if (++e[3] >= e[2])
				{
					e[3] = 0;
					if (e[1] != int.MaxValue) e[1]--;
				}
				if (e[1] <= 0) effects_.RemoveElementAt(i);
			}
		}

		public void UpdateFukidashi()
		{
			if (fukidashiFrame_ > 0 && --fukidashiFrame_ == 0) fukidashi_ = -1;
		}

		/// <summary>
		/// Puts model on the chip's cells (null: clears them, leaving the place empty). A model
		/// the player builds is built from nothing; the floor's ways are laid again.
		/// </summary>
		public void SetEquipment(ChipModel model)
		{
			AppData apdat = AppData.GetInstance();
			model_ = model;
			for (int y = yi_; y < yi_ + cellHeight_; y++)
			{
				for (int x = xi_; x < xi_ + cellWidth_; x++)
				{
					if (map_.chips_[y][x].parent_ == this) map_.chips_[y][x].model_ = model;
				}
			}
			buildValue_ = 0;
			ChangeState(model != null && model.build_ && model.buildTime_ > 0 ? STATE_BUILD : STATE_NORMAL);
			if (model == null) apdat.allEquipments_.RemoveElement(this);
			else if (!apdat.allEquipments_.Contains(this)) apdat.allEquipments_.AddElement(this);
			if (model != null && model.id_ == 21) map_.stair_ = this;
			map_.RemakeRoute();
		}

		// The chip is taken down: its picture goes in DESTROY_FRAME frames, then it is removed.
		public void StartDestroy()
		{
			destroyFrame_ = DESTROY_FRAME;
		}

		// A frame of the chip being taken down; at the end it is removed.
		public void UpdateDestroy()
		{
			if (destroyFrame_ <= 0)
			{
				return;
			}
			if (--destroyFrame_ == 0)
			{
				Destroy();
				SetEquipment(null);
				UpdateParameters();
			}
		}

		// The people at the chip leave, its order and cloth go and its stock with them.
		public void Destroy()
		{
			EscapeHuman();
			ResetOrder();
			DeleteClothCombination();
			if (cloth_ != null) cloth_.DownRefCount();
			cloth_ = null;
			itemCount_ = 0;
			warehouse_ = 0;
			effects_.RemoveAllElements();
		}
	}
}
