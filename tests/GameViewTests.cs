/*
 * Drives touch input through the real form stack. A TouchForm pushed on FormManager registers its
 * areas from Draw with GameView.AddTouch, the host's Touch turns a tap into a key pulse or a touch
 * value, and the form's Update counts pulses of its key. Areas are only registered while a frame
 * is drawn, so each test adds them and calls host.Frame() before touching. Test parallelization is
 * off for the whole assembly, and these tests share the instances got from GetInstance.
 */
using System.Collections.Generic;
using form;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;
using surface;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// A form that registers touch areas the way the game's forms do, and records what reaches it.
	class TouchForm : MyFormBase
	{
		/// <summary>
		/// Each entry is {kind, x, y, width, height, value}, in the order AddTouch takes them.
		/// </summary>
		public readonly List<int[]> areas = new List<int[]>();
		public TouchOption option;
		public bool consume;
		public int pulses;
		/// <summary>
		/// The key that a plain list-row tap pulses in these tests; TapOnAKeyAreaIsThatKey changes
		/// it to the key behind KEYID_UP.
		/// </summary>
		public int key = 1 << 20;

		public TouchForm() : base(1) { }

		public override bool Update()
		{
			if (Canvas.GetInstance().CheckKeyPulse(key)) pulses++;
			return true;
		}

		public override void Draw(Graphics g)
		{
			foreach (int[] a in areas)
				GameView.AddTouch(g, a[0], a[1], a[2], a[3], a[4], a[5], option);
		}

		public override bool OnTouchEvent(TouchEvent e)
		{
			// Returning false, which is what consume does, keeps the tap from becoming a key
			// pulse.
			return !consume;
		}
	}

	public class GameViewTests
	{
		private static (TouchForm, PlayerLoop) Start()
		{
			PlayerLoop host = fukuya.main.AppMain.Start();
			TouchForm f = new TouchForm();
			FormManager.GetInstance().Push(f);
			host.Frame();
			return (f, host);
		}

		[Fact]
		public void TapOnAKeyAreaIsThatKey()
		{
			var (f, host) = Start();
			f.key = 1 << 17;
			f.areas.Add(new[] { GameView.ID_KEYCLICK, 10, 10, 50, 20, GameView.KEYID_UP });
			host.Frame();
			host.Touch(200, 300);
			Assert.Equal(0, f.pulses);
			host.Touch(20, 15);
			Assert.Equal(1, f.pulses);
		}

		[Fact]
		public void TapOnAListRowSetsTheTopFormsValueAndSelects()
		{
			var (f, host) = Start();
			f.areas.Add(new[] { GameView.ID_LIST, 0, 40, 240, 20, GameView.VALUE_SELECT | 3 });
			f.areas.Add(new[] { GameView.ID_LIST, 0, 60, 240, 20, GameView.VALUE_SELECT | 4 });
			host.Frame();
			// y 70 lies in both rows' bands with margin (30 to 70 and 50 to 90) but past their
			// midpoint 60, so the second row wins.
			host.Touch(100, 70);
			Assert.Equal(4, f.GetTouchValue(GameView.VALUE_SELECT, -1));
			Assert.Equal(1, f.pulses);
		}

		[Fact]
		public void AFormThatTakesTheTouchGetsNoKey()
		{
			var (f, host) = Start();
			f.consume = true;
			f.areas.Add(new[] { GameView.ID_KEYCLICK, 10, 10, 50, 20, 0 });
			host.Frame();
			host.Touch(20, 15);
			Assert.Equal(0, f.pulses);
		}

		[Fact]
		public void AMarkedRowIsMarkedOnTheFirstTapAndChosenOnTheSecond()
		{
			var (f, host) = Start();
			f.option = TouchOption.Create(16);
			f.areas.Add(new[] { GameView.ID_LIST, 0, 40, 240, 20, GameView.VALUE_SELECT | 1 });
			host.Frame();
			// With this option the first tap only sets the marker and gives no pulse; the second
			// tap on the marked row selects it.
			host.Touch(100, 45);
			Assert.Equal(0, f.pulses);
			Assert.True(GameView.CheckMarker(GameView.ID_LIST, GameView.VALUE_SELECT | 1));
			host.Touch(100, 45);
			Assert.Equal(1, f.pulses);
		}

		[Fact]
		public void OverlappingRowsSplitTheOverlap()
		{
			var (f, host) = Start();
			// List rows get 10 units of margin above and below, so these two overlap by 20.
			f.areas.Add(new[] { GameView.ID_LIST, 0, 40, 240, 20, GameView.VALUE_SELECT | 1 });
			f.areas.Add(new[] { GameView.ID_LIST, 0, 60, 240, 20, GameView.VALUE_SELECT | 2 });
			host.Frame();
			// The shared band runs from 50 to 70; taps at 62 and 58, on either side of its middle
			// at 60, go to the lower and the upper row.
			host.Touch(100, 62);
			Assert.Equal(2, f.GetTouchValue(GameView.VALUE_SELECT, -1));
			host.Touch(100, 58);
			Assert.Equal(1, f.GetTouchValue(GameView.VALUE_SELECT, -1));
		}
	}
}
