using kairo.unity.ui;
using fukuya.main;

namespace fukuya.data
{
	/// <summary>
	/// The parts of a chip model the shop screens read: what it costs to build and tells, the
	/// rack kind a rack is (rackType_, see RACK_TYPE_TEXT), how well it suits each kind of place
	/// (placeCompatibility_, see PLACE_SYMBOL) and the bonuses items have given it.
	/// </summary>
	public partial class ChipModel
	{
		public static readonly string[] RACK_TYPE_TEXT = new string[] { "棚", "ハンガー", "ワゴン", "ショーケース" };
		// Where a chip stands (MapChip.placeType_).
		public static readonly string[] PLACE_TYPE_TEXT = new string[] { "入口付近", "壁際", "中央" };
		// How well a model suits a place: 0 badly to 3 very well.
		public static readonly string[] PLACE_SYMBOL = new string[] { "×", "△", "○", "◎" };

		public string explain_ = "";
		public bool visible_;
		public int buildCost_;
		public int rackType_ = -1;
		public int[] placeCompatibility_ = new int[] { 2, 2, 2 };
		// Capacity, popularity, appeal and the style of a rack before its cloth adds its own.
		public int capacity_, popularity_, appeal_;
		public int casual_, grade_, dandy_, sexy_;

		public int itemBonusPrice_, itemBonusPopularity_, itemBonusAppeal_;
		public int itemBonusCasual_, itemBonusGrade_, itemBonusDandy_, itemBonusSexy_;
		public int[] itemBonusCompatibility_ = new int[Character.CLIENTELE_TEXT.Length];

		// param: 0 popularity, 1 price, 2 appeal, 3 casual, 4 grade, 5 dandy, 6 sexy, 7 the
		// compatibility with every clientele.
		public void AddItemBonus(int param, int value)
		{
			if (param == 0) itemBonusPopularity_ += value;
			else if (param == 1) itemBonusPrice_ += value;
			else if (param == 2) itemBonusAppeal_ += value;
			else if (param == 3) itemBonusCasual_ += value;
			else if (param == 4) itemBonusGrade_ += value;
			else if (param == 5) itemBonusDandy_ += value;
			else if (param == 6) itemBonusSexy_ += value;
			else for (int i = 0; i < itemBonusCompatibility_.Length; i++) itemBonusCompatibility_[i] += value;
		}

		// Whether cloth can be put on a rack of this model.
		public bool IsEnableCloth(Cloth cloth)
		{
			if (buildCategory_ != 0 || cloth == null) return false;
			return cloth.GetRackFlag(rackType_) != -1;
		}

		// The clothes that can be put on a rack of this model (visible: only those the shop deals in).
		public int GetEnableClothCount(bool visible)
		{
			Cloth[] clothes = AppData.GetInstance().clothes_;
			int count = 0;
			for (int i = 0; i < clothes.Length; i++)
			{
				if (clothes[i] == null || !IsEnableCloth(clothes[i])) continue;
				if (visible && !clothes[i].visible_) continue;
				count++;
			}
			return count;
		}

		// The clothes of those that have ever been put on a rack.
		public int GetBuiltClothCount()
		{
			Cloth[] clothes = AppData.GetInstance().clothes_;
			int count = 0;
			for (int i = 0; i < clothes.Length; i++)
			{
				if (clothes[i] != null && IsEnableCloth(clothes[i]) && clothes[i].makeCount_ > 0) count++;
			}
			return count;
		}

		public string GetPlaceCompatibilitySymbol(int placeType)
		{
			return PLACE_SYMBOL[placeCompatibility_[placeType]];
		}

		// x, y, w, h of the picture around its foot point: the cells it covers seen slanted.
		public int[] GetBoundingRect()
		{
			int w = (cellWidth_ + cellHeight_) * game.Map.CELL_W / 2;
			int h = (cellWidth_ + cellHeight_) * game.Map.CELL_H / 2 + game.Map.CELL_H;
			return new int[] { -w / 2, -h, w, h };
		}

		// The picture with its foot at x, y: art is a blank placeholder, so the outline.
		public void Draw(Graphics g, int x, int y)
		{
			int[] rect = GetBoundingRect();
			g.DrawRect(x + rect[0], y + rect[1], rect[2], rect[3]);
		}
	}
}
