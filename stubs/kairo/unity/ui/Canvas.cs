// Stand-in for the maker's canvas (kairo.unity.ui.Canvas): the key state. Keys are bit masks
// (1 << 16 left ... 1 << 20 select, 1 << 21.. soft keys). DecideKeyState, once a frame, turns
// what was pressed since the last call into the pulse, repeat and state bits the forms read.
using System;

namespace kairo.unity.ui
{
	public partial class Canvas
	{
		private const int REPEAT_DELAY = 8;
		private const int REPEAT_INTERVAL = 3;

		private static Canvas instance_;
		private int held_, once_, state_, prev_, pulse_, repeat_, heldFrames_;
		private bool linearFilter_ = true;

		// The browser stand-in: the address asked for is printed.
		public static Action<string> browser_ = url => Console.WriteLine("browser: " + url);

		public static Canvas GetInstance() { return instance_ ??= new Canvas(); }

		// autoUp: the key counts as pressed for one frame and then is up again.
		public void KeyDown(int key, bool autoUp) { if (autoUp) once_ |= key; else held_ |= key; }
		public void KeyUp(int key) { held_ &= ~key; }
		public void KeyClick(int key) { once_ |= key; }

		public void DecideKeyState()
		{
			state_ = held_ | once_;
			pulse_ = state_ & ~prev_ | once_;
			heldFrames_ = (held_ != 0 && held_ == (prev_ & held_)) ? heldFrames_ + 1 : 0;
			repeat_ = pulse_;
			if (heldFrames_ >= REPEAT_DELAY && (heldFrames_ - REPEAT_DELAY) % REPEAT_INTERVAL == 0)
				repeat_ |= held_;
			prev_ = held_;
			once_ = 0;
		}

		public void ClearKeyBuffer() { once_ = 0; pulse_ = 0; repeat_ = 0; }
		public bool CheckKeyPulse(int key) { return (pulse_ & key) != 0; }
		public bool CheckKeyRepeat(int key) { return (repeat_ & key) != 0; }
		public bool CheckKeyState(int key) { return (state_ & key) != 0; }

		public bool IsLinearFilterEnable() { return linearFilter_; }
		public void SetLinearFilterEnable(bool on) { linearFilter_ = on; }

		public static void OpenBrowser(string url) { browser_(url); }
	}

	public static partial class CustomKeyCode
	{
		public const int KEY_LEFT = 1 << 16;
		public const int KEY_UP = 1 << 17;
		public const int KEY_RIGHT = 1 << 18;
		public const int KEY_DOWN = 1 << 19;
		public const int KEY_OK = 1 << 20;
	}
}
