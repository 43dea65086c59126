/*
 * Creates and sets up SubForm, a pop-up form whose behaviour depends on the integer type_, one of
 * the TYPE_ constants. Static factories build dialog, no-my-menu, wait and talk forms by setting
 * type_ and the text, button or wait fields that kind uses. Init then fetches the shared AppData,
 * Canvas and FormManager instances and resets frame_. It fills in per-type state (menu entries, a
 * manual text layout, a stored value or a save dialog) and hands off to Init2. The CONFIG_ tables
 * describe the settings rows, and every one of them is indexed by the same row number.
 */
using System;
using kairo.unity.m3d4.util3d;
using kairo.unity.form;
using kairo.unity.ui;
using Vector3D = kairo.unity.m3d4.util3d.Vector3D;
using FormBase = kairo.unity.form.FormBase;
using Graphics = kairo.unity.ui.Graphics;
using JSystem = java.lang.JSystem;
using StringEx = java.lang.StringEx;
using AppData = fukuya.main.AppData;
using GameView = surface.GameView;
using FastVector = kairo.unity.util.FastVector;
using StringUtil = kairo.unity.util.StringUtil;
namespace form
{
	public partial class SubForm : MyFormBase
	{
		override public System.String ToString()
		{
			// Gives the class name and numeric type, e.g. "SubForm:1" for a dialog.
			return "SubForm:" + type_;
		}
		
		public const int TYPE_TALK = 0;
		public const int TYPE_DIALOG = 1;
		public const int TYPE_NO_MYMENU = 2;
		public const int TYPE_MAIN_MENU = 3;
		public const int TYPE_SYSTEM_MENU = 4;
		public const int TYPE_CONFIG = 5;
		public const int TYPE_MANUAL = 6;
		public const int TYPE_SAVE = 7;
		public const int TYPE_WAIT = 8;
		public const int TYPE_DEFAULT = 9;
		public const int TYPE_TEST = 10;
		public const int TYPE_TEST2 = 11;
		public const int TYPE_SAVE_MENU = 12;

		/// <summary>
		/// Each MENU_ value is an index into MENU_STR, which has one label per id from 0 to 9.
		/// </summary>
		private const int MENU_SYSTEM = 0;
		private const int MENU_SAVE = 1;
		private const int MENU_CONFIG = 2;
		private const int MENU_TUTORIAL = 3;
		private const int MENU_RANKING = 4;
		private const int MENU_EXIT = 5;
		private const int MENU_INFO = 6;
		private const int MENU_CONTINUE = 7;
		private const int MENU_NEWGAME = 8;
		private const int MENU_DELETE = 9;
		
		
		public const int TITLE_HEIGHT = 16;
		
		public static int errorFunc_;
		
		
		
		private FormManager formMan_;
		
		private int ZenkaiForm = -1;
		
		// No row of CONFIG_NAMES is the quality (GameView.VALUE_QUALITY).
		internal static readonly int CONFIG_QUALITY = -1;
		
		/// <summary>
		/// Each CONFIG_ row number indexes CONFIG_NAMES, CONFIG_VALUE_NAMES, CONFIG_VALUES,
		/// CONFIG_VALUE_REVERSE and CONFIG_VALUE_MAX together, so adding a row means extending all
		/// five arrays in the same order.
		/// </summary>
		internal static readonly int CONFIG_SPEED = 0;
		
		internal static readonly int CONFIG_BGM = 1;
		
		internal static readonly int CONFIG_SE = 2;
		
		internal static readonly int CONFIG_CURRENCY = 3;
		
		internal static readonly int CONFIG_ORIENTATION = 4;
		
		internal static readonly System.String[] CONFIG_NAMES = new System.String[]{"通信速度", "BGM", "効果音", "計算単位設定", "本体の向き"};
		
		/// <summary>
		/// Every row has two labels, matching its CONFIG_VALUE_MAX of 2, so setting value 0 shows
		/// the first label and 1 the second.
		/// </summary>
		internal static readonly System.String[][] CONFIG_VALUE_NAMES = new System.String[][]{new System.String[]{"快適", "技巧"}, new System.String[]{"OFF", "ON"}, new System.String[]{"OFF", "ON"}, new System.String[]{"日本", "アメリカ"}, new System.String[]{"縦画面", "横画面"}};
		
		/// <summary>
		/// The touch value of each row of CONFIG_NAMES; GetTouchValue and SetTouchValue read and
		/// write the setting it stands for, a value under CONFIG_VALUE_MAX.
		/// </summary>
		internal static readonly int[] CONFIG_VALUES = new int[]{
			surface.GameView.VALUE_GAMESPEED, 
			surface.GameView.VALUE_BGM_VOLUME, 
			surface.GameView.VALUE_SE_VOLUME, 
			surface.GameView.VALUE_CURRENCY, 
			surface.GameView.VALUE_ORIENTATION
		};
		
		/// <summary>
		/// Only the last row, CONFIG_ORIENTATION, is flagged true.
		/// </summary>
		internal static readonly bool[] CONFIG_VALUE_REVERSE = new bool[]{false, false, false, false, true};
		
		internal static readonly int[] CONFIG_VALUE_MAX = new int[]{2, 2, 2, 2, 2};
		
		
		/// <summary>
		/// Indexed by type_, so the row order matches the TYPE_ constants; TYPE_TEST2 (11) is
		/// the last row. Draw adds element [2] of the row for type_ where the row has one.
		/// </summary>
		private static readonly int[][] configData_ = new int[][]{
			new int[]{6, 7, 3}, 
			new int[]{DialogForm.SYSTEM_SAVE, DialogForm.SYSTEM_CANCEL, 3}, 
			new int[]{DialogForm.SYSTEM_PLAY_NEW, DialogForm.SYSTEM_CANCEL, 1}, 
			null, 
			null, 
			new int[]{1}, 
			new int[]{13, 14, 3}, 
			null, 
			null, 
			new int[]{TYPE_CONFIG, TYPE_CONFIG, 3, CONFIG_BGM}, 
			new int[]{DialogForm.SYSTEM_NEW_START, DialogForm.SYSTEM_CANCEL, 1}, 
			new int[]{15, 14, 1}
		};
		
		private static readonly System.String[] MENU_STR = new System.String[]{"システム", "セーブ", "設定", "遊び方", "ランキング", "ゲーム終了", "施設一覧", "かいせつ", "くわしく", "セーブデータ消去"};

		
		private int saveState_;
		
		public bool untilActiveHide_;
		
		
		private int x_;
		
		private int y_;
		
		private int loopCounter_;
		
		
		private int frame2_;
		
		private TextLayout textLay_;
		
		private int[][] menus_;
		
		private System.String[] selectButtons_;
		
		
		private System.String text_;
		
		private System.String[] textAry_;
		
		private int textIdx_;
		
		public int arg1_;
		
		public int arg2_;
		
		public int wait_;
		
		public Int64 touchInvalidTime_;
		
		
		public int dialogId_ = - 1;
		
		
		public int TSubMenuX = 0;
		
		public int TSubMenuY = 0;
		
		internal Vector3D touchCameraSpeed_ = new Vector3D();
		
		internal Vector3D touchCameraDecimal_ = new Vector3D();
		
		internal FastVector touchCameraPoint_ = new FastVector();
		
		internal bool touchDragCamera_;
		
		internal bool touchBuildDrag_;
		
		internal int TDragOn = 0;
		
		internal int TDragStart = 0;
		
		/// <summary>
		/// type_ is not set here; the factories assign it after construction.
		/// </summary>
		public SubForm():base(4)
		{
			untilActiveHide_ = true;
		}
		
		/// <summary>
		/// select_ starts on the first entry.
		/// </summary>
		public SubForm(int type):base(4)
		{
			type_ = type;
			select_ = 0;
			untilActiveHide_ = true;
		}
		
		public SubForm(int type, int x, int y):base(4)
		{
			type_ = type;
			x_ = x;
			y_ = y;
			select_ = 0;
			untilActiveHide_ = true;
		}
		
		/// <summary>
		/// Resets position and selection before loading text. An empty button string becomes the
		/// single button "了解"; otherwise buttons are tab-separated, so "A\tB" yields two entries in
		/// selectButtons_.
		/// </summary>
		public void  InitDialog(System.String text, System.String buttons)
		{
			x_ = 0;
			y_ = 0;
			select_ = 0;
			text_ = text;
			if (StringEx.Length(buttons) == 0)
				buttons = "了解";
			selectButtons_ = StringUtil.Split(buttons, "\t");
		}
		
		public static SubForm MakeDialog(System.String text, System.String buttons)
		{
			SubForm sub = new SubForm();
			// 1 is TYPE_DIALOG.
			sub.type_ = 1;
			sub.InitDialog(text, buttons);
			return sub;
		}

		public static SubForm MakeDialog(System.String text)
		{
			// Passing an empty string makes InitDialog supply the single default button.
			SubForm sub = MakeDialog(text, "");
			return sub;
		}

		public static SubForm MakeDialog(System.String text, System.String buttons, int defaultSelect)
		{
			SubForm sub = MakeDialog(text, buttons);
			// defaultSelect is an index into selectButtons_ and is not range-checked here.
			sub.select_ = defaultSelect;
			return sub;
		}
		
		public static SubForm MakeNoMymenu(System.String text)
		{
			// MakeDialog sets type_ to 1, and the line below then overwrites it with
			// TYPE_NO_MYMENU (2), keeping the dialog's text and buttons.
			SubForm sub = MakeDialog(text, BUTTONSTR_HAI_IIE);
			sub.type_ = 2;
			return sub;
		}
		
		public static SubForm MakeWait(int wait)
		{
			// 8 is TYPE_WAIT; the initializer sets wait_ after the constructor runs.
			return new SubForm(8) {wait_ = wait};
		}
		
		public static SubForm MakeTalkForm(System.String text)
		{
			SubForm subform = new SubForm();
			subform.type_ = 0;
			subform.x_ = 0;
			subform.y_ = 0;
			subform.select_ = 0;
			// textAry_ holds the tab-separated pieces and textIdx_ points at the first one, while
			// textLay_ below receives the whole unsplit text.
			subform.textAry_ = StringUtil.Split(text, "\t");
			subform.textIdx_ = 0;
			subform.textLay_ = new TextLayout();
			subform.textLay_.SetSize(172, 60);
			subform.textLay_.SetSpeed(3000);
			subform.textLay_.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
			subform.textLay_.SetLineSpace(4);
			subform.textLay_.SetText(text);
			return subform;
		}
		
		public override bool Init()
		{
			base.Init();
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			// Key state is decided before any per-type setup runs.
			canvas_.DecideKeyState();
			frame_ = 0;

			if (type_ == TYPE_MAIN_MENU)
			{
				// Only the main menu clears menus_ first, so AddMenu starts from an empty list
				// here; the system menu appends to whatever menus_ already holds.
				menus_ = null;
				AddMenu(MENU_INFO, 1);
				AddMenu(MENU_SYSTEM, 1);
			}
			else if (type_ == TYPE_SYSTEM_MENU)
			{
				AddMenu(MENU_SAVE, 1);
				AddMenu(MENU_CONFIG, 1);
				AddMenu(MENU_TUTORIAL, 1);
				AddMenu(MENU_RANKING, 1);
				AddMenu(MENU_EXIT, 1);
			}
			else if (type_ == TYPE_MANUAL)
			{
				textLay_ = new TextLayout();
				textLay_.SetSize(146, 124);
				textLay_.SetLineSpace(6);
				textLay_.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
				// page_ must already be a valid index into manualTexts_ when Init runs.
				textLay_.SetText(apdat_.manualTexts_[page_]);
				textLay_.Flush();
			}
			else if (type_ == TYPE_SAVE_MENU && type_ < configData_.Length)
			{
				int id1 = configData_[type_][0];
				int id2 = configData_[type_][1];
				SetSoftLabel(AppData.softLabels_[id1], AppData.softLabels_[id2], null, null);
				
				AddMenu(MENU_CONTINUE, 1);
				AddMenu(MENU_NEWGAME, 1);
				AddMenu(MENU_DELETE, 1);
			}
			else if (type_ == TYPE_CONFIG)
			{
			}
			else if (type_ == TYPE_DEFAULT)
			{
				// value1_ is loaded from save_.ints[3] only when GameForm.ModeForm is 9; otherwise
				// it keeps its current value.
				if (GameForm.ModeForm == 9)
				{
					value1_ = apdat_.save_.ints[3];
				}
			}

			else if (type_ == TYPE_SAVE)
			{
				// The save form reuses the dialog setup, so it gets the single default button.
				InitDialog("ゲームセーブ中", "");
			}

			// Init's result comes from Init2; the value returned by base.Init is discarded.
			return Init2();
		}
	}
}
