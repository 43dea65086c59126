using kairo.unity.form;
using form;
using game;

namespace fukuya.main
{
	// The talk forms of the events (shop forms only).
	public partial class AppData
	{
		partial void PushTalk(int chara, string text, int[] parts, DelayEvent next, ref SubForm form)
		{
			form = SubForm.MakeTalkForm(chara, text, parts);
			form.delayEvent_ = next;
			FormManager.GetInstance().Push(form);
		}
	}
}
