// Stand-in for the maker's system dialog (kairo.unity.ui.Dialog): the error dialog type.
namespace kairo.unity.ui
{
	public partial class Dialog
	{
		public const int ERROR = 2;
	}
}
