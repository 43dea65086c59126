using System;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;
using surface;

namespace form
{
	// The app's form base: the game surface, the app, the error trace of the last update, and
	// the text helpers the forms use (localised text, fonts, money).
	public class MyFormBase : FormBase
	{
		public const string BUTTONSTR_HAI_IIE = "はい\tいいえ";

		public GameView view_;
		public IApplication app_;
		public int errFunc_;
		public int errLine_;

		public MyFormBase(int id) : base(id)
		{
			view_ = GameView.GetInstance();
			app_ = IApplication.GetCurrentApp();
		}

		// A touch the surface got while this form is on top; false when the form used it.
		public virtual bool OnTouchEvent(TouchEvent e)
		{
			return true;
		}

		// The text in the player's language, with the tab-separated values put into <0>, <1>, ...
		public static string LT(string text)
		{
			return KairoText.LT(text);
		}

		public static string LT(string text, string values)
		{
			return StringUtil.Replace(KairoText.LT(text), values);
		}

		public static string LT(string text, long value)
		{
			return LT(text, value.ToString());
		}

		// A font from "size, dx, dy" (blank parts keep the default).
		public static Font LF(string spec)
		{
			string[] p = StringUtil.Split(spec, ",");
			Font f = new Font();
			if (p.Length > 0 && p[0].Trim().Length > 0) f.size_ = Int32.Parse(p[0].Trim());
			if (p.Length > 1 && p[1].Trim().Length > 0) f.dx_ = Int32.Parse(p[1].Trim());
			if (p.Length > 2 && p[2].Trim().Length > 0) f.dy_ = Int32.Parse(p[2].Trim());
			return f;
		}

		// An amount with thousands separators and its unit, e.g. YEN("円", 12000) = "12,000円";
		// in the American money unit of the settings (sysSave_.ints[17]) dollars at 100 yen: "$120".
		public static string YEN(string unit, long value)
		{
			if (fukuya.main.AppData.GetInstance().sysSave_.ints[17] == 1)
				return "$" + ((unit.StartsWith("万") ? value * 10000 : value) / 100).ToString("#,0");
			return value.ToString("#,0") + LT(unit);
		}

		public static bool Jp()
		{
			return Language.Japanese();
		}

		// A touch value: the kind in the upper 16 bits, the value in the lower.
		public static int Tv(int type, int value)
		{
			return (int)(type & 0xffff0000) | (value & 0xffff);
		}

		public static string Replace(string text, string values)
		{
			return StringUtil.Replace(text, values);
		}
	}
}
