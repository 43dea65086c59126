using java.lang;
using fukuya.main;

namespace fukuya.data
{
	/// <summary>
	/// An item the shop owns count_ of. Its type_ tells what it is used on (ITEM_GROUP: 0 the
	/// shop, 1 a clerk, 2 a kind of equipment, 3 a cloth) and which value it raises by value_.
	/// visible_ once the shop has had one, new_ until the list has shown it.
	/// </summary>
	public partial class Item
	{
		// Per type: 0 medals, 1 cleanliness; 2 sense, 3 charisma, 4 repair, 5 speed, 6 love,
		// 7 a talent's level; 8 to 15 and 16 to 23 popularity, price, appeal, casual, grade,
		// dandy, sexy and compatibility of a kind of equipment or of a cloth.
		public static readonly int[] ITEM_GROUP = new int[] {
			0, 0, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3 };

		public int id_;
		public int type_;
		public string name_;
		public string explain_;
		public int value_;
		public int count_;
		public bool visible_;
		public bool new_;

		public void CountDown(int count)
		{
			count_ = JMath.Max(0, count_ - count);
		}

		// A shop item.
		public void ExecItem()
		{
			AppData apdat = AppData.GetInstance();
			if (type_ == 0) apdat.AddMedal(value_);
			else if (type_ == 1) apdat.SubCleanlinessValue(-JMath.Min(value_, 100 - apdat.GetCleanlinessValue()));
		}

		// id: the clerk's character (group 1), the chip model (group 2) or the cloth (group 3).
		public void ExecItem(int id)
		{
			AppData apdat = AppData.GetInstance();
			int group = ITEM_GROUP[type_];
			if (group == 1)
			{
				Character chara = apdat.characters_[id];
				if (type_ == 2) chara.itemBonusSense_ += value_;
				else if (type_ == 3) chara.itemBonusCharisma_ += value_;
				else if (type_ == 4) chara.itemBonusRepair_ += value_;
				else if (type_ == 5) chara.itemBonusSpeed_ += value_;
				else if (type_ == 6) chara.love_ = JMath.Min(10, chara.love_ + value_);
				chara.UpdateParameter();
			}
			else if (group == 2)
			{
				ChipModel model = apdat.models_[id];
				model.AddItemBonus(type_ - 8, value_);
				for (int i = 0; i < apdat.allEquipments_.Size(); i++)
				{
					game.MapChip chip = (game.MapChip)apdat.allEquipments_.ElementAt(i);
					if (chip.model_ == model) chip.UpdateParameters();
				}
			}
			else if (group == 3)
			{
				Cloth cloth = apdat.clothes_[id];
				cloth.AddItemBonus(type_ - 16, value_);
				for (int i = 0; i < apdat.allEquipments_.Size(); i++)
				{
					game.MapChip chip = (game.MapChip)apdat.allEquipments_.ElementAt(i);
					if (chip.cloth_ == cloth) chip.UpdateParameters();
				}
			}
		}

		// args: the clerk's character and the talent (type 7), which rises a level or is learned.
		public void ExecItem(int[] args)
		{
			AppData apdat = AppData.GetInstance();
			Character chara = apdat.characters_[args[0]];
			TalentData data = apdat.talents_[args[1]];
			int idx = chara.ExistTalent(data);
			if (idx == -1)
			{
				chara.AddTalent(data);
			}
			else
			{
				Talent talent = (Talent)chara.talents_.ElementAt(idx);
				if (talent.lv_ <= data.lvUpPoints_.Length) talent.lv_++;
			}
			chara.UpdateParameter();
		}
	}
}
