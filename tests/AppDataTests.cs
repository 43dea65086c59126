/*
 * Round-trips AppData through save and load, and drives its monthly sales report and event
 * scripts. Each test gets AppData from GetInstance and resets it with InitializeAppData. The
 * constructor first points GAME_DATA_DIR at a new temporary folder. Dispose puts the earlier value
 * back, which clears the variable if there was none, and deletes the folder with everything in it.
 */
using System;
using System.IO;
using fukuya.main;
using game;
using Xunit;

namespace Game.Tests
{
	public class AppDataTests : IDisposable
	{
		private readonly AppData apdat_;
		private readonly string dataDir_;
		private readonly string oldDataDir_;

		public AppDataTests()
		{
			oldDataDir_ = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
			dataDir_ = Path.Combine(Path.GetTempPath(), "appdata-tests-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir_);
			apdat_ = AppData.GetInstance();
			apdat_.InitializeAppData();
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", oldDataDir_);
			if (Directory.Exists(dataDir_)) Directory.Delete(dataDir_, true);
		}

		/// <summary>
		/// Linear search of allEquipments_, where every element is cast to MapChip; gives null when
		/// no chip sits on that floor and cell. The first test finds floor 1, xi 1, yi 2 to be the
		/// same object as map_[1].chips_[2][1], so chips_ is indexed row first.
		/// </summary>
		private static MapChip ChipAt(AppData apdat, int floor, int xi, int yi)
		{
			for (int i = 0; i < apdat.allEquipments_.Size(); i++)
			{
				MapChip chip = (MapChip)apdat.allEquipments_.ElementAt(i);
				if (chip.map_.floor_ == floor && chip.xi_ == xi && chip.yi_ == yi) return chip;
			}
			return null;
		}

		[Fact]
		public void ContinuingASavedGameGivesTheSameShop()
		{
			apdat_.AddMoney(1, 123456);
			apdat_.save_.ints[4] = 2;
			apdat_.save_.ints[5] = 7;
			apdat_.save_.ints[6] = 3;
			apdat_.save_.ints[7] = 15 * 3600;
			MapChip rack = ChipAt(apdat_, 1, 1, 2);
			rack.cloth_ = apdat_.clothes_[3];
			rack.itemCount_ = 4;
			Human customer = new Human(apdat_.characters_[1]);
			customer.type_ = 0;
			customer.x_ = 77;
			customer.y_ = 55;
			apdat_.customers_.AddElement(customer);
			apdat_.AddHuman(customer);
			long money = apdat_.GetMoney();
			apdat_.SaveGame(true);

			// InitializeAppData resets the state before loading, and the NotEqual check shows the
			// money really changed, so the equality after LoadGame can only come from the save.
			apdat_.InitializeAppData();
			Assert.NotEqual(money, apdat_.GetMoney());
			Assert.True(apdat_.LoadGame());

			Assert.Equal(money, apdat_.GetMoney());
			// GetTime() is compared with the value written to ints[7], so the clock is read back
			// from that slot.
			Assert.Equal(new[] { 2, 7, 3, 15 * 3600 }, new[] { apdat_.save_.ints[4], apdat_.save_.ints[5], apdat_.save_.ints[6], apdat_.GetTime() });
			MapChip loaded = ChipAt(apdat_, 1, 1, 2);
			// Assert.Same rather than Equal: the loaded rack must point at the entry of the
			// clothes_ table and the customer at the entry of characters_, not at copies.
			Assert.Same(apdat_.clothes_[3], loaded.cloth_);
			Assert.Equal(4, loaded.itemCount_);
			Assert.Same(loaded, apdat_.map_[1].chips_[2][1]);
			Assert.Equal(1, apdat_.customers_.Size());
			Human h = (Human)apdat_.customers_.ElementAt(0);
			Assert.Same(apdat_.characters_[1], h.chara_);
			Assert.Equal(77f, h.x_);
			Assert.Equal(55f, h.y_);
			Assert.True(apdat_.allHumans_.Contains(h));
		}

		[Fact]
		public void TheMonthEndsInTheReportAndTheNextMonthCountsAfresh()
		{
			apdat_.AddMoney(1, 50000);
			apdat_.SubMoney(5, 20000);
			// Both calls count toward the month: 50000 in and 20000 out give 30000.
			Assert.Equal(30000, apdat_.GetMonthSales());
			// Mid-month the report does not open.
			apdat_.UpdateMonthlySalesPage(0);
			Assert.Equal(-1, apdat_.GetMonthlySalesPage());

			// Moving ints[5] on by one, with 11 wrapping to 0, and setting ints[6] to 0 is what
			// lets the report open at page 0.
			apdat_.save_.ints[5] = (apdat_.save_.ints[5] + 1) % 12;
			apdat_.save_.ints[6] = 0;
			apdat_.UpdateMonthlySalesPage(0);
			Assert.Equal(0, apdat_.GetMonthlySalesPage());
			Assert.Equal(30000, apdat_.monthlySales_[11]);
			Assert.Equal(30000, apdat_.GetBestMonthlySales());
			Assert.Equal(30000, apdat_.GetMonthSales());
			// The month total stays at 30000 while the report is open and is cleared only by
			// UpdateMonthlySalesPage(-1).
			apdat_.UpdateMonthlySalesPage(-1);
			Assert.Equal(0, apdat_.GetMonthSales());
			// The report of a month is made once.
			apdat_.UpdateMonthlySalesPage(0);
			Assert.Equal(-1, apdat_.GetMonthlySalesPage());
			// Slot 11 keeping 30000 and slot 10 staying 0 show that no second entry was written.
			Assert.Equal(30000, apdat_.monthlySales_[11]);
			Assert.Equal(0, apdat_.monthlySales_[10]);
		}

		[Fact]
		public void AnEventScriptRunsItsCommandsAndPutsOffTheRestOfAWait()
		{
			EventData e = new EventData();
			e.id_ = 0;
			// Terms are separated by ; and all must hold: arg0 is the first of the ints passed in,
			// and month is what ints[5] holds, set to 4 just below, so arg 2 fails and arg 3
			// passes.
			e.termsScript_ = "arg0>=3;month==4";
			// The wait splits the script: money and set run at once, while add and medal run only
			// when the delay script is executed, taking ints[60] from 7 to 9 and the medals from 0
			// to 3.
			e.script_ = "money 1000;set 60 7;wait 5 9;add 60 2;medal 3";
			apdat_.eventData_ = new EventData[] { e };
			apdat_.save_.ints[5] = 4;
			Assert.False(apdat_.CheckTermScript(e.termsScript_, new[] { 2 }));
			Assert.True(apdat_.CheckTermScript(e.termsScript_, new[] { 3 }));

			long money = apdat_.GetMoney();
			apdat_.ExecEvent(0);
			Assert.True(apdat_.CheckAlreadyEvent(0));
			Assert.Equal(money + 1000, apdat_.GetMoney());
			Assert.Equal(7, apdat_.save_.ints[60]);
			Assert.Equal(0, apdat_.GetMedal());
			// The wait leaves exactly one DelayEvent, which keeps its two numbers as wait_ 5 and
			// hour_ 9.
			DelayEvent later = Assert.IsType<DelayEvent>(Assert.Single(apdat_.delayEvents_));
			Assert.Equal(5, later.wait_);
			Assert.Equal(9, later.hour_);

			// Passing back the args, argi and line kept in the delay lets execution go on after
			// the wait.
			apdat_.ExecuteScript(apdat_.GetDelayScript(later.delayId_), true, later.args_, later.argi_, later.line_, false);
			Assert.Equal(9, apdat_.save_.ints[60]);
			Assert.Equal(3, apdat_.GetMedal());
		}
	}
}
