using kairo.unity.ui;
using game;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		private ResourceManager resNews_;

		/// <summary>
		/// The delayed script that runs when this form closes (see Finish); null for none.
		/// </summary>
		public DelayEvent delayEvent_;
	}
}
