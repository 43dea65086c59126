/*
 * Holds SubForm's constants and shared state: the type ids that decide which window the draw
 * methods show, the DrawWindow flags and the indices into the array it returns, the tables for the
 * clear-point tally, and the fields the draw and update code share. These include the selected
 * objects, the lists being paged or scrolled, the pending gains a window reports, and the flags
 * marking menu entries with something new.
 */
using System;
using java.util;
using kairo.unity.ui;
using fukuya.data;
using fukuya.main;
using game;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// The names of the menu entries, by the button id the menus' updates act on.
		/// </summary>
		private static readonly string[] MENU_NAMES = {
			"つづきから", "はじめから", "データ消去", "洋服", "店員", "依頼", "お店", "情報", "システム", "セーブ",
			"設定", "遊び方", "ランキング", "ゲーム終了", "お客さん", "お店の情報", "天気予報", "トロフィー", "雇う", "レベルアップ",
			"店員一覧", "アイテム", "お店の設定", "棚に置く", "メーカー", "洋服一覧", "タイトルへ", "職業", "組み合わせ",
		};

		public const int TYPE_ITEM_USE = 29;

		public const int TYPE_BUILD_RACK = 30;

		public const int TYPE_ANNOUNCE = 32;

		public const int TYPE_NEW_CLOTH = 33;

		public const int TYPE_SHOP_INFO = 35;

		public const int TYPE_MAKER_BONUS = 38;

		public const int TYPE_BUILD_CONFIRM = 40;

		public const int TYPE_FORECAST = 41;

		public const int TYPE_COORDINATE_CLOTH = 43;

		public const int TYPE_MAKER_RANKING = 44;

		public const int TYPE_TALENT_LITT_ITEM = 45;

		public const int TYPE_SALES_INFO = 46;

		public const int TYPE_TROPHY_LIST = 47;

		public const int TYPE_CLERK_LIST_ITEM = 48;

		public const int TYPE_CLOTH_ITEM = 49;

		public const int TYPE_SALARY_UP = 50;

		public const int TYPE_SHOP_SETTING = 51;

		public const int TYPE_NEW_MAPCHIP = 52;

		public const int TYPE_NEW_ITEM = 53;

		public const int TYPE_CLERK_CHANGE = 54;

		public const int TYPE_CUSTOMER_LIST = 55;

		public const int TYPE_CHANGE_JOB = 57;

		public const int TYPE_NEW_CONTRACT = 58;

		public const int TYPE_SHOP_MENU = 59;

		public const int TYPE_JOB_LIST = 62;

		public const int TYPE_CLOTH_LIST = 63;

		public const int TYPE_CLOTH_MENU = 65;

		public const int TYPE_CLERK_MENU = 66;

		public const int TYPE_RANKING_LIST = 67;

		public const int TYPE_RANKING_RESULT = 68;

		public const int TYPE_REQUEST_CONFIRM = 69;

		public const int TYPE_LEARN_TALENT = 70;

		public const int TYPE_ITEM_MAKE = 73;

		public const int TYPE_COMBINATION = 75;

		// Flags of DrawWindow.
		public const int WNDFLAG_BOX = 1;

		/// <summary>
		/// The flags are distinct bits, 1, 2 and 4, so several can be combined with |.
		/// </summary>
		public const int WNDFLAG_LEFT_ARW = 2;

		public const int WNDFLAG_RIGHT_ARW = 4;

		// Indices of the array DrawWindow returns.
		public const int WNDRET_TOP = 0;

		public const int WNDRET_LEFT = 1;

		public const int WNDRET_RIGHT = 2;

		public const int WNDRET_BOTTOM = 3;

		public const int WNDRET_BOX_LEFT = 4;

		public const int WNDRET_BOX_RIGHT = 5;

		public const int WNDRET_BOX_TOP = 6;

		public const int WNDRET_BOX_BOTTOM = 7;

		/// <summary>
		/// Equals the count of the indices before it, 0 to 7.
		/// </summary>
		public const int WNDRET_BOX_END = 8;

		/// <summary>
		/// The clear points: each page's end index, each item's label, its line count and the
		/// step its count-up takes per frame. The last item of a page is its total.
		/// </summary>
		private static readonly int[] POINT_PAGE = new int[]{7, 14};

		/// <summary>
		/// POINT_STR, POINT_LINES and POINT_ADD are parallel, 14 entries each. With POINT_PAGE {7,
		/// 14}, items 0 to 6 make the first page, ending in its subtotal, and items 7 to 13 make
		/// the second, ending in the total.
		/// </summary>
		private static readonly string[][] POINT_STR = new string[][]{
			new string[]{"総売上"}, new string[]{"来客数"}, new string[]{"店員数"}, new string[]{"商品発見"},
			new string[]{"住民発見"}, new string[]{"ﾄﾛﾌｨｰ数"}, new string[]{"小計"},
			new string[]{"職業発見"}, new string[]{"ﾒｰｶｰ好感度"}, new string[]{"店舗数"}, new string[]{"所持金"},
			new string[]{"メダル"}, new string[]{"ﾗﾝｷﾝｸﾞ"}, new string[]{"合計"}};

		/// <summary>
		/// Lines each item takes; the first item and the money item take two.
		/// </summary>
		private static readonly int[] POINT_LINES = new int[]{2, 1, 1, 1, 1, 1, 1, 1, 1, 1, 2, 1, 1, 1};

		/// <summary>
		/// Step per frame of each count-up: the sales, the subtotal, the money and the total go up
		/// by 1000 a frame.
		/// </summary>
		private static readonly int[] POINT_ADD = new int[]{1000, 100, 10, 10, 10, 10, 1000, 10, 10, 10, 1000, 10, 10, 1000};

		private int[] drawWindow_tmp;

		private int jingle_ = -1;

		private ResourceManager[] resEvents_;

		/// <summary>
		/// Indexed by page_; each entry is an index into resEvents_, whose entries may be null.
		/// </summary>
		private int[] eventIds_;

		private int[] eventAnim_;

		/// <summary>
		/// The page count passed to DrawWindow beside page_.
		/// </summary>
		private int pagesNum_;

		private int humanCharaIndex_;

		private int head_ = -1;

		private int bodyUpper_;

		private int bodyLower_;

		private int oldBodyUpper_;

		private int oldBodyLower_;

		public Human selHuman_;

		private Vector humans_;

		public Item item_;

		private Vector[] items_;

		public Maker maker_;

		private Vector makers_;

		public RankingData ranking_;

		private Vector rankings_;

		public Talent talent_;

		public TalentData talentData_;

		private Vector talents_;

		private Vector trophies_;

		private Vector combination_;

		private Vector floorData_;

		private Vector[] customers_;

		private Vector clothList_;

		private Cloth[][][] clothes_;

		/// <summary>
		/// Fills the first rows of the coordinate window, with a null slot shown as dashes.
		/// </summary>
		public Cloth[] coordinateClothes_;

		private int[][][] buildList_;

		private bool[] buildCategoryNew_ = new bool[3];

		private int selectXi_;

		private int selectYi_;

		private int[] values_;

		private string[] texts_;

		private int[] fillArea_ = new int[4];

		private int[][] floorCompatibility_;

		private int[] shopCompatibility_;

		private int announceType_;

		/// <summary>
		/// Level and stat gains added to the current values in the level-up window.
		/// </summary>
		private int addLv_;

		private int addSense_;

		private int addCharisma_;

		private int addRepair_;

		private int addSpeed_;

		/// <summary>
		/// Its sign picks the motivation message: positive raises it, negative lowers it, zero
		/// shows nothing.
		/// </summary>
		private int addLove_;

		/// <summary>
		/// Added to the selected clerk's salary to show the raised salary.
		/// </summary>
		private int addSalary_;

		private string[] edItems_;

		private long[] edPoints_;

		private long[] edEffectPoints_;

		public bool menuNewInfoTrophy_;

		public bool menuNewInfoJob_;

		public bool menuNewInfoCmb_;

		public bool menuNewClothBuild_;

		public bool menuNewClothNew_;

		public bool menuNewClothList_;

		public bool menuNewClerkLevel_;

		public bool menuNewClerkEmploy_;

		public bool menuNewClerkList_;

		public bool menuNewShopItem_;
	}
}
