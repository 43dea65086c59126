using java.util;
using fukuya.main;
using game;

namespace fukuya.data
{
	/// <summary>
	/// A person of the town: a customer (type 0), a clerk (type 1) or one of the shop's helpers.
	/// The look is kept as image numbers; a job may put a uniform over the own clothes.
	/// </summary>
	public partial class Character
	{
		// One walking step per direction (up, right, down, left) on the slanted floor.
		public static readonly int[][] ROUTE_VECTOR = new int[][] {
			new int[] { 2, -1 }, new int[] { 2, 1 }, new int[] { -2, 1 }, new int[] { -2, -1 } };

		public int id_;
		public int type_;
		public int gender_;
		public string lastName_;
		public int head_;
		public int bodyUpper_;
		public int bodyLower_;
		public int walkSpeed_;
		public Job job_;
		public int visitCount_;
		// Past purchases, the latest first: object[] { Cloth, count, price }.
		public Vector history_ = new Vector();

		public int GetHead(bool work)
		{
			return head_;
		}

		// work: the look at work, where the job's uniform covers the own clothes.
		public int GetBodyUpper(bool work)
		{
			if (work && job_ != null && job_.bodyUpper_ != -1) return job_.bodyUpper_;
			return bodyUpper_;
		}

		public int GetBodyLower(bool work)
		{
			if (work && job_ != null && job_.bodyLower_ != -1) return job_.bodyLower_;
			return bodyLower_;
		}

		public int GetWalkSpeed()
		{
			return walkSpeed_;
		}

		public void CountVisit()
		{
			visitCount_++;
			AppData.GetInstance().save_.ints[AppData.SAVEI_VISITORS]++;
		}

		/// <summary>
		/// Whether the shop has something for this person on an open floor: a finished rack with
		/// clothes of a fitting gender (rack), or a finished equipment or tenant (equipment).
		/// </summary>
		public bool ExistTargetChips(bool rack, bool equipment)
		{
			AppData apdat = AppData.GetInstance();
			for (int i = 0; i < apdat.allEquipments_.Size(); i++)
			{
				MapChip chip = (MapChip)apdat.allEquipments_.ElementAt(i);
				if (!chip.map_.enable_ || chip.model_ == null || !chip.model_.build_ || !chip.IsBuildFinish()) continue;
				if (chip.model_.buildCategory_ == 0)
				{
					if (rack && chip.cloth_ != null && chip.itemCount_ > 0 && chip.cloth_.IsFor(gender_)) return true;
				}
				else if (equipment) return true;
			}
			return false;
		}
	}
}
