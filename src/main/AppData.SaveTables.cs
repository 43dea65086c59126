/*
 * Stores the play state of the data tables as a run of row blocks. Each block holds a row count,
 * then one length-prefixed int row per table entry, with an empty row for a null entry.
 * WriteTables and ReadTables must list the tables in the same order and keep the same field order
 * within a row, because ReadTables picks fields only by position. Variable-length tails
 * (compatibility bonuses, talents, purchase history) go at the end of a row and are read by
 * stepping until the row runs out.
 */
using java.io;
using java.util;
using kairo.unity.util;
using fukuya.data;
using game;

namespace fukuya.main
{
	/// <summary>
	/// The play state of the game data tables in a save: what the game changes of them after
	/// they are read (requests taken, contracts and friendship, clothes and fixtures made
	/// visible and their bonuses, items, the characters' jobs, pay and talents, trophies, jobs,
	/// combinations, the kinds of the floors, the rankings entered, the customers' purchases).
	/// One row of ints an entry, empty for an id the file leaves out.
	/// </summary>
	public partial class AppData
	{
		/// <summary>
		/// Example: Join({1, 2}, {3}) gives {1, 2, 3}; it appends a variable-length tail to a row.
		/// </summary>
		private static int[] Join(int[] a, int[] b)
		{
			int[] c = new int[a.Length + b.Length];
			a.CopyTo(c, 0);
			b.CopyTo(c, a.Length);
			return c;
		}

		/// <summary>
		/// Booleans travel as 1 and 0, and the readers take only 1 as true.
		/// </summary>
		private static int B(bool b)
		{
			return b ? 1 : 0;
		}

		private void WriteTables(OutputStream os)
		{
			WriteRows(os, requestData_.Length, i => requestData_[i] == null ? null : new int[] { requestData_[i].state_, B(requestData_[i].visible_), B(requestData_[i].new_) });
			WriteRows(os, makers_.Length, i => makers_[i] == null ? null : new int[] { makers_[i].friendship_, B(makers_[i].contract_), B(makers_[i].visible_), makers_[i].flag_, makers_[i].state_, makers_[i].stopPeriod_, makers_[i].ranking_ });
			WriteRows(os, clothes_.Length, i =>
			{
				Cloth c = clothes_[i];
				if (c == null) return null;
				// 13 fixed values, then the compatibility bonuses, which ReadTables copies back
				// from index 13.
				return Join(new int[] { B(c.visible_), c.lv_, c.flag_, c.state_, c.stopPeriod_, c.makeCount_, c.itemBonusPrice_, c.itemBonusPopularity_,
					c.itemBonusAppeal_, c.itemBonusCasual_, c.itemBonusGrade_, c.itemBonusDandy_, c.itemBonusSexy_ }, c.itemBonusCompatibility_);
			});
			WriteRows(os, models_.Length, i =>
			{
				ChipModel m = models_[i];
				if (m == null) return null;
				// 8 fixed values, then the compatibility bonuses, which are copied back from index
				// 8.
				return Join(new int[] { B(m.visible_), m.itemBonusPrice_, m.itemBonusPopularity_, m.itemBonusAppeal_, m.itemBonusCasual_,
					m.itemBonusGrade_, m.itemBonusDandy_, m.itemBonusSexy_ }, m.itemBonusCompatibility_);
			});
			WriteRows(os, items_.Length, i => items_[i] == null ? null : new int[] { items_[i].count_, B(items_[i].visible_), B(items_[i].new_) });
			WriteRows(os, characters_.Length, i =>
			{
				Character c = characters_[i];
				// 12 fixed values (job -1 for none), then an id and level pair for each talent.
				// Example: talent 3 at level 2 and talent 5 at level 1 make a row of 16, read back
				// at 12 and 14.
				int[] row = { B(c.visible_), B(c.new_), c.job_ == null ? -1 : c.job_.id_, c.salary_, c.salaryUpRatio_, c.love_, c.satisfaction_,
					c.satisfactionCount_, c.itemBonusSense_, c.itemBonusCharisma_, c.itemBonusRepair_, c.itemBonusSpeed_ };
				for (int j = 0; j < c.talents_.Size(); j++)
				{
					Talent t = (Talent)c.talents_.ElementAt(j);
					row = Join(row, new int[] { t.talentData_.id_, t.lv_ });
				}
				return row;
			});
			WriteRows(os, talents_.Length, i => talents_[i] == null ? null : new int[] { B(talents_[i].visible_) });
			WriteRows(os, trophies_.Length, i => trophies_[i] == null ? null : new int[] { B(trophies_[i].visible_), B(trophies_[i].new_) });
			WriteRows(os, jobs_.Length, i => jobs_[i] == null ? null : new int[] { B(jobs_[i].visible_), B(jobs_[i].new_) });
			WriteRows(os, combinations_.Length, i => combinations_[i] == null ? null : new int[] { B(combinations_[i].visible_), B(combinations_[i].new_) });
			// One row per floor, never empty.
			WriteRows(os, map_.Length, i => new int[] { map_[i].floorType_ });
			WriteRows(os, rankingData_.Length, i =>
			{
				RankingData r = rankingData_[i];
				// best_ is split into its high and low 32 bits.
				return r == null ? null : new int[] { B(r.visible_), B(r.enter_), r.ranking_, r.preRanking_, (int)(r.best_ >> 32), (int)r.best_ };
			});
			// A customer's best purchase, then its history: cloth, count and price an entry.
			WriteRows(os, characters_.Length, i =>
			{
				int[] row = { (int)characters_[i].payMax_ };
				for (int j = 0; j < characters_[i].history_.Size(); j++)
				{
					object[] h = (object[])characters_[i].history_.ElementAt(j);
					// Example: two purchases make a row of 7, with payMax_ first and the triples
					// starting at 1 and 4.
					row = Join(row, new int[] { ((Cloth)h[0]).id_, ((java.lang.JInteger)h[1]).IntValue(), ((java.lang.JInteger)h[2]).IntValue() });
				}
				return row;
			});
		}

		private void ReadTables(InputStream s)
		{
			// Each loop runs over the saved row count and indexes the current table; an empty row
			// leaves that entry as the game data set it.
			int[][] r = ReadRows(s);
			for (int i = 0; i < r.Length; i++)
			{
				if (r[i].Length == 0) continue;
				requestData_[i].state_ = r[i][0];
				requestData_[i].visible_ = r[i][1] == 1;
				requestData_[i].new_ = r[i][2] == 1;
			}
			r = ReadRows(s);
			for (int i = 0; i < r.Length; i++)
			{
				if (r[i].Length == 0) continue;
				Maker m = makers_[i];
				m.friendship_ = r[i][0];
				m.contract_ = r[i][1] == 1;
				m.visible_ = r[i][2] == 1;
				m.flag_ = r[i][3];
				m.state_ = r[i][4];
				m.stopPeriod_ = r[i][5];
				m.ranking_ = r[i][6];
			}
			r = ReadRows(s);
			for (int i = 0; i < r.Length; i++)
			{
				if (r[i].Length == 0) continue;
				Cloth c = clothes_[i];
				c.visible_ = r[i][0] == 1;
				c.lv_ = r[i][1];
				c.flag_ = r[i][2];
				c.state_ = r[i][3];
				c.stopPeriod_ = r[i][4];
				c.makeCount_ = r[i][5];
				c.itemBonusPrice_ = r[i][6];
				c.itemBonusPopularity_ = r[i][7];
				c.itemBonusAppeal_ = r[i][8];
				c.itemBonusCasual_ = r[i][9];
				c.itemBonusGrade_ = r[i][10];
				c.itemBonusDandy_ = r[i][11];
				c.itemBonusSexy_ = r[i][12];
				// As many values are copied as the game data's array holds, so that array's length
				// decides how much of the tail is read.
				System.Array.Copy(r[i], 13, c.itemBonusCompatibility_, 0, c.itemBonusCompatibility_.Length);
			}
			r = ReadRows(s);
			for (int i = 0; i < r.Length; i++)
			{
				if (r[i].Length == 0) continue;
				ChipModel m = models_[i];
				m.visible_ = r[i][0] == 1;
				m.itemBonusPrice_ = r[i][1];
				m.itemBonusPopularity_ = r[i][2];
				m.itemBonusAppeal_ = r[i][3];
				m.itemBonusCasual_ = r[i][4];
				m.itemBonusGrade_ = r[i][5];
				m.itemBonusDandy_ = r[i][6];
				m.itemBonusSexy_ = r[i][7];
				System.Array.Copy(r[i], 8, m.itemBonusCompatibility_, 0, m.itemBonusCompatibility_.Length);
			}
			r = ReadRows(s);
			for (int i = 0; i < r.Length; i++)
			{
				if (r[i].Length == 0) continue;
				items_[i].count_ = r[i][0];
				items_[i].visible_ = r[i][1] == 1;
				items_[i].new_ = r[i][2] == 1;
			}
			r = ReadRows(s);
			for (int i = 0; i < r.Length; i++)
			{
				Character c = characters_[i];
				c.visible_ = r[i][0] == 1;
				c.new_ = r[i][1] == 1;
				// A job is stored as its id, which is an index into jobs_.
				c.job_ = r[i][2] == -1 ? null : jobs_[r[i][2]];
				c.salary_ = r[i][3];
				c.salaryUpRatio_ = r[i][4];
				c.love_ = r[i][5];
				c.satisfaction_ = r[i][6];
				c.satisfactionCount_ = r[i][7];
				c.itemBonusSense_ = r[i][8];
				c.itemBonusCharisma_ = r[i][9];
				c.itemBonusRepair_ = r[i][10];
				c.itemBonusSpeed_ = r[i][11];
				c.talents_ = new Vector();
				// Pairs start at index 12; j + 1 < Length leaves out a lone value at the end.
				for (int j = 12; j + 1 < r[i].Length; j += 2) c.talents_.AddElement(new Talent(talents_[r[i][j]], r[i][j + 1]));
				// Runs after all of the character's fields and talents are set.
				c.UpdateParameter();
			}
			r = ReadRows(s);
			for (int i = 0; i < r.Length; i++)
			{
				if (r[i].Length > 0) talents_[i].visible_ = r[i][0] == 1;
			}
			r = ReadRows(s);
			for (int i = 0; i < r.Length; i++)
			{
				if (r[i].Length == 0) continue;
				trophies_[i].visible_ = r[i][0] == 1;
				trophies_[i].new_ = r[i][1] == 1;
			}
			r = ReadRows(s);
			for (int i = 0; i < r.Length; i++)
			{
				if (r[i].Length == 0) continue;
				jobs_[i].visible_ = r[i][0] == 1;
				jobs_[i].new_ = r[i][1] == 1;
			}
			r = ReadRows(s);
			for (int i = 0; i < r.Length; i++)
			{
				if (r[i].Length == 0) continue;
				combinations_[i].visible_ = r[i][0] == 1;
				combinations_[i].new_ = r[i][1] == 1;
			}
			r = ReadRows(s);
			for (int i = 0; i < r.Length; i++) map_[i].ChangeFloorType(r[i][0]);
			r = ReadRows(s);
			for (int i = 0; i < r.Length; i++)
			{
				if (r[i].Length == 0) continue;
				RankingData d = rankingData_[i];
				d.visible_ = r[i][0] == 1;
				d.enter_ = r[i][1] == 1;
				d.ranking_ = r[i][2];
				d.preRanking_ = r[i][3];
				// Example: best_ 8589934591 is written as 1 and -1. On reading, 1 << 32 is
				// 4294967296 and (uint)-1 is 4294967295, which OR back to 8589934591; without the
				// uint cast the low half would be sign-extended and wipe out the high half.
				d.best_ = ((long)r[i][4] << 32) | (uint)r[i][5];
			}
			r = ReadRows(s);
			for (int i = 0; i < r.Length; i++)
			{
				characters_[i].payMax_ = r[i][0];
				characters_[i].history_ = new Vector();
				// Triples start at index 1: a cloth id into clothes_, a count and a price.
				for (int j = 1; j + 2 < r[i].Length; j += 3)
				{
					characters_[i].history_.AddElement(new object[] { clothes_[r[i][j]], new java.lang.JInteger(r[i][j + 1]), new java.lang.JInteger(r[i][j + 2]) });
				}
			}
		}

		private static void WriteRows(OutputStream os, int count, System.Func<int, int[]> row)
		{
			StreamUtil.WriteInt(os, count);
			// A null row is written as an empty one, which the readers skip.
			for (int i = 0; i < count; i++) WriteInts(os, row(i) ?? new int[0]);
		}

		private static int[][] ReadRows(InputStream s)
		{
			int[][] rows = new int[StreamUtil.ReadInt(s)][];
			for (int i = 0; i < rows.Length; i++) rows[i] = ReadInts(s);
			return rows;
		}
	}
}
