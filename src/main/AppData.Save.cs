/*
 * Turns the settings and the running game into byte records in store SAVE_STORE, and back again.
 * SaveGame writes one stream in a fixed order: save_, each floor's flag and garbage, the fixtures,
 * the people, the queue and clerk links as indices, per-character and per-maker counts, the shop
 * figures, then WriteTables. LoadGame reads that stream back in exactly the same order, with no
 * tags. LoadGame first builds a fresh game with InitializeAppData and keeps its laid-out floors to
 * recover the shape of each place, then overwrites the game from the stream. People are linked to
 * fixtures by their position in People(), which both sides build in the same order as the people
 * are written.
 */
using java.io;
using java.util;
using kairo.unity.util;
using fukuya.data;
using game;

namespace fukuya.main
{
	/// <summary>
	/// Saving and loading. The settings (sysSave_) are one record; a game is another: save_,
	/// the fixtures of every floor, the people and the shop's own figures. The player's save
	/// and the auto save are two records; the auto save is written with every save, so it is
	/// the newest and the one a game goes on from.
	/// </summary>
	public partial class AppData
	{
		/// <summary>
		/// Every record lives in store 0, and these record numbers pick the settings, the player's
		/// game and the auto save; changing one makes existing saves be read from the wrong record.
		/// </summary>
		public const int SAVE_STORE = 0;
		public const int RECORD_SYSTEM = 0;
		public const int RECORD_GAME = 1;
		public const int RECORD_AUTO = 2;

		// The settings are read once, when the app starts.
		private bool sysLoaded_;

		/// <summary>
		/// Replaces the settings record with the whole of sysSave_, in the layout WriteProperty
		/// gives; DeleteGame never touches this record.
		/// </summary>
		public void SaveSystem()
		{
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			WriteProperty(os, sysSave_);
			RecordStore.WriteRecord(SAVE_STORE, RECORD_SYSTEM, os.ToByteArray());
		}

		// Read when the app starts; new settings have the music and sound effects on.
		public void LoadSystem()
		{
			sysLoaded_ = true;
			byte[] data = RecordStore.ReadRecord(SAVE_STORE, RECORD_SYSTEM);
			if (data != null) sysSave_ = ReadProperty(new ByteArrayInputStream(data));
			else
			{
				// No settings record yet, so every int and long is zero and the four string and
				// eight binary slots start null, which WriteProperty writes as absent.
				sysSave_ = new Property(new int[SYSSAVE_INTS], new long[4], new string[4], new byte[8][]);
				sysSave_.ints[SYSSAVEI_BGM] = sysSave_.ints[SYSSAVEI_SE] = 1;
			}
		}

		// auto: the auto save, else the player's.
		public void SaveGame(bool auto)
		{
			// The order below is the only contract with LoadGame, which reads the same fields back
			// at the same points; a field added here must be read at the same place there.
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			WriteProperty(os, save_);
			// The floor count tells LoadGame how many floors to read.
			StreamUtil.WriteInt(os, map_.Length);
			for (int i = 0; i < map_.Length; i++)
			{
				StreamUtil.WriteBoolean(os, map_[i].enable_);
				StreamUtil.WriteInt(os, map_[i].garbages_.Size());
				for (int j = 0; j < map_[i].garbages_.Size(); j++)
				{
					int[] g = (int[])map_[i].garbages_.ElementAt(j);
					// Each garbage entry is written as bare ints with no length, and LoadGame
					// reads exactly four back, so every garbage entry must hold four ints.
					for (int k = 0; k < g.Length; k++) StreamUtil.WriteInt(os, g[k]);
				}
			}
			StreamUtil.WriteInt(os, allEquipments_.Size());
			for (int i = 0; i < allEquipments_.Size(); i++)
			{
				MapChip chip = (MapChip)allEquipments_.ElementAt(i);
				// For each fixture: floor, model id, top-left cell, layout, state, build value,
				// cloth, item count, then the length-prefixed stock block, read back in this
				// order.
				StreamUtil.WriteInt(os, chip.map_.floor_);
				StreamUtil.WriteInt(os, chip.model_.id_);
				StreamUtil.WriteInt(os, chip.xi_);
				StreamUtil.WriteInt(os, chip.yi_);
				StreamUtil.WriteInt(os, chip.layout_);
				StreamUtil.WriteInt(os, chip.state_);
				StreamUtil.WriteInt(os, chip.buildValue_);
				// -1 means no cloth; any other value is read back as an index into clothes_.
				StreamUtil.WriteInt(os, chip.cloth_ == null ? -1 : chip.cloth_.id_);
				StreamUtil.WriteInt(os, chip.itemCount_);
				// LoadGame reads these eight stock values back by position 0 to 7, with orderAuto_
				// as 1 for true.
				WriteInts(os, new int[] { chip.warehouse_, chip.orderCount_, chip.orderPeriod_, B(chip.orderAuto_), chip.orderAutoCount_, chip.orderPoint_, chip.reinforcementCount_, chip.orderDelay_ });
			}
			WriteHumans(os, customers_);
			// One count-prefixed block goes out for each entry of clerks_, and LoadGame reads one
			// block for each entry it has, so the number of entries must agree.
			for (int i = 0; i < clerks_.Length; i++) WriteHumans(os, ToVector(clerks_[i]));
			// Every passer slot is written, and a slot without a character is written as a false
			// flag only.
			WriteHumans(os, ToVector(passers_));
			// Who waits in each queue of a chip and who works at it, by their place in the save.
			Vector people = People();
			for (int i = 0; i < allEquipments_.Size(); i++)
			{
				MapChip chip = (MapChip)allEquipments_.ElementAt(i);
				// queue_.Length blocks, then one for clerks_; LoadGame reads queue_.Length + 1
				// blocks per fixture and sends the last one to clerks_. Someone who is not in
				// People() is written as -1, which the load skips.
				for (int j = 0; j < chip.queue_.Length; j++) WriteInts(os, Indices(people, chip.queue_[j]));
				WriteInts(os, Indices(people, chip.clerks_));
			}
			for (int i = 0; i < characters_.Length; i++)
			{
				// Every slot gets a value, 0 for an empty one, so the stream stays aligned;
				// LoadGame reads one value per slot.
				StreamUtil.WriteInt(os, characters_[i] == null ? 0 : characters_[i].visitCount_);
			}
			for (int i = 0; i < makers_.Length; i++)
			{
				StreamUtil.WriteInt(os, makers_[i] == null ? 0 : makers_[i].salesCount_);
			}
			StreamUtil.WriteBoolean(os, openShop_);
			StreamUtil.WriteInt(os, floor_);
			StreamUtil.WriteInt(os, customerCount_);
			// Read back by position into the same four fields.
			WriteInts(os, new int[] { enlargeFloor_, enlargeFloorType_, enlargeType_, eventWaitMonth_ });
			// Length-prefixed: LoadGame replaces these arrays with the saved ones, so their
			// lengths come from the save.
			WriteInts(os, economies_);
			WriteInts(os, weathers_);
			WriteInts(os, cleanliness_);
			WriteInts(os, makerYearStart_);
			WriteInts(os, makerSeasonStart_);
			// No length is written, and LoadGame reads exactly monthlySales_.Length longs, so the
			// array must have the same length when loading.
			for (int i = 0; i < monthlySales_.Length; i++) StreamUtil.WriteLong(os, monthlySales_[i]);
			WriteTables(os);
			// The same bytes go to either record; LoadGame tries the auto save first.
			RecordStore.WriteRecord(SAVE_STORE, auto ? RECORD_AUTO : RECORD_GAME, os.ToByteArray());
		}

		/// <summary>
		/// Goes on with the saved game: a new game is laid out from the game data, then the saved
		/// one is put in its place. False when there is none.
		/// </summary>
		public bool LoadGame()
		{
			// The player's record is used only when there is no auto save.
			byte[] data = RecordStore.ReadRecord(SAVE_STORE, RECORD_AUTO);
			if (data == null) data = RecordStore.ReadRecord(SAVE_STORE, RECORD_GAME);
			if (data == null) return false;
			// A fresh game is built first, so everything the save does not hold comes from the
			// game data.
			InitializeAppData();
			// The people of the fresh game are dropped here; AddHuman is then called for every
			// person read below.
			allHumans_.RemoveAllElements();
			InputStream s = new ByteArrayInputStream(data);
			save_ = ReadProperty(s);
			int floors = StreamUtil.ReadInt(s);
			// A copy of the array keeps the laid-out Map objects while map_[i] is replaced; their
			// chips_ give the shape of each place further down.
			Map[] laid = (Map[])map_.Clone();
			for (int i = 0; i < floors; i++)
			{
				Map old = map_[i];
				// An empty map of the same floor and size, which the saved fixtures are put on
				// below.
				map_[i] = new Map(old.floor_, old.width_, old.height_);
				map_[i].enable_ = StreamUtil.ReadBoolean(s);
				int garbages = StreamUtil.ReadInt(s);
				for (int j = 0; j < garbages; j++)
				{
					map_[i].garbages_.AddElement(new int[] { StreamUtil.ReadInt(s), StreamUtil.ReadInt(s), StreamUtil.ReadInt(s), StreamUtil.ReadInt(s) });
				}
			}
			allEquipments_ = new Vector();
			// Counts start at zero and UpRefCount below raises them once for each loaded fixture
			// showing the cloth, so the fresh layout's fixtures are not counted.
			for (int i = 0; i < clothes_.Length; i++) if (clothes_[i] != null) clothes_[i].refCount_ = 0;
			int chips = StreamUtil.ReadInt(s);
			for (int i = 0; i < chips; i++)
			{
				int floor = StreamUtil.ReadInt(s);
				Map map = map_[floor];
				ChipModel model = models_[StreamUtil.ReadInt(s)];
				int xi = StreamUtil.ReadInt(s);
				int yi = StreamUtil.ReadInt(s);
				// A fixture moved onto a place of another shape with as many cells (build mode's 移動) takes that place's cells.
				MapChip place = laid[floor].chips_[yi][xi];
				// Example: a 2x3 place here and a 3x2 model both cover 6 cells, so the fixture
				// takes 2x3. A 2x2 place and a 1x3 model differ (4 against 3), so the model's own
				// size is used. A cell with parent_ set never gives its shape.
				bool takesPlace = place.parent_ == null && place.cellWidth_ * place.cellHeight_ == model.cellWidth_ * model.cellHeight_;
				// The int read here is the saved layout_.
				MapChip chip = map.PutChip(model, xi, yi, StreamUtil.ReadInt(s), takesPlace ? place.cellWidth_ : model.cellWidth_, takesPlace ? place.cellHeight_ : model.cellHeight_);
				chip.state_ = StreamUtil.ReadInt(s);
				chip.buildValue_ = StreamUtil.ReadInt(s);
				int cloth = StreamUtil.ReadInt(s);
				chip.cloth_ = cloth == -1 ? null : clothes_[cloth];
				if (chip.cloth_ != null) chip.cloth_.UpRefCount();
				chip.itemCount_ = StreamUtil.ReadInt(s);
				int[] stock = ReadInts(s);
				chip.warehouse_ = stock[0];
				chip.orderCount_ = stock[1];
				chip.orderPeriod_ = stock[2];
				chip.orderAuto_ = stock[3] == 1;
				chip.orderAutoCount_ = stock[4];
				chip.orderPoint_ = stock[5];
				chip.reinforcementCount_ = stock[6];
				chip.orderDelay_ = stock[7];
				if (chip.orderPeriod_ >= 0) order_.AddElement(chip);
				// The Map objects are new, so their entrance_, counterBack_ and stair_ links are
				// set again from the fixtures with these model ids.
				if (model.id_ == 10) map.entrance_ = chip;
				else if (model.id_ == 11) map.counterBack_ = chip;
				else if (model.id_ == 21) map.stair_ = chip;
				allEquipments_.AddElement(chip);
			}
			// The places the game data lays out (and the cells of its fixtures) keep their size where nothing stands.
			for (int i = 0; i < floors; i++)
			{
				for (int y = 0; y < map_[i].height_; y++)
				{
					for (int x = 0; x < map_[i].width_; x++)
					{
						MapChip place = laid[i].chips_[y][x], chip = map_[i].chips_[y][x];
						// Example: a laid-out 2x2 place whose top-left cell in the new map has
						// neither model_ nor parent_ is put back as 2x2. A 1x1 place is skipped,
						// and so is a cell where model_ or parent_ is set.
						if (place.parent_ == null && place.cellWidth_ * place.cellHeight_ > 1 && chip.model_ == null && chip.parent_ == null) map_[i].PutPlace(x, y, place.cellWidth_, place.cellHeight_);
					}
				}
			}
			// Routes are made only now, after every fixture and place is in, and on every map.
			for (int i = 0; i < map_.Length; i++) map_[i].MakeRoute();
			customers_ = ReadHumans(s);
			for (int i = 0; i < customers_.Size(); i++) ((Human)customers_.ElementAt(i)).chara_.UpRefCount();
			for (int i = 0; i < clerks_.Length; i++)
			{
				Vector clerks = ReadHumans(s);
				// Each floor's clerk array is resized to the saved count.
				clerks_[i] = new Human[clerks.Size()];
				clerks.CopyInto(clerks_[i]);
				for (int j = 0; j < clerks_[i].Length; j++) clerks_[i][j].chara_.employment_ = true;
			}
			Vector passers = ReadHumans(s);
			// At most passers_.Length passers are taken; slots past the saved count keep what
			// InitializeAppData put in them.
			for (int i = 0; i < passers.Size() && i < passers_.Length; i++) passers_[i] = (Human)passers.ElementAt(i);
			for (int i = 0; i < passers_.Length; i++) AddHuman(passers_[i]);
			// Built in the same order as when saving, so each saved index points at the same
			// person.
			Vector people = People();
			for (int i = 0; i < allEquipments_.Size(); i++)
			{
				MapChip chip = (MapChip)allEquipments_.ElementAt(i);
				for (int j = 0; j <= chip.queue_.Length; j++)
				{
					// -1: one the save leaves out (the event staff).
					int[] indices = ReadInts(s);
					// Index i picks the i-th person of People(); the last block of a fixture (j ==
					// queue_.Length) fills clerks_.
					for (int k = 0; k < indices.Length; k++) if (indices[k] != -1) (j < chip.queue_.Length ? chip.queue_[j] : chip.clerks_).AddElement(people.ElementAt(indices[k]));
				}
			}
			for (int i = 0; i < characters_.Length; i++)
			{
				// The value is read even for an empty slot, to keep the stream aligned with
				// SaveGame.
				int visits = StreamUtil.ReadInt(s);
				if (characters_[i] != null) characters_[i].visitCount_ = visits;
			}
			for (int i = 0; i < makers_.Length; i++)
			{
				int sales = StreamUtil.ReadInt(s);
				if (makers_[i] != null) makers_[i].salesCount_ = sales;
			}
			openShop_ = StreamUtil.ReadBoolean(s);
			floor_ = StreamUtil.ReadInt(s);
			customerCount_ = StreamUtil.ReadInt(s);
			int[] enlarge = ReadInts(s);
			enlargeFloor_ = enlarge[0];
			enlargeFloorType_ = enlarge[1];
			enlargeType_ = enlarge[2];
			eventWaitMonth_ = enlarge[3];
			economies_ = ReadInts(s);
			weathers_ = ReadInts(s);
			cleanliness_ = ReadInts(s);
			makerYearStart_ = ReadInts(s);
			makerSeasonStart_ = ReadInts(s);
			for (int i = 0; i < monthlySales_.Length; i++) monthlySales_[i] = StreamUtil.ReadLong(s);
			// The tables are read last, as SaveGame wrote them last.
			ReadTables(s);
			// Runs after every table has been restored.
			UpdateEquipmentParameters();
			return true;
		}

		/// <summary>
		/// Removes both game records but leaves the settings, so LoadGame returns false until a
		/// game is saved again.
		/// </summary>
		public void DeleteGame()
		{
			RecordStore.DeleteRecord(SAVE_STORE, RECORD_GAME);
			RecordStore.DeleteRecord(SAVE_STORE, RECORD_AUTO);
		}

		// The people with a character (a free passer slot is written as absent).
		private static void WriteHumans(OutputStream os, Vector humans)
		{
			// The count includes people without a character; a flag marks each one, so ReadHumans
			// still makes one Human per slot.
			StreamUtil.WriteInt(os, humans.Size());
			for (int i = 0; i < humans.Size(); i++)
			{
				Human h = (Human)humans.ElementAt(i);
				StreamUtil.WriteBoolean(os, h.chara_ != null);
				if (h.chara_ != null) h.Serialize(os);
			}
		}

		// The people of the save in the order it writes them: the customers, the clerks of each floor, the passers.
		private Vector People()
		{
			// SaveGame and LoadGame both index into this list, so its order must match the order
			// in which the people are written.
			Vector people = new Vector();
			for (int i = 0; i < customers_.Size(); i++) people.AddElement(customers_.ElementAt(i));
			for (int i = 0; i < clerks_.Length; i++) for (int j = 0; j < clerks_[i].Length; j++) people.AddElement(clerks_[i][j]);
			for (int i = 0; i < passers_.Length; i++) people.AddElement(passers_[i]);
			return people;
		}

		/// <summary>
		/// The position of each human in people, or -1 when it is not there. Example: people [A, B,
		/// C] and a queue [C, A] give [2, 0].
		/// </summary>
		private static int[] Indices(Vector people, Vector humans)
		{
			int[] indices = new int[humans.Size()];
			for (int i = 0; i < indices.Length; i++) indices[i] = people.IndexOf(humans.ElementAt(i));
			return indices;
		}

		private static Vector ToVector(Human[] humans)
		{
			Vector v = new Vector();
			for (int i = 0; i < humans.Length; i++) v.AddElement(humans[i]);
			return v;
		}

		private Vector ReadHumans(InputStream s)
		{
			Vector humans = new Vector();
			int count = StreamUtil.ReadInt(s);
			for (int i = 0; i < count; i++)
			{
				// A slot without a character still becomes a Human that is not deserialized, so
				// counts and indices line up with what was written.
				Human h = new Human();
				if (StreamUtil.ReadBoolean(s)) h.Deserialize(s);
				humans.AddElement(h);
				AddHuman(h);
			}
			return humans;
		}

		private static void WriteInts(OutputStream os, int[] values)
		{
			// The length goes first, then the values; an empty array is written as a single 0.
			StreamUtil.WriteInt(os, values.Length);
			for (int i = 0; i < values.Length; i++) StreamUtil.WriteInt(os, values[i]);
		}

		private static int[] ReadInts(InputStream s)
		{
			int[] values = new int[StreamUtil.ReadInt(s)];
			for (int i = 0; i < values.Length; i++) values[i] = StreamUtil.ReadInt(s);
			return values;
		}

		private static void WriteProperty(OutputStream os, Property p)
		{
			// Layout: the ints block; the long count and values; the string count with a presence
			// flag before each string; then the binary count, with each binary's length (or -1)
			// followed by its raw bytes.
			WriteInts(os, p.ints);
			StreamUtil.WriteInt(os, p.lngs.Length);
			for (int i = 0; i < p.lngs.Length; i++) StreamUtil.WriteLong(os, p.lngs[i]);
			StreamUtil.WriteInt(os, p.strs.Length);
			for (int i = 0; i < p.strs.Length; i++)
			{
				StreamUtil.WriteBoolean(os, p.strs[i] != null);
				if (p.strs[i] != null) StreamUtil.WriteString(os, p.strs[i]);
			}
			StreamUtil.WriteInt(os, p.bins.Length);
			for (int i = 0; i < p.bins.Length; i++)
			{
				// -1 marks a null binary, kept apart from an empty one, which is written as 0.
				StreamUtil.WriteInt(os, p.bins[i] == null ? -1 : p.bins[i].Length);
				if (p.bins[i] != null) os.Write(p.bins[i]);
			}
		}

		private static Property ReadProperty(InputStream s)
		{
			int[] ints = ReadInts(s);
			long[] lngs = new long[StreamUtil.ReadInt(s)];
			for (int i = 0; i < lngs.Length; i++) lngs[i] = StreamUtil.ReadLong(s);
			string[] strs = new string[StreamUtil.ReadInt(s)];
			for (int i = 0; i < strs.Length; i++)
			{
				if (StreamUtil.ReadBoolean(s)) strs[i] = StreamUtil.ReadString(s);
			}
			byte[][] bins = new byte[StreamUtil.ReadInt(s)][];
			for (int i = 0; i < bins.Length; i++)
			{
				int length = StreamUtil.ReadInt(s);
				if (length == -1) continue;
				bins[i] = new byte[length];
				for (int j = 0; j < length; j++) bins[i][j] = (byte)s.Read();
			}
			return new Property(ints, lngs, strs, bins);
		}
	}
}
