// Stand-in for the maker's text input callback (kairo.unity.system.inputmanager.ui): gets the
// text entered, or null when the input was cancelled.
namespace kairo.unity.system.inputmanager.ui
{
	public delegate void OnFinishMethod(string text);
}
