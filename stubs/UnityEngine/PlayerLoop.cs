// Stand-in for the Unity player loop: drives the frames of the game surface and reads typed
// commands, one per line:
//   key NAME|CODE   press and release a key (left up right down select soft1 soft2, or a code)
//   touch X Y       tap the screen at X,Y (pixels)
//   frames N        run N frames
//   screen          print the strings the last frame drew, and the soft labels
//   quit            end
// A key or touch is followed by one frame, so the forms see it.
using System;
using System.Collections.Generic;
using System.IO;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;

namespace UnityEngine
{
	public partial class PlayerLoop
	{
		public static readonly Dictionary<string, int> KEYS = new Dictionary<string, int> {
			{ "left", 1 << 16 }, { "up", 1 << 17 }, { "right", 1 << 18 }, { "down", 1 << 19 },
			{ "select", 1 << 20 }, { "soft1", 1 << 21 }, { "soft2", 1 << 22 },
		};

		private readonly SurfaceBase surface_;
		private readonly Graphics g_ = new Graphics();
		private readonly List<string> lastScreen_ = new List<string>();
		private bool alive_ = true;

		public PlayerLoop(SurfaceBase surface) { surface_ = surface; }

		public bool IsAlive() { return alive_; }
		public IReadOnlyList<string> GetScreen() { return lastScreen_; }

		public void Frame()
		{
			if (!alive_) return;
			Canvas.GetInstance().DecideKeyState();
			g_.BeginFrame();
			surface_.BeginTouchRegist(g_);
			FormManager fm = FormManager.GetInstance();
			bool hadForms = fm.GetFormsNum() > 0;
			fm.Update();
			surface_.Draw(g_);
			surface_.EndTouchRegist(g_);
			TouchEffectManager.GetInstance().Update();
			lastScreen_.Clear();
			lastScreen_.AddRange(Graphics.frameStrings_);
			// The soft-key bar the framework draws below the screen: the top form's labels.
			string[] labels = fm.GetTopForm()?.softLabels_;
			if (labels != null && (labels[0] ?? labels[1]) != null)
				lastScreen_.Add("soft: " + labels[0] + " | " + labels[1]);
			// The app ends when its last form is gone.
			if (hadForms && fm.GetFormsNum() == 0) alive_ = false;
		}

		public void Key(int code)
		{
			Canvas.GetInstance().KeyClick(code);
			Frame();
		}

		public void Touch(int x, int y)
		{
			surface_.OnReceiveTouchEvent(new MotionEvent(MotionEvent.ACTION_DOWN, x, y));
			surface_.OnReceiveTouchEvent(new MotionEvent(MotionEvent.ACTION_UP, x, y));
			Frame();
		}

		// Runs the commands of the input until quit, its end, or the app ending.
		public void Run(TextReader input, TextWriter output)
		{
			Frame();
			string line;
			while (alive_ && (line = input.ReadLine()) != null)
			{
				string[] p = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (p.Length == 0) continue;
				// The numbers of the command; a code may stand for a key name.
				int[] n = new int[p.Length - 1];
				bool ok = true;
				for (int i = 1; i < p.Length; i++)
					ok &= (p[0] == "key" && KEYS.TryGetValue(p[i], out n[i - 1])) || int.TryParse(p[i], out n[i - 1]);
				int need = p[0] == "key" || p[0] == "frames" ? 1 : p[0] == "touch" ? 2 : 0;
				if (!ok || n.Length < need)
				{
					output.WriteLine("bad command: " + line);
					continue;
				}
				switch (p[0])
				{
					case "key":
						Key(n[0]);
						break;
					case "touch":
						Touch(n[0], n[1]);
						break;
					case "frames":
						for (int i = n[0]; i > 0 && alive_; i--) Frame();
						break;
					case "screen":
						foreach (string s in lastScreen_) output.WriteLine(s);
						output.WriteLine("--");
						break;
					case "quit":
						return;
					default:
						output.WriteLine("unknown command: " + p[0]);
						break;
				}
			}
			if (!alive_) output.WriteLine("app ended");
		}
	}
}
