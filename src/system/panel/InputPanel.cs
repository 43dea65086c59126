/*
 * Wraps the shared input window. Both constructors and both Show overloads pass straight to
 * MainPanel, so length limits and input-mode handling come from the base class. The detailed
 * constructor defaults to a 14-character limit, input mode 2 and no item name.
 */
using kairo.unity.system;
using kairo.unity.form;
using kfw.panel;
using kairo.unity.system.inputmanager.ui;
using kairo.unity.ui;
using kairo.unity.util;
namespace system.panel
{
	/// <summary>
	/// Base用入力ウィンドウクラス、
	/// </summary>
	public class InputPanel : MainPanel
	{
        public InputPanel() : base() {}

		/// <summary>
		/// ウィンドウの表示を行います。
		/// </summary>
		/// <param name="label">パネルに表示する名前</param>
		/// <param name="defaultText">入力欄に表示するテキスト</param>
		/// <param name="maxLength">入力可能な最大の文字数</param> 
		/// <param name="inputMode">入力モード</param>
        /// <param name="itemName">ITEM名</param>       
        public InputPanel(string label,string defaultText ,int maxLength=14 ,int inputMode=2, string itemName=null) : base (label,defaultText,maxLength,inputMode,itemName)
        {
        }

        /*
         * Show Panel
         */
        public override string Show(Canvas canvas)
        {
            // Returns the string the base window gives for this canvas.
            return base.Show(canvas);
        }

        /// <summary>
        /// This is the callback form of Show; the finishing method goes to the base unchanged.
        /// </summary>
        public override void Show(Canvas canvas, OnFinishMethod onFinishMethod)
        {
            base.Show(canvas, onFinishMethod);
        }
    }
}
