// Stand-in for the maker's form layer (kairo.unity.form): a form is a screen with its own
// update and draw; the FormManager keeps them in a stack, updates the top form each frame and
// draws every form from the bottom up. A form also keeps the touch values the surface sets.
using System.Collections.Generic;
using kairo.unity.surface;
using kairo.unity.ui;

namespace kairo.unity.form
{
	public partial class FormBase : TouchValueAccessor
	{
		private readonly int id_;
		private readonly Dictionary<int, int> touchValues_ = new Dictionary<int, int>();
		public string[] softLabels_ = new string[4];

		public FormBase(int id) { id_ = id; }

		public int GetId() { return id_; }
		public virtual bool Init() { return true; }
		public virtual bool Update() { return true; }
		public virtual void Draw(Graphics g) { }
		public virtual bool CheckMainWindow() { return true; }

		public bool Push(FormBase form) { return FormManager.GetInstance().Push(form); }
		public bool Pop() { return FormManager.GetInstance().Pop(this); }
		public bool Active() { return FormManager.GetInstance().GetTopForm() == this; }

		public void SetSoftLabel(string s1, string s2) { SetSoftLabel(s1, s2, null, null); }
		public void SetSoftLabel(string s1, string s2, string s3, string s4) { softLabels_ = new[] { s1, s2, s3, s4 }; }

		public virtual int GetTouchValue(int type, int index) { return touchValues_.TryGetValue(type, out int v) ? v : index; }
		public virtual void SetTouchValue(int type, int value) { touchValues_[type] = value; }
	}

	public partial class FormManager
	{
		public const int BIT_KEY_LEFT = 1 << 16;
		public const int BIT_KEY_UP = 1 << 17;
		public const int BIT_KEY_RIGHT = 1 << 18;
		public const int BIT_KEY_DOWN = 1 << 19;
		public const int BIT_KEY_ENTER = 1 << 20;

		private static FormManager instance_;
		private readonly List<FormBase> forms_ = new List<FormBase>();
		private FormBase current_, pusher_;
		private bool redraw_;
		private int frames_;

		public static FormManager GetInstance() { return instance_ ??= new FormManager(); }

		// A form already on the stack stays where it is. A form pushed by a form as it updates or
		// opens (its Init) goes right above that form, so forms pushed one after another while a
		// form updates show in the order they were pushed: each goes under the one before it. A
		// form pushed by none, or by one that has closed itself, goes on top. The keys of the
		// frame are used up when the forms change.
		public bool Push(FormBase form)
		{
			if (forms_.Contains(form)) return true;
			int at = forms_.IndexOf(pusher_);
			if (at >= 0) forms_.Insert(at + 1, form);
			else forms_.Add(form);
			Canvas.GetInstance().ClearKeyBuffer();
			FormBase pusher = pusher_;
			pusher_ = form;
			form.Init();
			pusher_ = pusher;
			return true;
		}

		public bool Pop() { return forms_.Count > 0 && Pop(forms_[forms_.Count - 1]); }
		public bool Pop(FormBase form)
		{
			if (!forms_.Contains(form)) return false;
			form.processMode_ = FormBase.PROCESS_FINISH;
			form.Finish();
			bool top = GetTopForm() == form;
			forms_.Remove(form);
			Canvas.GetInstance().ClearKeyBuffer();
			if (top && GetTopForm() != null) GetTopForm().Resume();
			return true;
		}

		// Replaces the main window of the form being updated (the form itself, or the one its
		// pop-ups stand on), with the forms above it, by the given one; clear: the whole stack.
		public bool ChangeCurrentForm(FormBase form, bool clear)
		{
			if (clear) RemoveAllForms();
			int main = forms_.IndexOf(GetCurrentForm());
			while (main > 0 && !forms_[main].CheckMainWindow()) main--;
			for (int i = forms_.Count - 1; main >= 0 && i >= main; i--)
			{
				forms_[i].processMode_ = FormBase.PROCESS_FINISH;
				forms_[i].Finish();
				forms_.RemoveAt(i);
			}
			return Push(form);
		}

		// With no form left the app has ended.
		public bool RemoveAllForms()
		{
			foreach (FormBase f in forms_) f.processMode_ = FormBase.PROCESS_FINISH;
			for (int i = forms_.Count - 1; i >= 0; i--) forms_[i].Finish();
			forms_.Clear();
			return false;
		}

		public FormBase GetTopForm() { return forms_.Count > 0 ? forms_[forms_.Count - 1] : null; }
		public FormBase GetCurrentForm() { return current_ ?? GetTopForm(); }
		public FormBase GetForm(int index) { return index >= 0 && index < forms_.Count ? forms_[index] : null; }
		public int GetFormsNum() { return forms_.Count; }
		public int GetFormIndex(FormBase form) { return forms_.IndexOf(form); }
		public bool IsPause() { return false; }
		public string GetFps() { return "30"; }
		public int GetFrameCount() { return frames_; }

		// A form asks for all forms to be shown again; the host draws every frame.
		public void DrawAllForms() { redraw_ = true; }

		// Updates the top form. When it closes itself, the form it uncovers takes its turn in
		// the same frame, before anything is drawn.
		public bool Update()
		{
			frames_++;
			FormBase top = GetTopForm();
			if (top == null) return false;
			bool ret;
			while (true)
			{
				List<FormBase> before = new List<FormBase>(forms_);
				current_ = pusher_ = top;
				try { ret = top.Update(); }
				finally { current_ = pusher_ = null; }
				FormBase next = GetTopForm();
				if (forms_.Contains(top) || next == null || !before.Contains(next)) return ret;
				top = next;
			}
		}

		public void Draw(Graphics g)
		{
			redraw_ = false;
			foreach (FormBase f in forms_.ToArray())
			{
				current_ = f;
				try { f.Draw(g); }
				finally { current_ = null; }
			}
		}
	}
}
