// Stand-in for the maker's text input panel (kfw.panel.MainPanel): the text is the next line of
// the host's input (standard input, the same stream the host reads its commands from); an empty
// line keeps the default text, the end of the input cancels (null). The text is cut to maxLength.
using System;
using System.IO;
using kairo.unity.system.inputmanager.ui;
using kairo.unity.ui;

namespace kfw.panel
{
	public partial class MainPanel
	{
		public static TextReader input_ = Console.In;

		private readonly string label_;
		private readonly string defaultText_;
		private readonly int maxLength_;

		public MainPanel() : this("", "", 14, 2, null) { }

		public MainPanel(string label, string defaultText, int maxLength, int inputMode, string itemName)
		{
			label_ = label;
			defaultText_ = defaultText ?? "";
			maxLength_ = maxLength;
		}

		public virtual string Show(Canvas canvas)
		{
			Console.WriteLine("input: " + label_);
			string text = input_.ReadLine();
			if (text == null) return null;
			if (text.Length == 0) text = defaultText_;
			return text.Length > maxLength_ ? text.Substring(0, maxLength_) : text;
		}

		public virtual void Show(Canvas canvas, OnFinishMethod onFinishMethod) { onFinishMethod(Show(canvas)); }
	}
}
