using fukuya.main;

namespace fukuya.data
{
	/// <summary>
	/// A request or plan the shop can take up, brought by the character chara_. type_: 0 a wish
	/// done as soon as it is taken, 1 a show on the stage of floor floor_ (target_: the Stage),
	/// 2 a coordinate (target_: the Coordinate), 3 and 5 a delivery made at the end of the day,
	/// 4 enlarging the shop, 6 rebuilding floor floor_ (target_: the FloorData). state_: 0 not
	/// offered, 1 offered, 2 under way, 3 done (offered again the next day unless once_). It is
	/// offered on the days timing_ allows (see ShopEvent.timing_) when appearTerm_ holds, and
	/// done when finishTerm_ holds; it costs price_ (below 0: nothing to check) and pays
	/// reward_ medals.
	/// </summary>
	public partial class RequestData
	{
		public int id_;
		public int type_;
		public string name_;
		public string explain_;
		public int chara_;
		public int price_;
		public int reward_;
		public int timing_;
		public bool once_;
		public int floor_;
		public int target_;
		public string appearTerm_ = "";
		public string finishTerm_ = "";
		public int startEvent_ = -1;
		public int finishEvent_ = -1;
		public int state_;
		public bool visible_;
		public bool new_;

		public string GetName()
		{
			return name_;
		}

		public string GetExplain()
		{
			return explain_;
		}

		public int GetFloor()
		{
			return floor_;
		}

		public int GetStageID()
		{
			return target_;
		}

		public int GetFloorDataID()
		{
			return target_;
		}

		public Coordinate GetCoordinate()
		{
			return AppData.GetInstance().coordinates_[target_];
		}

		// Taken up: paid for and under way.
		public void Start()
		{
			state_ = 2;
			if (price_ > 0)
			{
				AppData.GetInstance().SubMoney(4, price_);
			}
		}

		/// <summary>
		/// Offers the request once its terms hold (it is new to the list then); true when it was
		/// offered now.
		/// </summary>
		public bool CheckAppearCondition()
		{
			if (state_ != 0 || !AppData.GetInstance().CheckTermScript(appearTerm_, null))
			{
				return false;
			}
			state_ = 1;
			visible_ = true;
			new_ = true;
			return true;
		}

		/// <summary>
		/// Finishes the request under way once it is done and its terms hold: a show when the
		/// stage of its floor is cleared, a rebuilding when the floor is of the new kind, a
		/// coordinate when its client is the one the coordinate dressed (save_.ints[51], checked as
		/// the client comes in). true when it finished now.
		/// </summary>
		public bool CheckFinishCondition()
		{
			AppData apdat = AppData.GetInstance();
			if (state_ != 2)
			{
				return false;
			}
			if (type_ == 1 && apdat.map_[floor_].stage_ != int.MaxValue)
			{
				return false;
			}
			if (type_ == 6 && apdat.map_[floor_].floorType_ != target_)
			{
				return false;
			}
			if (type_ == 2 && apdat.save_.ints[form.SubForm.TYPE_SHOP_SETTING] != chara_)
			{
				return false;
			}
			if (!apdat.CheckTermScript(finishTerm_, null))
			{
				return false;
			}
			Finish(true);
			if (finishEvent_ != -1)
			{
				apdat.ExecEvent(finishEvent_, name_, GetCharaArgs());
			}
			return true;
		}

		// The event of the client coming to the shop for the request under way.
		public void ExecStartEvent()
		{
			if (startEvent_ != -1)
			{
				AppData.GetInstance().ExecEvent(startEvent_, name_, GetCharaArgs());
			}
		}

		// The client and its look, as the events take them.
		private int[] GetCharaArgs()
		{
			Character c = AppData.GetInstance().characters_[chara_];
			return new int[] { c.id_, c.GetHead(false), c.GetBodyLower(false), c.GetBodyUpper(false) };
		}

		// Done (success: with its reward); offered again only when it is not once_.
		public void Finish(bool success)
		{
			state_ = 3;
			if (success && reward_ > 0)
			{
				AppData.GetInstance().AddMedal(reward_);
			}
		}
	}
}
