using System;
using System.IO;
using kairo.unity.form;
using kairo.unity.system;
using kairo.unity.ui;
using kairo.unity.util;
using surface;
using system.billing;
using system.friend;
using system.lineup;
using system.notification;
using UnityEngine;

namespace fukuya.main
{
	// The program's start: does what the missing app main did, then hands over to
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
			apdat.LoadSystem();
			Canvas.GetInstance();
			GameView.Load(new JarInflater(Path.Combine(AppContext.BaseDirectory, "res")));
			GameView view = GameView.GetInstance();
			FormManager formMan = FormManager.GetInstance();
			formMan.RemoveAllForms();
			RegistSystem();
			form.TitleForm.Open();
			return new PlayerLoop(view);
		}

		// The system managers: billing, friends, notifications, lineup; billing and friend data
		// are kept by KairoBase's save. The local server stands in for the game's server.
		private static void RegistSystem()
		{
			server.LocalServer.Start();
			KairoBase kairoBase = KairoBase.GetInstance();
			MyBilling billing = new MyBilling();
			billing.Init(AppData.ReadTable("billing"));
			byte[] data = kairoBase.Read("billing");
			if (data != null) billing.Load(data);
			kairoBase.savers_["billing"] = billing.Write;
			MyFriend friend = MyFriend.GetInstance();
			data = kairoBase.Read("friend");
			if (data != null) friend.Load(data);
			kairoBase.savers_["friend"] = friend.Write;
			MyNotify.GetInstance();
			MyLineup.GetInstance();
		}
	}
}
