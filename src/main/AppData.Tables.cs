using java.lang;
using java.util;
using fukuya.data;
using game;

namespace fukuya.main
{
	/// <summary>
	/// The tables of the shop part read from the game data file beside the ones LoadGameData
	/// reads (talents, items, trophies, coordinates, combinations, kinds of floor, requests,
	/// rankings, shop events, shows), the further columns of the chip models, makers, clothes
	/// and characters, the empty places of the floors, and what the shop keeps of them while it runs: the orders on the way, the
	/// event staff of each floor and the talent bonus.
	/// </summary>
	public partial class AppData
	{
		// Event staff a floor has.
		public const int EVENTER_COUNT = 2;

		public TalentData[] talents_;
		public Item[] items_;
		public Trophy[] trophies_;
		public Coordinate[] coordinates_;
		public ClothCombination[] combinations_;
		public FloorData[] floorData_;
		public RequestData[] requestData_;
		public RankingData[] rankingData_;
		public ShopEvent[] shopEvents_;
		public Stage[] stages_;

		// The racks whose orders are on the way.
		public Vector order_ = new Vector();
		// [floor][i]: the staff who work a show on the floor's stage.
		public Human[][] eventer_;
		// Per talent bonus type: what the clerks' talents give; 7 adds to every clerk parameter.
		public int[] talentBonus_ = new int[8];

		/// <summary>
		/// Reads the tables of the shop part from the game data file (see its head for the
		/// columns), after LoadGameData: each kept at the index of its id.
		/// </summary>
		public void LoadTables(string path)
		{
			System.Collections.Generic.Dictionary<string, Vector> rows = ReadSections(path);

			foreach (string[] f in Rows(rows, "modelinfo"))
			{
				ChipModel m = models_[I(f[0])];
				m.explain_ = f[1];
				m.visible_ = f[2] == "1";
				m.buildCost_ = I(f[3]);
				m.rackType_ = I(f[4]);
				m.placeCompatibility_ = Ints(f[5]);
				m.capacity_ = I(f[6]);
				m.popularity_ = I(f[7]);
				m.appeal_ = I(f[8]);
				m.casual_ = I(f[9]);
				m.grade_ = I(f[10]);
				m.dandy_ = I(f[11]);
				m.sexy_ = I(f[12]);
			}
			foreach (string[] f in Rows(rows, "makerinfo"))
			{
				Maker m = makers_[I(f[0])];
				m.explain_ = new string[] { f[1], f[2] };
				m.icon_ = I(f[3]);
				m.visible_ = f[4] == "1";
				m.contract_ = f[5] == "1";
				m.contractPrice_ = I(f[6]);
				m.contractEvent_ = I(f[7]);
				m.conditions_ = Ints(f[8]);
				m.chara_ = I(f[9]);
				m.bonus_ = I(f[10]);
				m.preBonusEvent_ = I(f[11]);
				m.afterBonusEvent_ = I(f[12]);
			}
			foreach (string[] f in Rows(rows, "clothinfo"))
			{
				Cloth c = clothes_[I(f[0])];
				c.explain_ = f[1];
				c.icon_ = I(f[2]);
				c.visible_ = f[3] == "1";
				c.coordinateType_ = I(f[4]);
				c.casual_ = I(f[5]);
				c.grade_ = I(f[6]);
				c.dandy_ = I(f[7]);
				c.sexy_ = I(f[8]);
				c.popularity_ = I(f[9]);
				c.appeal_ = I(f[10]);
				c.primeCost_ = I(f[11]);
				int[] racks = Ints(f[12]);
				c.flgShelve_ = racks[0];
				c.flgHanger_ = racks[1];
				c.flgWagon_ = racks[2];
				c.flgShowCase_ = racks[3];
				c.lvCondition_ = Ints(f[13]);
				c.contractVisible_ = f[14] == "1";
				c.contractFriendship_ = I(f[15]);
				c.contractMedal_ = I(f[16]);
			}
			foreach (string[] f in Rows(rows, "place"))
			{
				map_[I(f[0])].PutPlace(I(f[1]), I(f[2]), I(f[3]), I(f[4]));
			}
			talents_ = new TalentData[MaxId(Rows(rows, "talent")) + 1];
			foreach (string[] f in Rows(rows, "talent"))
			{
				TalentData t = new TalentData();
				t.id_ = I(f[0]);
				t.name_ = f[1];
				t.explain_ = f[2];
				t.icon_ = I(f[3]);
				t.visible_ = f[4] == "1";
				t.lvUpPoints_ = Ints(f[5]);
				t.sense_ = I(f[6]);
				t.charisma_ = I(f[7]);
				t.repair_ = I(f[8]);
				t.speed_ = I(f[9]);
				// The symbol of a parameter the talent raises.
				t.explainSense_ = t.sense_ > 0 ? 1 : 0;
				t.explainCharisma_ = t.charisma_ > 0 ? 1 : 0;
				t.explainRepair_ = t.repair_ > 0 ? 1 : 0;
				t.explainSpeed_ = t.speed_ > 0 ? 1 : 0;
				t.learnTalent_ = I(f[10]);
				t.learnLevel_ = I(f[11]);
				t.learnEvent_ = I(f[12]);
				t.bonusType_ = I(f[13]);
				t.bonus_ = I(f[14]);
				talents_[t.id_] = t;
			}
			foreach (string[] f in Rows(rows, "characterinfo"))
			{
				fukuya.data.Character c = characters_[I(f[0])];
				c.firstName_ = f[1];
				c.age_ = I(f[2]);
				c.visible_ = f[3] == "1";
				int[] style = Ints(f[4]);
				c.casual_ = style[0];
				c.grade_ = style[1];
				c.dandy_ = style[2];
				c.sexy_ = style[3];
				c.assets_ = I(f[5]);
				c.soul_ = I(f[6]);
				c.salary_ = c.initialSalary_ = I(f[7]);
				c.love_ = I(f[8]);
				int[] param = Ints(f[9]);
				c.sense_ = c.baseSense_ = param[0];
				c.charisma_ = c.baseCharisma_ = param[1];
				c.repair_ = c.baseRepair_ = param[2];
				c.speed_ = c.baseSpeed_ = param[3];
				c.commentEmployment_ = f[10];
				c.commentDismissal_ = f[11];
				c.commentExplain_ = f[12];
				c.employmentFukidashi_ = I(f[13]);
				int[] talents = Ints(f[14]);
				for (int i = 0; i + 1 < talents.Length; i += 2)
				{
					c.talents_.AddElement(new Talent(talents_[talents[i]], talents[i + 1]));
				}
				c.employment_ = f[15] == "1";
			}
			items_ = new Item[MaxId(Rows(rows, "item")) + 1];
			foreach (string[] f in Rows(rows, "item"))
			{
				Item it = new Item();
				it.id_ = I(f[0]);
				it.type_ = I(f[1]);
				it.name_ = f[2];
				it.explain_ = f[3];
				it.value_ = I(f[4]);
				it.count_ = I(f[5]);
				it.visible_ = it.count_ > 0;
				items_[it.id_] = it;
			}
			trophies_ = new Trophy[MaxId(Rows(rows, "trophy")) + 1];
			foreach (string[] f in Rows(rows, "trophy"))
			{
				Trophy t = new Trophy();
				t.id_ = I(f[0]);
				t.name_ = f[1];
				t.explain_ = f[2];
				t.term_ = f[3];
				trophies_[t.id_] = t;
			}
			coordinates_ = new Coordinate[MaxId(Rows(rows, "coordinate")) + 1];
			foreach (string[] f in Rows(rows, "coordinate"))
			{
				Coordinate c = new Coordinate();
				c.id_ = I(f[0]);
				int[] style = Ints(f[1]);
				c.casual_ = style[0];
				c.grade_ = style[1];
				c.dandy_ = style[2];
				c.sexy_ = style[3];
				c.clothes_ = Ints(f[2]);
				c.preCoordinateEvent_ = I(f[3]);
				coordinates_[c.id_] = c;
			}
			combinations_ = new ClothCombination[MaxId(Rows(rows, "combination")) + 1];
			foreach (string[] f in Rows(rows, "combination"))
			{
				ClothCombination c = new ClothCombination();
				c.id_ = I(f[0]);
				c.explain_ = f[1];
				string[] groups = f[2].Split('/');
				c.combination_ = new int[groups.Length][];
				for (int i = 0; i < groups.Length; i++) c.combination_[i] = Ints(groups[i]);
				c.bonus_ = I(f[3]);
				combinations_[c.id_] = c;
			}
			floorData_ = new FloorData[MaxId(Rows(rows, "floordata")) + 1];
			foreach (string[] f in Rows(rows, "floordata"))
			{
				FloorData d = new FloorData();
				d.id_ = I(f[0]);
				d.name_ = f[1];
				d.price_ = I(f[2]);
				d.clerkLength_ = I(f[3]);
				d.visible_ = f[4] == "1";
				floorData_[d.id_] = d;
			}
			requestData_ = new RequestData[MaxId(Rows(rows, "request")) + 1];
			foreach (string[] f in Rows(rows, "request"))
			{
				RequestData r = new RequestData();
				r.id_ = I(f[0]);
				r.type_ = I(f[1]);
				r.name_ = f[2];
				r.explain_ = f[3];
				r.chara_ = I(f[4]);
				r.price_ = I(f[5]);
				r.reward_ = I(f[6]);
				r.timing_ = I(f[7]);
				r.once_ = f[8] == "1";
				r.floor_ = I(f[9]);
				r.target_ = I(f[10]);
				r.appearTerm_ = f[11];
				r.finishTerm_ = f[12];
				r.startEvent_ = I(f[13]);
				r.finishEvent_ = I(f[14]);
				requestData_[r.id_] = r;
			}
			rankingData_ = new RankingData[MaxId(Rows(rows, "ranking")) + 1];
			foreach (string[] f in Rows(rows, "ranking"))
			{
				RankingData r = new RankingData();
				r.id_ = I(f[0]);
				r.type_ = I(f[1]);
				r.name_ = f[2];
				r.nominate_ = I(f[3]);
				r.bonus_ = I(f[4]);
				int[] rivals = Ints(f[5]);
				r.rivals_ = new long[rivals.Length];
				for (int i = 0; i < rivals.Length; i++) r.rivals_[i] = rivals[i];
				rankingData_[r.id_] = r;
			}
			shopEvents_ = new ShopEvent[MaxId(Rows(rows, "shopevent")) + 1];
			foreach (string[] f in Rows(rows, "shopevent"))
			{
				ShopEvent s = new ShopEvent();
				s.id_ = I(f[0]);
				s.name_ = f[1];
				s.timing_ = I(f[2]);
				s.season_ = I(f[3]);
				s.month_ = I(f[4]);
				s.year_ = I(f[5]);
				s.ratio_ = I(f[6]);
				s.term_ = f[7];
				s.period_ = I(f[8]);
				s.interval_ = I(f[9]);
				s.once_ = f[10] == "1";
				shopEvents_[s.id_] = s;
			}
			stages_ = new Stage[MaxId(Rows(rows, "stage")) + 1];
			foreach (string[] f in Rows(rows, "stage"))
			{
				Stage s = new Stage();
				s.id_ = I(f[0]);
				s.name_ = f[1];
				s.visitorLimit_ = I(f[2]);
				stages_[s.id_] = s;
			}

			// The staff of the shows: the helpers, in turn, on each floor.
			Vector helpers = new Vector();
			for (int i = 0; i < characters_.Length; i++)
			{
				if (characters_[i] != null && characters_[i].type_ == 3) helpers.AddElement(characters_[i]);
			}
			eventer_ = new Human[map_.Length][];
			for (int i = 0; i < eventer_.Length; i++)
			{
				eventer_[i] = new Human[helpers.Size() == 0 ? 0 : EVENTER_COUNT];
				for (int j = 0; j < eventer_[i].Length; j++)
				{
					eventer_[i][j] = new Human((fukuya.data.Character)helpers.ElementAt(j % helpers.Size()));
				}
			}
			order_ = new Vector();
			talentBonus_ = new int[talentBonus_.Length];
		}

		/// <summary>
		/// Adds up the shop's talent bonus from the talents of the clerks in employment: each
		/// gives its bonus a level to its bonus type.
		/// </summary>
		public void UpdateTalentBonus()
		{
			for (int i = 0; i < talentBonus_.Length; i++) talentBonus_[i] = 0;
			for (int i = 0; i < characters_.Length; i++)
			{
				fukuya.data.Character c = characters_[i];
				if (c == null || !c.employment_) continue;
				for (int j = 0; j < c.talents_.Size(); j++)
				{
					Talent t = (Talent)c.talents_.ElementAt(j);
					if (t.talentData_.bonusType_ != -1) talentBonus_[t.talentData_.bonusType_] += t.talentData_.bonus_ * t.lv_;
				}
			}
		}

		private static Vector Rows(System.Collections.Generic.Dictionary<string, Vector> rows, string table)
		{
			return rows.ContainsKey(table) ? rows[table] : new Vector();
		}

		// A list field: numbers split by ';' (empty: none).
		private static int[] Ints(string s)
		{
			if (s.Trim().Length == 0) return new int[0];
			string[] parts = s.Split(';');
			int[] ret = new int[parts.Length];
			for (int i = 0; i < parts.Length; i++) ret[i] = I(parts[i]);
			return ret;
		}
	}
}
