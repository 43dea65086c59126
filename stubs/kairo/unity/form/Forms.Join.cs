// Stand-in for the maker's form layer (kairo.unity.form), the form's life: a form that leaves the
// stack is told so (Finish) while it is still there, marked finished (process mode 4); the form
// that comes back on top is told so (Resume).
namespace kairo.unity.form
{
	public partial class FormBase
	{
		public const int PROCESS_FINISH = 4;

		internal int processMode_;

		public int GetProcessMode() { return processMode_; }
		public virtual bool Finish() { return true; }
		public virtual bool Resume() { return true; }
	}
}
