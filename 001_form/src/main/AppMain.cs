using System;
using System.IO;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using surface;
using UnityEngine;

namespace fukuya.main
{
	// The program's start: does what the missing app main did (DESIGN.md 7), then hands over to
	// the host, which reads the typed commands from standard input.
	public static class AppMain
	{
		public static int Main(string[] args)
		{
			Start().Run(Console.In, Console.Out);
			return 0;
		}

		// Sets up the app and returns the host that drives it.
		public static PlayerLoop Start()
		{
			AppData apdat = AppData.GetInstance();
			Canvas.GetInstance();
			GameView.Load(new JarInflater(Path.Combine(AppContext.BaseDirectory, "res")));
			GameView view = GameView.GetInstance();
			FormManager formMan = FormManager.GetInstance();
			formMan.RemoveAllForms();
			return new PlayerLoop(view);
		}
	}
}
