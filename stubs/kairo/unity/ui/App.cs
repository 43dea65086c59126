// Stand-ins for the maker's application shell (kairo.unity.ui): the running app, the on-screen
// game pad and the system dialog. The host fills in the screen size and scale.
using System;

namespace kairo.unity.ui
{
	public partial class IApplication
	{
		private static IApplication current_;

		public int scaleRatio_ = 100;
		public bool side_;
		public bool terminated_;

		public static IApplication GetCurrentApp() { return current_ ??= new IApplication(); }

		// The Lite build's package: the full build's name (fukuya) and one more letter, which the
		// Lite end drops to link the full build in the store.
		public string packageName_ = "fukuyal";

		public int GetScaleRatio(bool pad) { return scaleRatio_; }
		public string GetPackageName() { return packageName_; }
		public void Terminate() { terminated_ = true; }
	}

	public partial class GamePad
	{
		private static GamePad instance_;
		public bool hide_ = true;
		public bool visibleTouchRange_;
		public int mode_;

		public static GamePad GetInstance() { return instance_ ??= new GamePad(); }
		public int GetMode() { return mode_; }
		public int GetSideSize() { return 0; }
		public int GetScaleRatio() { return IApplication.GetCurrentApp().GetScaleRatio(true); }
	}

	public partial class Dialog
	{
		private readonly int type_;
		private readonly string title_;
		private string text_;

		public Dialog(int type, string title) { type_ = type; title_ = title; }
		public void SetText(string text) { text_ = text; }
		public void Show() { Console.WriteLine("dialog: " + title_ + ": " + text_); }
	}
}
