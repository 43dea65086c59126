using java.lang;
using java.util;
using fukuya.data;
using game;

namespace fukuya.main
{
	public partial class AppData
	{
		/// <summary>
		/// Reads the game data file (see its head for the format): the tables of chip models,
		/// makers, clothes, jobs and characters, each kept at the index of its id, the floors
		/// with the chips laid on them, and the weather of the months.
		/// </summary>
		public void LoadGameData(string path)
		{
			Vector models = new Vector(), makers = new Vector(), clothes = new Vector(), jobs = new Vector();
			Vector charas = new Vector(), floors = new Vector(), chips = new Vector();
			foreach (System.Collections.Generic.KeyValuePair<string, Vector> section in ReadSections(path))
			foreach (string[] f in section.Value)
			{
				string table = section.Key;
				if (table == "model") models.AddElement(f);
				else if (table == "maker") makers.AddElement(f);
				else if (table == "cloth") clothes.AddElement(f);
				else if (table == "job") jobs.AddElement(f);
				else if (table == "character") charas.AddElement(f);
				else if (table == "floor") floors.AddElement(f);
				else if (table == "chip") chips.AddElement(f);
				else if (table == "weather") for (int i = 0; i < weathers_.Length; i++) weathers_[i] = I(f[i]);
				else LoadShopRow(table, f);
			}

			models_ = new ChipModel[MaxId(models) + 1];
			for (int i = 0; i < models_.Length; i++)
			{
				// An id no row names is a slot of no kind.
				models_[i] = new ChipModel();
				models_[i].id_ = i;
				models_[i].name_ = "";
				models_[i].buildCategory_ = -1;
			}
			foreach (string[] f in models)
			{
				ChipModel m = models_[I(f[0])];
				m.name_ = f[1];
				m.buildCategory_ = I(f[2]);
				m.build_ = f[3] == "1";
				m.animType_ = I(f[4]);
				m.cellWidth_ = I(f[5]);
				m.cellHeight_ = I(f[6]);
				m.queueMax_ = I(f[7]);
				m.buildTime_ = I(f[8]);
				m.price_ = I(f[9]);
				m.rewardMedal_ = I(f[10]);
				m.fukidashi_ = I(f[11]);
			}
			makers_ = new Maker[MaxId(makers) + 1];
			foreach (string[] f in makers)
			{
				Maker m = new Maker();
				m.id_ = I(f[0]);
				m.name_ = f[1];
				makers_[m.id_] = m;
			}
			clothes_ = new Cloth[MaxId(clothes) + 1];
			foreach (string[] f in clothes)
			{
				Cloth c = new Cloth();
				c.id_ = I(f[0]);
				c.name_ = f[1];
				c.maker_ = makers_[I(f[2])];
				c.gender_ = I(f[3]);
				c.imgUpper_ = I(f[4]);
				c.imgLower_ = I(f[5]);
				c.price_ = I(f[6]);
				clothes_[c.id_] = c;
			}
			jobs_ = new Job[MaxId(jobs) + 1];
			foreach (string[] f in jobs)
			{
				Job j = new Job();
				j.id_ = I(f[0]);
				j.name_ = f[1];
				j.bodyUpper_ = I(f[2]);
				j.bodyLower_ = I(f[3]);
				jobs_[j.id_] = j;
			}
			characters_ = new fukuya.data.Character[MaxId(charas) + 1];
			foreach (string[] f in charas)
			{
				fukuya.data.Character c = new fukuya.data.Character();
				c.id_ = I(f[0]);
				c.type_ = I(f[1]);
				c.gender_ = I(f[2]);
				c.lastName_ = f[3];
				c.head_ = I(f[4]);
				c.bodyUpper_ = I(f[5]);
				c.bodyLower_ = I(f[6]);
				c.walkSpeed_ = I(f[7]);
				c.job_ = I(f[8]) == -1 ? null : jobs_[I(f[8])];
				characters_[c.id_] = c;
			}
			// The ids the file leaves out stand for people the shop never meets (type -1).
			for (int i = 0; i < characters_.Length; i++)
			{
				if (characters_[i] != null) continue;
				characters_[i] = new fukuya.data.Character();
				characters_[i].id_ = i;
				characters_[i].type_ = -1;
			}
			map_ = new Map[MaxId(floors) + 1];
			foreach (string[] f in floors)
			{
				Map map = new Map(I(f[0]), I(f[1]), I(f[2]));
				map.enable_ = f[3] == "1";
				map_[map.floor_] = map;
			}
			foreach (string[] f in chips)
			{
				Map map = map_[I(f[0])];
				ChipModel model = models_[I(f[1])];
				MapChip chip = map.PutChip(model, I(f[2]), I(f[3]), I(f[4]), model.cellWidth_, model.cellHeight_);
				chip.buildValue_ = model.buildTime_;
				chip.state_ = MapChip.STATE_NORMAL;
				if (I(f[5]) != -1)
				{
					chip.cloth_ = clothes_[I(f[5])];
					chip.cloth_.UpRefCount();
					chip.itemCount_ = I(f[6]);
				}
				if (model.id_ == 10) map.entrance_ = chip;
				else if (model.id_ == 11) map.counterBack_ = chip;
				else if (model.id_ == 21) map.stair_ = chip;
				allEquipments_.AddElement(chip);
			}
		}

		/// <summary>
		/// The rows of one table of the game data file, as the system modules take them (the
		/// billing products).
		/// </summary>
		public static string[][] ReadTable(string table)
		{
			Vector rows = Rows(ReadSections(System.IO.Path.Combine(System.AppContext.BaseDirectory, GAME_DATA_FILE)), table);
			string[][] data = new string[rows.Size()][];
			rows.CopyInto(data);
			return data;
		}

		// The rows of each [section] of the game data file, split at ','; blank and '#' lines skipped.
		private static System.Collections.Generic.Dictionary<string, Vector> ReadSections(string path)
		{
			System.Collections.Generic.Dictionary<string, Vector> rows = new System.Collections.Generic.Dictionary<string, Vector>();
			string table = null;
			foreach (string raw in System.IO.File.ReadAllLines(path))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				if (line.StartsWith("["))
				{
					table = line.Substring(1, line.Length - 2);
					if (!rows.ContainsKey(table)) rows[table] = new Vector();
					continue;
				}
				rows[table].AddElement(line.Split(','));
			}
			return rows;
		}

		private static int I(string s)
		{
			return int.Parse(s.Trim());
		}

		private static int MaxId(Vector rows)
		{
			int max = -1;
			foreach (string[] f in rows) max = JMath.Max(max, I(f[0]));
			return max;
		}
	}
}
