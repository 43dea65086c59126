namespace form
{
	using java.lang;
	using java.util;
	using game;
	using fukuya.data;
	using fukuya.main;
	using kairo.unity.form;
	using kairo.unity.ui;

	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// dialogId_ of the last talk form of the trial limit.
		/// </summary>
		public const int DLGID_TESTLIMIT = 100;
		public const int VIEW_W = 240;
		/// <summary>
		/// This value, 25, also serves as the clerk's free-walk script and as an item type.
		/// </summary>
		public const int VIEW_Y = 25;
		/// <summary>
		/// The drag directions 4 (right) and 8 (left); this value, 12, also serves as the number
		/// of months of the monthly report and as a system save slot.
		/// </summary>
		public const int MASK_DRAG_HORIZONTAL = 12;
		public const int BOTTOM_PANEL_HEIGHT = 50;
		public const int BOTTOM_PANEL_Y = 190;

		Canvas canvas_;
		FormManager formMan_;
		SubForm menu_;
		SubForm dialog_;
		/// <summary>
		/// 0 the shop, 1 build, 2 the rack list, 3 moving a chip, 4 using an item, 5 the
		/// customer list.
		/// </summary>
		public int state_;
		int frame_;
		JRandom random_;
		bool autoSave_;
		bool touchSkip_;
		int samePosCount_;
		int flgDrag_;
		int dragDir_;
		int subWndDragFrame_;
		int subWndX_;
		int subWndY_;
		int leftState_ = -1;
		int rightState_ = -1;
		int effStairChange_ = -1;
		int effStairFrame_;
		int frameMonthryReport_;
		int changeState_Frame_ = JInteger.MAX_VALUE;
		int selectionFrame_;
		public int select_;
		int select2_;
		public int scrollValue_;
		int scrollValue2_;
		public Vector rackList_ = new Vector();
		Vector customerList_ = new Vector();
		int keyCount_;
		int cursorPressCnt_ = -1;
		bool draw_info_;
		int shoppersCount_;
		int shoppersY_ = 191;

		/// <summary>
		/// The game starts or goes on from the data in apdat_: the shop view of the current
		/// floor.
		/// </summary>
		public override bool Init()
		{
			base.Init();
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			random_ = new JRandom();
			menu_ = new SubForm(3);
			dialog_ = null;
			frame_ = 0;
			select_ = 0;
			select2_ = -1;
			scrollValue_ = 0;
			scrollValue2_ = 0;
			frameMonthryReport_ = 0;
			effStairChange_ = -1;
			ChangeState(0);
			return true;
		}

		public void ChangeState(int state)
		{
			state_ = state;
			changeState_Frame_ = 0;
			cursorPressCnt_ = -1;
			ResetDrag();
			if (state_ == 0) {
				SetSoftLabel(AppData.softLabels_[8], AppData.softLabels_[7]);
			} else if (state_ == 2) {
				SetSoftLabel(AppData.softLabels_[17], AppData.softLabels_[SoftKey.INDEX_BACK]);
			} else if (state_ == 5) {
				SetSoftLabel(null, AppData.softLabels_[SoftKey.INDEX_BACK]);
			} else {
				SetSoftLabel(AppData.softLabels_[14], AppData.softLabels_[SoftKey.INDEX_BACK]);
			}
		}

		public void ResetDrag()
		{
			subWndX_ = 0;
			subWndY_ = 0;
			subWndDragFrame_ = 0;
			flgDrag_ = 0;
			leftState_ = -1;
			rightState_ = -1;
			dragDir_ = 0;
		}

		/// <summary>
		/// Shows the shoppers bar above the bottom panel again; it stays for 60 frames after the
		/// last call and then slides down behind the panel (to 191).
		/// </summary>
		public void ResetTopBar()
		{
			draw_info_ = true;
			shoppersCount_ = 60;
			shoppersY_ = BOTTOM_PANEL_Y - 16;
		}

		/// <summary>
		/// The view goes one floor up (or down) when that floor is open.
		/// </summary>
		void UpStair()
		{
			ChangeFloor(apdat_.floor_ + 1, 0);
		}

		void DownStair()
		{
			ChangeFloor(apdat_.floor_ - 1, 1);
		}

		void ChangeFloor(int floor, int effect)
		{
			if (floor < 0 || floor >= apdat_.map_.Length || !apdat_.map_[floor].enable_) {
				return;
			}
			apdat_.floor_ = floor;
			effStairChange_ = effect;
			effStairFrame_ = 0;
		}

		/// <summary>
		/// The customers in the shop, in the order they came.
		/// </summary>
		void UpdateCusotmerList()
		{
			customerList_.RemoveAllElements();
			for (int i = 0; i < apdat_.customers_.Size(); i++) {
				Human h = (Human)apdat_.customers_.ElementAt(i);
				if (h.inShop_) {
					customerList_.AddElement(h);
				}
			}
		}

		/// <summary>
		/// The racks of every floor; the selection moves to the first one when the selected chip
		/// is not a rack.
		/// </summary>
		public void InitRackList()
		{
			rackList_.RemoveAllElements();
			for (int i = 0; i < apdat_.allEquipments_.Size(); i++) {
				MapChip mc = (MapChip)apdat_.allEquipments_.ElementAt(i);
				if (mc.model_ != null && mc.model_.buildCategory_ == 0) {
					rackList_.AddElement(mc);
				}
			}
			select_ = GetRackListIndexOf(apdat_.selChip_);
			if (select_ == -1) {
				apdat_.SetSelectChip(GetRackListFirstMapChip());
				select_ = 0;
				scrollValue_ = 0;
			}
		}

		MapChip GetRackListPreviousMapChip(MapChip chip)
		{
			int i = GetRackListIndexOf(chip);
			return i > 0 ? (MapChip)rackList_.ElementAt(i - 1) : null;
		}

		MapChip GetRackListNextMapChip(MapChip chip)
		{
			int i = GetRackListIndexOf(chip);
			return i != -1 && i + 1 < rackList_.Size() ? (MapChip)rackList_.ElementAt(i + 1) : null;
		}

		MapChip GetRackListFirstMapChip()
		{
			return rackList_.Size() > 0 ? (MapChip)rackList_.FirstElement() : null;
		}

		MapChip GetRackListLastMapChip()
		{
			return rackList_.Size() > 0 ? (MapChip)rackList_.LastElement() : null;
		}

		int GetRackListIndexOf(MapChip chip)
		{
			return chip == null ? -1 : rackList_.IndexOf(chip);
		}

		/// <summary>
		/// The next chip from cell (xi, yi) in direction dir (0 up, 1 right, 2 down, 3 left),
		/// passing over the cells of the same chip and of layout 2; null at the edge of the floor.
		/// </summary>
		MapChip GetNextMapChip(Map map, int xi, int yi, int dir)
		{
			MapChip from = map.chips_[yi][xi];
			while (true) {
				xi += dir == 1 ? 1 : dir == 3 ? -1 : 0;
				yi += dir == 2 ? 1 : dir == 0 ? -1 : 0;
				if (yi < 0 || yi >= map.chips_.Length || xi < 0 || xi >= map.chips_[yi].Length) {
					return null;
				}
				MapChip chip = map.chips_[yi][xi];
				if (chip.parent_ != null) {
					chip = chip.parent_;
				}
				if (chip != from && chip.layout_ != 2) {
					return chip;
				}
			}
		}

		/// <summary>
		/// A customer sets out from the street for the shop (for chip, the stage, when given) and,
		/// in, offers its coordinate request and looks for where to go: a visible customer
		/// character that is not out yet, from a random one on. null when every one is out.
		/// </summary>
		Human AppearVisitor(MapChip chip)
		{
			int start = JMath.Abs(random_.NextInt()) % apdat_.characters_.Length;
			for (int i = 0; i < apdat_.characters_.Length; i++) {
				Character c = apdat_.characters_[(start + i) % apdat_.characters_.Length];
				if (c == null || c.type_ != 0 || !c.visible_ || c.refCount_ > 0) {
					continue;
				}
				Human h = new Human(c);
				c.UpRefCount();
				h.type_ = 0;
				h.dstChip_ = chip;
				h.ChangeState(Human.STATE_WAIT);
				h.AddScript(Human.SCR_SEARCH_OUTSIDE_ENTRANCE);
				h.AddScript(Human.SCR_CHECK_REQUEST);
				h.AddScript(Human.SCR_SEARCH_ROUTE);
				apdat_.customers_.AddElement(h);
				apdat_.AddHuman(h);
				return h;
			}
			return null;
		}

		/// <summary>
		/// The stage of map is over: its viewers get up, its event staff go home and the stage is
		/// done (state 3, cleared at midnight).
		/// </summary>
		void BackEventor(Map map)
		{
			map.ChangeStageState(3);
			for (int i = 0; i < apdat_.customers_.Size(); i++) {
				Human h = (Human)apdat_.customers_.ElementAt(i);
				if (h.floor_ == map.floor_ && h.state_ == Human.STATE_STAGE_SEAT) {
					h.RemoveScript(0);
				}
			}
			for (int i = 0; i < apdat_.eventer_[map.floor_].Length; i++) {
				Human h = apdat_.eventer_[map.floor_][i];
				if (h.state_ != 0) {
					h.ForceBackHome();
				}
			}
		}
	}
}
