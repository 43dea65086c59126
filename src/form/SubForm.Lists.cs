using System;
using java.util;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using fukuya.data;
using fukuya.main;
using game;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		// The pop-ups that show no soft labels from their opening: the talk and the wait test none,
		// and the result screens show theirs once their result is revealed (the finished rack's
		// first page takes 戻る or select, so it shows them from its opening).
		private static readonly int[] TYPES_NO_LABEL = { TYPE_TALK, TYPE_WAIT, 28, TYPE_ITEM_USE,
			TYPE_NEW_CLOTH, TYPE_NEW_MAPCHIP, TYPE_NEW_ITEM, TYPE_NEW_CONTRACT,
			TYPE_CHANGE_JOB, TYPE_SALARY_UP, TYPE_RANKING_RESULT };

		// {type, label}: the label other than 戻る that a pop-up's update tests.
		private static readonly int[][] LEFT_LABELS = {
			new int[]{ TYPE_MAIN_MENU, 7 }, new int[]{ TYPE_SYSTEM_MENU, 11 }, new int[]{ 11, 15 },
			new int[]{ 12, 15 }, new int[]{ TYPE_COORDINATE_CLOTH, 15 }, new int[]{ TYPE_CLOTH_ITEM, 15 },
			new int[]{ TYPE_CLOTH_LIST, 15 }, new int[]{ TYPE_CHANGE_CLOTH, 15 }, new int[]{ 13, 13 },
			new int[]{ TYPE_CLERK_LIST_ITEM, 13 }, new int[]{ TYPE_CLERK_CHANGE, 13 }, new int[]{ 22, 12 },
			new int[]{ TYPE_COORDINATE, 16 }, new int[]{ TYPE_MAKER_DETAIL, 18 },
		};

		/// <summary>
		/// The soft labels a pop-up shows from its opening: 戻る (label 3, which every pop-up's
		/// update tests to close it) on the right, and on the left the other label its update
		/// tests, else 決定.
		/// </summary>
		private void InitSoftLabel()
		{
			if (Array.IndexOf(TYPES_NO_LABEL, type_) != -1) return;
			int left = 0;
			foreach (int[] row in LEFT_LABELS)
			{
				if (row[0] == type_) left = row[1];
			}
			SetSoftLabel(AppData.softLabels_[left], AppData.softLabels_[SoftKey.INDEX_BACK]);
		}

		/// <summary>
		/// Fills the menus of the menu types with the button ids their updates act on, and
		/// prepares the lists the build, cloth, clerk and manual pop-ups show.
		/// </summary>
		private void InitLists()
		{
			InitSoftLabel();
			if (type_ == 3)
			{
				menus_ = null;
				// A trophy won and not yet seen marks the information menu and its trophies as new.
				menuNewInfoTrophy_ = false;
				foreach (Trophy trophy in apdat_.trophies_) menuNewInfoTrophy_ |= trophy.new_;
				AddMenu(3, 1);
				AddMenu(4, 1);
				AddMenu(6, 1);
				AddMenu(5, 1);
				AddMenu(7, 1);
				AddMenu(8, 1);
			}
			else if (type_ == 23)
			{
				menus_ = null;
				AddMenu(15, 1);
				AddMenu(14, 1);
				AddMenu(17, 1);
				AddMenu(27, 1);
				AddMenu(28, 1);
			}
			else if (type_ == TYPE_CLOTH_MENU)
			{
				menus_ = null;
				AddMenu(23, 1);
				AddMenu(25, 1);
				AddMenu(24, 1);
			}
			else if (type_ == TYPE_CLERK_MENU)
			{
				menus_ = null;
				AddMenu(19, 1);
				AddMenu(18, 1);
				AddMenu(20, 1);
			}
			else if (type_ == TYPE_SHOP_MENU)
			{
				menus_ = null;
				AddMenu(21, 1);
				AddMenu(16, 1);
				AddMenu(22, 1);
			}
			else if (type_ == 4)
			{
				menus_ = null;
				AddMenu(9, 1);
				AddMenu(10, 1);
				AddMenu(11, 1);
				AddMenu(12, 1);
				AddMenu(26, 1);
				AddMenu(13, 1);
			}
			else if (type_ == 9)
			{
				// セーブデータ: 続きから / はじめから / 消去
				menus_ = null;
				AddMenu(0, 1);
				AddMenu(1, 1);
				AddMenu(2, 1);
			}
			else if (type_ == 20)
			{
				// The rack's own order settings: automatic (0) or stopped (1), the stock it orders at, the count.
				MapChip chip = apdat_.selChip_;
				select2_ = chip.orderAuto_ ? 0 : 1;
				value_ = chip.orderPoint_;
				value1_ = chip.orderAutoCount_;
			}
			else if (type_ == 21)
			{
				// The racks "every rack" orders for.
				chips_ = new Vector();
				for (int i = 0; i < apdat_.allEquipments_.Size(); i++)
				{
					MapChip chip = (MapChip)apdat_.allEquipments_.ElementAt(i);
					if (chip.model_ != null && chip.model_.buildCategory_ == 0) chips_.AddElement(chip);
				}
			}
			else if (type_ == 6)
			{
				// The walkers of the last manual page, in the room of event picture 2.
				resEvents_ = new ResourceManager[4];
				eventIds_ = new int[] { 2 };
				SetEvent(0);
				humans_ = new Vector();
				for (int i = 0; i < 4; i++)
				{
					humans_.AddElement(new Human());
				}
			}
			else if (type_ == 11)
			{
				// Build entries {0, model index, 0}, one list per build category.
				buildList_ = new int[3][][];
				for (int c = 0; c < buildList_.Length; c++)
				{
					Vector list = new Vector();
					for (int i = 0; i < apdat_.models_.Length; i++)
					{
						ChipModel model = apdat_.models_[i];
						if (model.visible_ && model.build_ && model.buildCategory_ == c)
						{
							list.AddElement(new int[]{0, i, 0});
						}
					}
					buildList_[c] = new int[list.Size()][];
					for (int i = 0; i < list.Size(); i++)
					{
						buildList_[c][i] = (int[])list.ElementAt(i);
					}
				}
				scrollMaximum_ = buildList_[buildCategory_].Length;
			}
			else if (type_ == 12 || type_ == TYPE_COORDINATE_CLOTH || type_ == TYPE_CLOTH_ITEM || type_ == TYPE_CLOTH_LIST || type_ == TYPE_CHANGE_CLOTH)
			{
				// Pages of 3 rows of 7 clothes, in the order of apdat_.clothes_.
				int count = apdat_.clothes_.Length;
				clothes_ = new Cloth[System.Math.Max(1, (count + 20) / 21)][][];
				for (int p = 0; p < clothes_.Length; p++)
				{
					int rows = System.Math.Min(3, System.Math.Max(1, (count - p * 21 + 6) / 7));
					clothes_[p] = new Cloth[rows][];
					for (int yi = 0; yi < rows; yi++)
					{
						int n = System.Math.Max(0, System.Math.Min(7, count - p * 21 - yi * 7));
						clothes_[p][yi] = new Cloth[n];
						for (int xi = 0; xi < n; xi++)
						{
							clothes_[p][yi][xi] = apdat_.clothes_[p * 21 + yi * 7 + xi];
						}
					}
				}
			}
			else if (type_ == 13 || type_ == TYPE_CLERK_LIST_ITEM || type_ == TYPE_CLERK_CHANGE)
			{
				clerks_ = new Vector[apdat_.clerks_.Length];
				for (int i = 0; i < clerks_.Length; i++)
				{
					clerks_[i] = new Vector();
					for (int ii = 0; ii < apdat_.clerks_[i].Length; ii++)
					{
						if (!apdat_.clerks_[i][ii].dismissal_) clerks_[i].AddElement(apdat_.clerks_[i][ii]);
					}
				}
				// The lists open on the floor on view; the clerk change opens on the clerk's own.
				if (type_ != TYPE_CLERK_CHANGE) floor_ = apdat_.floor_;
			}
			else if (type_ == TYPE_CUSTOMER_LIST)
			{
				// The customers, one page for each clientele (Character.CLIENTELE_TEXT).
				customers_ = new Vector[Character.CLIENTELE_TEXT.Length];
				for (int i = 0; i < customers_.Length; i++)
				{
					customers_[i] = new Vector();
				}
				for (int i = 0; i < apdat_.characters_.Length; i++)
				{
					Character c = apdat_.characters_[i];
					if (c.type_ == 0) customers_[c.GetClientele()].AddElement(c);
				}
			}
			else if (type_ == 14)
			{
				humans_ = new Vector();
				for (int i = 0; i < apdat_.clerks_.Length; i++)
				{
					for (int ii = 0; ii < apdat_.clerks_[i].Length; ii++)
					{
						if (!apdat_.clerks_[i][ii].dismissal_) humans_.AddElement(apdat_.clerks_[i][ii]);
					}
				}
				if (selHuman_ == null) selHuman_ = (Human)humans_.FirstElement();
			}
			else if (type_ == 15)
			{
				// A candidate for every employed character not yet working on a floor.
				humans_ = new Vector();
				for (int n = 0; n < apdat_.characters_.Length; n++)
				{
					Character c = apdat_.characters_[n];
					if (!c.employment_) continue;
					bool working = false;
					for (int i = 0; i < apdat_.clerks_.Length; i++)
					{
						for (int ii = 0; ii < apdat_.clerks_[i].Length; ii++)
						{
							if (apdat_.clerks_[i][ii].chara_ == c) working = true;
						}
					}
					if (!working) humans_.AddElement(new Human(c));
				}
			}
		}

		/// <summary>
		/// A talk form spoken by character chara; parts, when given, is {head, lower, upper} to
		/// draw the speaker with.
		/// </summary>
		public static SubForm MakeTalkForm(int chara, String text, object parts)
		{
			SubForm subform = MakeTalkForm(text);
			subform.humanCharaIndex_ = chara;
			int[] p = parts as int[];
			if (p != null)
			{
				subform.head_ = p[0];
				subform.bodyLower_ = p[1];
				subform.bodyUpper_ = p[2];
			}
			return subform;
		}

		/// <summary>
		/// Puts cloth on the rack chip and builds it; pay charges the rack's build cost.
		/// </summary>
		private void BuildRack(MapChip chip, Cloth cloth, bool pay)
		{
			// The stock of the cloth it held goes with that cloth.
			chip.itemCount_ = 0;
			chip.warehouse_ = 0;
			chip.cloth_ = cloth;
			cloth.UpRefCount();
			chip.ChangeState(MapChip.STATE_BUILD);
			chip.UpdateParameters();
			apdat_.UpdateVistorList(false);
			for (int i = 0; i < apdat_.characters_.Length; i++)
			{
				apdat_.characters_[i].UpdateCompatibilityChip(chip);
			}
			if (pay)
			{
				apdat_.SubMoney(6, chip.model_.buildCost_);
			}
		}

		/// <summary>
		/// Moves select_ up and down a list of count rows, lines of them shown from scrollValue_.
		/// </summary>
		private void ScrollControl(int count, int lines)
		{
			if (count <= 0) return;
			if (canvas_.CheckKeyRepeat(FormManager.BIT_KEY_UP))
			{
				select_ = (select_ - 1 + count) % count;
				if (select_ < scrollValue_) scrollValue_ = select_;
				if (select_ == count - 1) scrollValue_ = System.Math.Max(0, count - lines);
			}
			if (canvas_.CheckKeyRepeat(FormManager.BIT_KEY_DOWN))
			{
				select_ = (select_ + 1) % count;
				if (select_ >= scrollValue_ + lines) scrollValue_ = select_ - lines + 1;
				if (select_ == 0) scrollValue_ = 0;
			}
		}

		/// <summary>
		/// The style values the chosen clothes give chara: a cloth for the other gender counts
		/// against them, and so does a second cloth of the same coordinate type.
		/// </summary>
		private int[] GetCoordinateValues(Character chara)
		{
			int[] v = new int[4];
			for (int i = 0; i < coordinateClothes_.Length; i++)
			{
				Cloth cloth = coordinateClothes_[i];
				if (cloth == null) continue;
				int sign = 1;
				if (cloth.gender_ != 2 && chara.gender_ != cloth.gender_) sign = -1;
				if (i > 0 && coordinateClothes_[0] != null && coordinateClothes_[0].coordinateType_ == cloth.coordinateType_) sign = -1;
				v[0] += sign * cloth.GetCasual(true);
				v[1] += sign * cloth.GetGrade(true);
				v[2] += sign * cloth.GetDandy(true);
				v[3] += sign * cloth.GetSexy(true);
			}
			return v;
		}

		/// <summary>
		/// The chance in percent that the coordinate succeeds: the share of the coordinate's four
		/// style targets the clothes reach.
		/// </summary>
		private int GetCoordinateRatio(Character chara, int medal)
		{
			int[] v = GetCoordinateValues(chara);
			int[] target = { coordinate_.casual_, coordinate_.grade_, coordinate_.dandy_, coordinate_.sexy_ };
			int sum = 0;
			int count = 0;
			for (int i = 0; i < 4; i++)
			{
				if (target[i] <= 0) continue;
				sum += AppData.Clamp(v[i], 0, target[i]) * 100 / target[i];
				count++;
			}
			return count == 0 ? 0 : sum / count;
		}

		/// <summary>
		/// Each medal spent adds one percent to the chance.
		/// </summary>
		private int GetCoordinateMedalBonus(Character chara, int medal)
		{
			return medal;
		}

		/// <summary>
		/// True when the clothes are the coordinate's own clothes.
		/// </summary>
		private bool IsCoordinateSpecial(Coordinate coordinate, Cloth[] clothes)
		{
			for (int i = 0; i < clothes.Length; i++)
			{
				if (clothes[i] == null || clothes[i].id_ != coordinate.clothes_[i]) return false;
			}
			return true;
		}

		/// <summary>
		/// Dresses chara's picture in the chosen clothes; an empty slot keeps the old part.
		/// </summary>
		private void UpdateCoordinateCloth(Character chara, int medal)
		{
			bodyUpper_ = oldBodyUpper_;
			bodyLower_ = oldBodyLower_;
			for (int i = 0; i < coordinateClothes_.Length; i++)
			{
				Cloth cloth = coordinateClothes_[i];
				if (cloth == null) continue;
				if (cloth.imgUpper_ != -1) bodyUpper_ = cloth.imgUpper_;
				if (cloth.imgLower_ != -1) bodyLower_ = cloth.imgLower_;
			}
		}
	}
}
