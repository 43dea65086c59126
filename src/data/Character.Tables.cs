using java.lang;
using java.util;
using kairo.unity.ui;
using fukuya.main;
using game;

namespace fukuya.data
{
	/// <summary>
	/// The parts of a character the shop screens read. A customer has an age, a taste in style
	/// (casual_, grade_, dandy_, sexy_), assets and a liking for the shop (soul_), and keeps how
	/// satisfied the last visits left them. A clerk has four parameters (sense, charisma,
	/// repair, speed) that follow the level, the talents, the items used and the shop's talent
	/// bonus as far as the clerk's love for the shop (love_, 0 to 10) lets them; a salary and the
	/// chance of a raise; and the lines said on being taken on, let go or shown.
	/// </summary>
	public partial class Character
	{
		// A customer's clientele, by gender and age (GetClientele).
		public static readonly string[] CLIENTELE_TEXT = new string[] {
			"男の子", "10代男性", "20代男性", "大人の男性", "女の子", "10代女性", "20代女性", "大人の女性" };
		// What a clerk does first, per kind of work (shop setting).
		public static readonly string[] PRIORITY_TEXT = new string[] { "優先", "普通", "後回し" };
		// The sprites of a head looking up, right, down and left.
		public static readonly int[] SEB_HEAD_MOVE = new int[] { 0, 1, 2, 3 };
		public const int PARAM_MAX = 999;

		public string firstName_ = "";
		public int age_;
		public bool visible_;
		public bool new_;
		public int refCount_;

		public int casual_, grade_, dandy_, sexy_;
		public long assets_;
		public int soul_;
		public int satisfaction_;
		public int satisfactionCount_;
		public long payMax_;
		// How much the customer likes each chip: MapChip to int.
		public System.Collections.Generic.Dictionary<MapChip, int> chipCompatibility_ = new System.Collections.Generic.Dictionary<MapChip, int>();

		public bool employment_;
		public int salary_;
		public int initialSalary_;
		public int salaryUpRatio_;
		public int love_;
		public string commentEmployment_ = "";
		public string commentDismissal_ = "";
		public string commentExplain_ = "";
		public int employmentFukidashi_ = -1;
		public int baseSense_, baseCharisma_, baseRepair_, baseSpeed_;
		public int sense_, charisma_, repair_, speed_;
		public int itemBonusSense_, itemBonusCharisma_, itemBonusRepair_, itemBonusSpeed_;
		public Vector talents_ = new Vector();
		public CoordinateInfo coordinateInfo_;

		public string GetFullName()
		{
			if (firstName_.Length == 0) return lastName_;
			return lastName_ + " " + firstName_;
		}

		// honor: with the honorific.
		public string GetLastName(bool honor)
		{
			return honor ? lastName_ + "さん" : lastName_;
		}

		// 0 to 3 boys and men by age, 4 to 7 girls and women.
		public int GetClientele()
		{
			int age = age_ < 13 ? 0 : age_ < 20 ? 1 : age_ < 30 ? 2 : 3;
			return (gender_ == 1 ? 4 : 0) + age;
		}

		public void UpRefCount()
		{
			refCount_++;
		}

		public void DownRefCount()
		{
			if (refCount_ > 0) refCount_--;
		}

		public int GetCasual()
		{
			return casual_;
		}

		public int GetGrade()
		{
			return grade_;
		}

		public int GetDandy()
		{
			return dandy_;
		}

		public int GetSexy()
		{
			return sexy_;
		}

		// The customer's money (the same whether asked for now or in general).
		public long GetAssets(bool now)
		{
			return assets_;
		}

		// The liking for the shop, which the satisfied visits raise (now: with today's).
		public int GetSoul(bool now)
		{
			return soul_ + (now ? satisfactionCount_ : 0);
		}

		/// <summary>
		/// How much the customer likes chip: how close its style is to the customer's taste, and
		/// what it has for the customer's clientele.
		/// </summary>
		public void UpdateCompatibilityChip(MapChip chip)
		{
			if (chip == null || chip.model_ == null)
			{
				return;
			}
			int diff = JMath.Abs(chip.GetCasual() - casual_) + JMath.Abs(chip.GetGrade() - grade_)
					+ JMath.Abs(chip.GetDandy() - dandy_) + JMath.Abs(chip.GetSexy() - sexy_);
			chipCompatibility_[chip] = JMath.Max(0, 100 - diff) + chip.GetCompatibility(GetClientele(), true);
		}

		// The level of a clerk: one and a step for each talent level gained.
		public int GetLevel()
		{
			int lv = 1;
			for (int i = 0; i < talents_.Size(); i++) lv += ((Talent)talents_.ElementAt(i)).lv_ - 1;
			return lv;
		}

		// A parameter at level lv: a tenth of the base more each level.
		private static int GetLVUpValue(int base_, int lv)
		{
			return base_ + base_ * (lv - 1) / 10;
		}

		public int GetLVUpValueSense(int lv)
		{
			return GetLVUpValue(baseSense_, lv);
		}

		public int GetLVUpValueCharisma(int lv)
		{
			return GetLVUpValue(baseCharisma_, lv);
		}

		public int GetLVUpValueRepair(int lv)
		{
			return GetLVUpValue(baseRepair_, lv);
		}

		public int GetLVUpValueSpeed(int lv)
		{
			return GetLVUpValue(baseSpeed_, lv);
		}

		// What the talents add to a parameter: each level past the first adds its step.
		public int GetTalentValueSense()
		{
			int v = 0;
			for (int i = 0; i < talents_.Size(); i++)
			{
				Talent t = (Talent)talents_.ElementAt(i);
				v += t.talentData_.sense_ * (t.lv_ - 1);
			}
			return v;
		}

		public int GetTalentValueCharisma()
		{
			int v = 0;
			for (int i = 0; i < talents_.Size(); i++)
			{
				Talent t = (Talent)talents_.ElementAt(i);
				v += t.talentData_.charisma_ * (t.lv_ - 1);
			}
			return v;
		}

		public int GetTalentValueRepair()
		{
			int v = 0;
			for (int i = 0; i < talents_.Size(); i++)
			{
				Talent t = (Talent)talents_.ElementAt(i);
				v += t.talentData_.repair_ * (t.lv_ - 1);
			}
			return v;
		}

		public int GetTalentValueSpeed()
		{
			int v = 0;
			for (int i = 0; i < talents_.Size(); i++)
			{
				Talent t = (Talent)talents_.ElementAt(i);
				v += t.talentData_.speed_ * (t.lv_ - 1);
			}
			return v;
		}

		public int GetSense()
		{
			return sense_;
		}

		public int GetCharisma()
		{
			return charisma_;
		}

		public int GetRepair()
		{
			return repair_;
		}

		public int GetSpeed()
		{
			return speed_;
		}

		/// <summary>
		/// Moves each parameter toward what the level, talents, shop bonus and items make it, by
		/// love_ tenths of the way (as the level-up screen tells it), up to PARAM_MAX.
		/// </summary>
		public void UpdateParameter()
		{
			int bonus = AppData.GetInstance().talentBonus_[7];
			int lv = GetLevel();
			sense_ = Approach(sense_, GetLVUpValueSense(lv) + GetTalentValueSense() + bonus + itemBonusSense_);
			charisma_ = Approach(charisma_, GetLVUpValueCharisma(lv) + GetTalentValueCharisma() + bonus + itemBonusCharisma_);
			repair_ = Approach(repair_, GetLVUpValueRepair(lv) + GetTalentValueRepair() + bonus + itemBonusRepair_);
			speed_ = Approach(speed_, GetLVUpValueSpeed(lv) + GetTalentValueSpeed() + bonus + itemBonusSpeed_);
		}

		private int Approach(int value, int target)
		{
			return JMath.Min(PARAM_MAX, value + (target - value) * love_ / 10);
		}

		// The index of data among the talents; -1 when not learned.
		public int ExistTalent(TalentData data)
		{
			for (int i = 0; i < talents_.Size(); i++)
			{
				if (((Talent)talents_.ElementAt(i)).talentData_ == data) return i;
			}
			return -1;
		}

		public void AddTalent(TalentData data)
		{
			if (ExistTalent(data) == -1) talents_.AddElement(new Talent(data, 1));
		}

		/// <summary>
		/// After a coordinate: the customer wears it in the shop (head, upper and lower body
		/// pictures) with its success ratio; hard 1 passed, 2 passed as the special coordinate.
		/// </summary>
		public void SetupCoordinateInfo(Coordinate coordinate, int head, int upper, int lower, int ratio, int hard)
		{
			int count = coordinateInfo_ == null ? 0 : coordinateInfo_.GetHardleCount();
			coordinateInfo_ = new CoordinateInfo(this, coordinate, head, upper, lower, ratio, hard, count);
		}

		// Stands at x, y (the feet) as stored.
		public void Draw(Graphics g, int x, int y)
		{
			Draw(g, head_, bodyUpper_, bodyLower_, x, y, 1);
		}

		public void Draw(Graphics g, int x, int y, int anchor)
		{
			Draw(g, head_, bodyUpper_, bodyLower_, x, y, anchor);
		}

		// Stands in the given look. Art is a blank placeholder: the outline of the figure.
		public void Draw(Graphics g, int head, int upper, int lower, int x, int y, int anchor)
		{
			DrawMove(g, head, upper, lower, x, y, 2, 0);
		}

		// Walks facing dir (0 up, 1 right, 2 down, 3 left) at step frame.
		public void DrawMove(Graphics g, int head, int upper, int lower, int x, int y, int dir, int frame)
		{
			int step = frame / 4 % 2;
			g.DrawRect(x - 4, y - 30, 8, 8);
			g.DrawRect(x - 5, y - 22, 10, 10);
			g.DrawRect(x - 5, y - 12 + step, 10, 12 - step);
		}
	}
}
