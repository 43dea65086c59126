using java.util;
using fukuya.data;
using fukuya.main;

namespace game
{
	/// <summary>
	/// The parts of a floor the shop screens read: its kind (floorType_, a FloorData), the
	/// combinations its racks make, and the show held on its stage: stage_ (a Stage, int.MaxValue:
	/// none) goes from planned (stageState_ 0) to drawing visitors (1), on show until
	/// stageFinishHour_ (2) and over (3); stageCustomer_ visitors came for it.
	/// </summary>
	public partial class Map
	{
		// The floors the shop is enlarged to, in turn.
		public static readonly int[] ENLARGE_FLOOR_SEQUENCE = new int[] { 2, 0, 3 };
		// The model of the stage chip.
		public const int MODEL_STAGE = 27;

		public int floorType_;
		public int stageState_;
		public MapChip stageChip_;
		public int stageCustomer_;
		public int stageFinishHour_;

		/// <summary>
		/// Makes the cells from xi, yi one empty place of w by h cells, where a model of that size
		/// can be built.
		/// </summary>
		public MapChip PutPlace(int xi, int yi, int w, int h)
		{
			MapChip chip = chips_[yi][xi];
			chip.cellWidth_ = w;
			chip.cellHeight_ = h;
			chip.placeType_ = GetPlaceType(xi, yi, w, h);
			for (int y = yi; y < yi + h; y++)
			{
				for (int x = xi; x < xi + w; x++)
				{
					if (x != xi || y != yi) chips_[y][x].parent_ = chip;
				}
			}
			return chip;
		}

		// See ChipModel.PLACE_TYPE_TEXT: a chip reaching the front row is by the entrance, one
		// reaching the back or left wall by the wall, others in the middle.
		private int GetPlaceType(int xi, int yi, int w, int h)
		{
			if (yi + h >= height_) return 0;
			if (xi == 0 || yi == 0) return 1;
			return 2;
		}

		public void ChangeFloorType(int type)
		{
			floorType_ = type;
		}

		/// <summary>
		/// Plans the show id on the floor's stage (int.MaxValue: takes the show off): its seats
		/// empty, no visitors yet.
		/// </summary>
		public void SetStage(int id)
		{
			stage_ = id;
			stageState_ = 0;
			stageReach_ = 0;
			stageCustomer_ = 0;
			stageChip_ = null;
			for (int i = 0; i < seat_.Length; i++)
			{
				for (int j = 0; j < seat_[i].Length; j++) seat_[i][j] = false;
			}
			if (id == int.MaxValue)
			{
				return;
			}
			for (int y = 0; y < height_; y++)
			{
				for (int x = 0; x < width_; x++)
				{
					MapChip chip = chips_[y][x];
					if (chip.parent_ == null && chip.model_ != null && chip.model_.id_ == MODEL_STAGE) stageChip_ = chip;
				}
			}
		}

		public void ChangeStageState(int state)
		{
			stageState_ = state;
		}

		// The event staff of the floor who are at home come in to work the show.
		public void StartEventor()
		{
			Human[] eventer = AppData.GetInstance().eventer_[floor_];
			for (int i = 0; i < eventer.Length; i++)
			{
				Human h = eventer[i];
				if (h.state_ != 0) continue;
				h.EmployClerk(floor_);
				h.AddCommandShopInClerk(i * 10, true);
				h.dstChip_ = stageChip_;
			}
		}

		/// <summary>
		/// Works out the combinations of the floor's racks again: two racks side by side whose
		/// clothes are of two groups of a combination make it, each of them. find: a combination
		/// made for the first time is found (visible_, new_).
		/// </summary>
		public void UpdateClothCombination(bool find)
		{
			AppData apdat = AppData.GetInstance();
			Vector racks = new Vector();
			for (int i = 0; i < apdat.allEquipments_.Size(); i++)
			{
				MapChip chip = (MapChip)apdat.allEquipments_.ElementAt(i);
				if (chip.map_ != this || chip.model_ == null || chip.model_.buildCategory_ != 0) continue;
				chip.combinations_.RemoveAllElements();
				if (chip.cloth_ != null) racks.AddElement(chip);
			}
			for (int i = 0; i < racks.Size(); i++)
			{
				MapChip a = (MapChip)racks.ElementAt(i);
				for (int j = i + 1; j < racks.Size(); j++)
				{
					MapChip b = (MapChip)racks.ElementAt(j);
					if (!IsSideBySide(a, b)) continue;
					for (int k = 0; k < apdat.combinations_.Length; k++)
					{
						ClothCombination cc = apdat.combinations_[k];
						int ga = cc.GetGroup(a.cloth_), gb = cc.GetGroup(b.cloth_);
						if (ga == -1 || gb == -1 || ga == gb) continue;
						if (!a.combinations_.Contains(cc)) a.combinations_.AddElement(cc);
						if (!b.combinations_.Contains(cc)) b.combinations_.AddElement(cc);
						if (find && !cc.visible_)
						{
							cc.visible_ = true;
							cc.new_ = true;
						}
					}
				}
			}
		}

		// Whether the cells of a and b touch along a side.
		private static bool IsSideBySide(MapChip a, MapChip b)
		{
			bool x = a.xi_ <= b.xi_ + b.cellWidth_ && b.xi_ <= a.xi_ + a.cellWidth_;
			bool y = a.yi_ <= b.yi_ + b.cellHeight_ && b.yi_ <= a.yi_ + a.cellHeight_;
			bool xIn = a.xi_ < b.xi_ + b.cellWidth_ && b.xi_ < a.xi_ + a.cellWidth_;
			bool yIn = a.yi_ < b.yi_ + b.cellHeight_ && b.yi_ < a.yi_ + a.cellHeight_;
			return (x && yIn) || (y && xIn);
		}
	}
}
