using System;
using System.Collections.Generic;
using System.IO;
using form;
using fukuya.data;
using fukuya.main;
using game;
using kairo.unity.form;
using kairo.unity.ui;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The shop game played through the start, as the host plays it: keys and frames.
	public class ShopTests : IDisposable
	{
		private const int LEFT = 1 << 16, UP = 1 << 17, RIGHT = 1 << 18, DOWN = 1 << 19, SELECT = 1 << 20;
		private const int SOFT1 = 1 << 21, SOFT2 = 1 << 22;

		private readonly string dataDir_;
		private readonly string oldDataDir_;
		private PlayerLoop host_;
		private AppData apdat_;

		public ShopTests()
		{
			oldDataDir_ = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
			dataDir_ = Path.Combine(Path.GetTempPath(), "shop-tests-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir_);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", oldDataDir_);
			if (Directory.Exists(dataDir_)) Directory.Delete(dataDir_, true);
		}

		private void Frames(int n)
		{
			for (int i = 0; i < n && host_.IsAlive(); i++) host_.Frame();
		}

		// Each key after a few frames, as a player presses them.
		private void Keys(params int[] keys)
		{
			foreach (int key in keys)
			{
				Frames(10);
				host_.Key(key);
			}
			Frames(10);
		}

		private bool Shows(string text)
		{
			foreach (string s in host_.GetScreen()) if (s.Contains(text)) return true;
			return false;
		}

		private static FormBase Top()
		{
			return FormManager.GetInstance().GetTopForm();
		}

		private void Start()
		{
			host_ = fukuya.main.AppMain.Start();
			apdat_ = AppData.GetInstance();
			Frames(2);
		}

		// Title, the save menu, its second entry (a new game) and yes.
		private void NewGame()
		{
			Start();
			Keys(SELECT, DOWN, SELECT, LEFT, SELECT);
		}

		// Runs until the opening talk and closes its pages.
		private void ToOpening()
		{
			for (int i = 0; i < 5000 && !(Top() is SubForm); i++) host_.Frame();
			while (Top() is SubForm) Keys(SELECT);
		}

		private MapChip EmptyChip()
		{
			Map map = apdat_.map_[apdat_.floor_];
			for (int y = 0; y < map.height_; y++)
				for (int x = 0; x < map.width_; x++)
					if (map.chips_[y][x].model_ == null) return map.chips_[y][x];
			return null;
		}

		[Fact]
		public void TheTitleStartsANewGameInTheShopWithTheClockRunning()
		{
			NewGame();
			Assert.Same(apdat_.frmGame_, Top());
			Assert.True(Shows("1年目 1月 1週"));
			int time = apdat_.GetTime();
			Frames(60);
			Assert.True(apdat_.GetTime() > time);
		}

		[Fact]
		public void BackOnAQuestionAnswersNo()
		{
			NewGame();
			Keys(SOFT2, SELECT);
			// The quit question of the system menu, then back to the title: delete and a new game.
			Keys(SOFT1, DOWN, DOWN, DOWN, DOWN, DOWN, SELECT, DOWN, DOWN, DOWN, DOWN, DOWN, SELECT, SOFT2);
			Assert.True(host_.IsAlive());
			Keys(UP, SELECT);
			Assert.Same(apdat_.frmTitle_, Top());
			Keys(SELECT, DOWN, DOWN, SELECT, SOFT2, UP, SELECT, SOFT2, SOFT2);
			Assert.Same(apdat_.frmTitle_, Top());
			Assert.NotEmpty(Directory.GetFiles(dataDir_));
		}

		[Fact]
		public void DeletingTheDataOnAFirstStartReturnsToTheTitle()
		{
			Start();
			Assert.False(Directory.Exists(dataDir_));
			// データ消去, はい.
			Keys(SELECT, DOWN, DOWN, SELECT, LEFT, SELECT);
			Assert.True(host_.IsAlive());
			Assert.Same(apdat_.frmTitle_, Top());
		}

		[Fact]
		public void TheSaveMenuShowsItsEntriesAndATouchOnOneChoosesIt()
		{
			Start();
			Keys(SELECT);
			Assert.True(Shows("はじめから"));
			// The second row of the menu, then yes on the dialog it opens.
			host_.Touch(50, 110);
			Frames(5);
			Assert.True(Shows("上書きされます"));
			host_.Touch(80, 235);
			Frames(5);
			Assert.Same(apdat_.frmGame_, Top());
		}

		[Fact]
		public void ADayOpensTheShopAndCustomersBuyAndPay()
		{
			NewGame();
			ToOpening();
			Assert.True(apdat_.openShop_);
			int stock = 0;
			foreach (MapChip c in Racks()) stock += c.itemCount_;
			bool customerIn = false;
			for (int i = 0; i < 4000 && apdat_.GetTime() < 20 * 3600; i++)
			{
				host_.Frame();
				if (apdat_.customerCount_ > 0) customerIn = true;
			}
			Assert.True(customerIn);
			int stockAfter = 0;
			foreach (MapChip c in Racks()) stockAfter += c.itemCount_;
			Assert.True(stockAfter < stock);
			// The clothes' takings (the month's profit also pays the clerk).
			Assert.True(apdat_.save_.lngs[6] > 0);
			for (int i = 0; i < 8000 && apdat_.openShop_; i++) host_.Frame();
			Assert.False(apdat_.openShop_);
		}

		private List<MapChip> Racks()
		{
			List<MapChip> racks = new List<MapChip>();
			for (int i = 0; i < apdat_.allEquipments_.Size(); i++)
			{
				MapChip c = (MapChip)apdat_.allEquipments_.ElementAt(i);
				if (c.model_.buildCategory_ == 0) racks.Add(c);
			}
			return racks;
		}

		[Fact]
		public void TheMonthEndsInItsReportAndTheAutosave()
		{
			NewGame();
			ToOpening();
			for (int i = 0; i < 60000 && apdat_.save_.ints[5] == 0; i++)
			{
				if (Top() is SubForm) host_.Key(SELECT);
				else host_.Frame();
			}
			Assert.Equal(1, apdat_.save_.ints[5]);
			Assert.NotEmpty(Directory.GetFiles(dataDir_));
			// The report of the month is on the shop view until the morning.
			for (int i = 0; i < 2000 && apdat_.GetTime() < 5 * 3600; i++) host_.Frame();
			Assert.NotEqual(-1, apdat_.GetMonthlySalesPage());
			Assert.True(Shows("今月利益"));
		}

		[Fact]
		public void LeftAndRightSwitchTheViewsAndUpAndDownTheFloor()
		{
			NewGame();
			ToOpening();
			Keys(RIGHT);
			Assert.True(Shows("お客さん一覧"));
			Keys(RIGHT);
			Assert.True(Shows("売場一覧"));
			Keys(RIGHT);
			Assert.Equal(0, apdat_.frmGame_.state_);
			Keys(LEFT);
			Assert.True(Shows("売場一覧"));
			Keys(LEFT, LEFT);
			apdat_.map_[2].enable_ = true;
			Keys(UP);
			Assert.Equal(2, apdat_.floor_);
			Assert.True(Shows("2F"));
			Keys(DOWN);
			Assert.Equal(1, apdat_.floor_);
		}

		[Fact]
		public void BuildingOnAnEmptyChipPaysAndTheClerkFinishesIt()
		{
			NewGame();
			ToOpening();
			// The new game's clerk builds.
			Assert.Single(apdat_.clerks_[1]);
			apdat_.save_.lngs[0] = 100000;
			// Build mode and its first talk; the chip picked first is empty: the build list,
			// its third rack (the wagon), its cloth, yes and the talks of the first rack (50, 79).
			Keys(SELECT, SELECT);
			MapChip chip = apdat_.selChip_;
			Assert.Null(chip.model_);
			Keys(SELECT, DOWN, DOWN, SELECT, SELECT, SELECT, SELECT, SELECT);
			Assert.Equal("Wagon", chip.model_.name_);
			Assert.Equal(100000 - chip.model_.buildCost_, apdat_.GetMoney());
			Assert.False(chip.IsBuildFinish());
			// The clerk first ends the work in hand.
			for (int i = 0; i < 1000 && !chip.IsBuildFinish(); i++) host_.Frame();
			Assert.True(chip.IsBuildFinish());
			// The rack finished shows itself, then its figures; select before a page's wait is
			// over leaves it open.
			Keys(SELECT);
			Assert.True(Shows("棚完成"));
			Frames(45);
			Keys(SELECT, SELECT);
			Assert.True(Shows("集客"));
			Frames(45);
			Keys(SELECT);
			Assert.True(Shows("棚ができました"));
		}

		[Fact]
		public void ACustomerTryingOnAUniformChangesJobAndItIsTold()
		{
			NewGame();
			ToOpening();
			MapChip rack = Racks()[0];
			rack.cloth_ = apdat_.clothes_[4];
			rack.UpdateParameters();
			for (int i = 0; i < 20000 && !(Top() is SubForm); i++) host_.Frame();
			Frames(5);
			Assert.True(Shows("転職"));
			Assert.True(Shows("Cook"));
			Frames(50);
			Keys(SELECT);
			Assert.False(Shows("転職"));
		}

		private void To(int year, int month, int hour, int type)
		{
			apdat_.save_.ints[4] = year;
			apdat_.save_.ints[5] = month;
			apdat_.save_.ints[7] = hour * 3600;
			Until(type);
		}

		// Runs until the pop-up of type shows; the talks around it are answered.
		private void Until(int type)
		{
			for (int i = 0; i < 20000 && !(Top() is SubForm s && s.type_ == type); i++)
			{
				if (Top() is SubForm) Keys(SELECT);
				else host_.Frame();
			}
			Frames(5);
		}

		[Fact]
		public void ANominatedRankingIsEnteredInDecemberAndItsResultShownInMarch()
		{
			NewGame();
			ToOpening();
			// The sales of the year, as a shop doing well has them.
			apdat_.save_.lngs[6] = 2000000;
			To(0, 11, 15, SubForm.TYPE_RANKING_LIST);
			Assert.True(Shows("Sales ranking"));
			Keys(SELECT);
			Assert.True(Shows("Sales rankingに参加しますか？"));
			Keys(SELECT);
			Assert.True(apdat_.rankingData_[0].enter_);
			while (Top() is SubForm) Keys(SELECT);
			// The entry is kept by the save.
			SaveAndContinue();
			To(1, 2, 15, SubForm.TYPE_RANKING_RESULT);
			Assert.True(Shows("ランキング結果"));
			int medal = apdat_.GetMedal();
			// Select waits for the result to be revealed.
			Keys(SELECT);
			Assert.True(Shows("ランキング結果"));
			Frames(100);
			Keys(SELECT);
			Assert.Equal(medal + 20 / 3, apdat_.GetMedal());
		}

		[Fact]
		public void APopUpShowsTheLabelsItsUpdateTestsAndClosesOnThem()
		{
			NewGame();
			ToOpening();
			// Build mode, its first talk (no labels), then the build list on the empty chip.
			Keys(SELECT);
			Assert.Null(Top().softLabels_[0]);
			Keys(SELECT, SELECT);
			Assert.True(Shows("soft: 詳細 | 戻る"));
			Keys(SOFT1);
			Assert.True(Shows("soft: 決定 | 戻る"));
			Keys(SOFT2, SOFT2);
			Assert.Same(apdat_.frmGame_, Top());
			Assert.Equal(1, apdat_.frmGame_.state_);
		}

		[Fact]
		public void SelectWithNothingToActOnClosesThePopUpAndNotTheFormUnderIt()
		{
			NewGame();
			ToOpening();
			// Build mode, its talk, the build list on the empty chip and its first entry's
			// details: select closes the details and not the list under them.
			Keys(SELECT, SELECT, SELECT, SOFT1, SELECT);
			Assert.Equal(11, ((SubForm)Top()).type_);
			// The system menu's "to the title" leaves the title alone on the stack.
			Keys(SOFT2, SOFT2, SOFT1, DOWN, DOWN, DOWN, DOWN, DOWN, SELECT, DOWN, DOWN, DOWN, DOWN, SELECT);
			Assert.Same(apdat_.frmTitle_, Top());
			Assert.Equal(1, FormManager.GetInstance().GetFormsNum());
		}

		[Fact]
		public void ATenantFromItsPageIsBuiltUsedAndPaidForAndItsKeepCharged()
		{
			NewGame();
			ToOpening();
			apdat_.save_.lngs[0] = 100000;
			// Build mode and its talk; on the empty chip the build list's tenant page and its details.
			Keys(SELECT, SELECT);
			MapChip chip = apdat_.selChip_;
			Keys(SELECT, RIGHT, RIGHT);
			Assert.True(Shows("Juice stand"));
			Keys(SOFT1);
			Assert.True(Shows("A stand selling juice"));
			// Back to the list and built: paid.
			Keys(SOFT2, SELECT);
			Assert.Equal(100000 - chip.model_.buildCost_, apdat_.GetMoney());
			// The customers pay for it (tenant income) and the next morning's costs count it.
			RunUntil(() => chip.IsBuildFinish() && apdat_.save_.lngs[7] > 0 && apdat_.save_.lngs[14] > 0, 40000);
		}

		[Fact]
		public void ARackTakenDownLeavesTheFloorAndTheRackListWhileTheShopRuns()
		{
			NewGame();
			ToOpening();
			// Build mode, its talk, the T-shirts' hanger, its details and 撤去, back to the shop.
			Keys(SELECT, SELECT, DOWN, RIGHT, SELECT);
			MapChip rack = apdat_.selChip_;
			Keys(SOFT1, RIGHT, RIGHT);
			Assert.Null(rack.model_);
			Assert.True(Shows("売場一覧"));
			Assert.False(Shows("Hanger rack"));
		}

		[Fact]
		public void AMakerFriendlierForItsSalesIsShownAndOffersItsClothes()
		{
			NewGame();
			ToOpening();
			apdat_.makers_[1].salesCount_ = apdat_.makers_[1].conditions_[0] - 1;
			Until(SubForm.TYPE_MAKER_FRIENDSHIP);
			Assert.True(Shows("メーカー好感度"));
			Assert.Equal(1, apdat_.makers_[1].friendship_);
			Keys(SELECT);
			Assert.True(Shows("メーカー好感度"));
			Frames(50);
			// The maker's clothes, under the maker's talk of two pages.
			Keys(SELECT, SELECT, SELECT);
			Assert.True(Shows("Flower dress"));
		}

		[Fact]
		public void BuildingWithTooLittleMoneyIsRefused()
		{
			NewGame();
			ToOpening();
			apdat_.save_.lngs[0] = 1000;
			Keys(SELECT, SELECT, SELECT, DOWN, DOWN, SELECT);
			Assert.True(Shows("お金が足りません。"));
			Assert.Equal(1000, apdat_.GetMoney());
			Assert.Null(apdat_.selChip_.model_);
		}

		[Fact]
		public void AFixtureMovesToAnEmptyChip()
		{
			NewGame();
			ToOpening();
			apdat_.save_.lngs[0] = 100000;
			Keys(SELECT, SELECT, SELECT, DOWN, DOWN, SELECT, SELECT, SELECT, SELECT, SELECT);
			MapChip wagon = apdat_.selChip_;
			int xi = wagon.xi_, yi = wagon.yi_;
			for (int i = 0; i < 1000 && !wagon.IsBuildFinish(); i++) host_.Frame();
			// The rack finished, its figures, the clerk's word.
			while (Top() is SubForm)
			{
				Frames(45);
				Keys(SELECT);
			}
			// Build mode on the wagon: its details, move, then the chip to its right.
			Keys(SELECT, SELECT, SELECT);
			Assert.Equal(3, apdat_.frmGame_.state_);
			Keys(RIGHT, SELECT);
			Assert.Equal(xi + 1, wagon.xi_);
			Assert.Same(wagon, wagon.map_.chips_[yi][xi + 1]);
			Assert.Null(wagon.map_.chips_[yi][xi].model_);
		}

		// The menu, the system menu and its settings.
		private void Settings(params int[] keys)
		{
			Keys(SOFT1, DOWN, DOWN, DOWN, DOWN, DOWN, SELECT, DOWN, SELECT);
			Keys(keys);
		}

		[Fact]
		public void TheSettingsChangeActAndAreKeptAfterARestart()
		{
			NewGame();
			// BGM off, the money unit American, then back.
			Settings(DOWN, RIGHT, DOWN, DOWN, RIGHT, SOFT2);
			Assert.Same(apdat_.frmGame_, Top());
			Assert.Equal(-1, apdat_.bgm_);
			Assert.True(Shows("今月の売上 $0"));
			NewGame();
			Assert.Equal(-1, apdat_.bgm_);
			Assert.True(Shows("今月の売上 $0"));
		}

		[Fact]
		public void DoubleSpeedIsTurnedOnInTheSettingsOnceTheGameIsCleared()
		{
			NewGame();
			ToOpening();
			// The speed row's first value (double speed) waits for the clear of the game.
			Settings(LEFT, SOFT2);
			Assert.Equal(0, apdat_.save_.ints[2]);
			// As the clear (year 16, April) sets it.
			apdat_.sysSave_.ints[12] = 1;
			int t0 = apdat_.GetTime();
			Frames(30);
			int normal = apdat_.GetTime() - t0;
			// The menu keeps its place on the system menu.
			Keys(SOFT1, SELECT, DOWN, SELECT, LEFT, SOFT2);
			t0 = apdat_.GetTime();
			Frames(30);
			Assert.Equal(2 * normal, apdat_.GetTime() - t0);
			Assert.True(Shows("x2"));
		}

		// Runs until done holds (at most frames frames), closing the talks and messages that stop the shop
		// (a maker's clothes on offer close on 戻る).
		private void RunUntil(Func<bool> done, int frames)
		{
			for (int i = 0; i < frames && !done(); i++)
			{
				host_.Frame();
				if (Top() is SubForm s) Keys(s.type_ == SubForm.TYPE_CONTRACT_CLOTH ? SOFT2 : SELECT);
			}
			Assert.True(done());
		}

		// In a rack's order settings: automatic, order at 5, 10 at a time, for every rack.
		private void OrderAutomaticallyForEveryRack()
		{
			Keys(DOWN, LEFT, DOWN, LEFT, LEFT, LEFT, LEFT, LEFT, DOWN);
			for (int i = 0; i < 10; i++) Keys(LEFT);
			Keys(DOWN, RIGHT, SELECT, SELECT);
		}

		[Fact]
		public void RacksOrderingByThemselvesRestockAndTheirMakersCountTheSales()
		{
			NewGame();
			ToOpening();
			int stock = 0;
			foreach (MapChip c in Racks()) stock += c.itemCount_;
			// The rack list, the first rack's order settings (after their first talk), which open
			// stopped as the rack is: automatic, order at 5, 10 at a time, for every rack.
			Keys(RIGHT, RIGHT, SELECT, SELECT);
			Assert.True(Shows("停止"));
			OrderAutomaticallyForEveryRack();
			foreach (MapChip c in Racks())
			{
				Assert.True(c.orderAuto_);
				Assert.Equal(5, c.orderPoint_);
				Assert.Equal(10, c.orderAutoCount_);
			}
			// Into March: far more sold than the opening stock, and the basic maker a friend.
			RunUntil(() => apdat_.save_.ints[5] >= 2, 200000);
			Maker basic = apdat_.makers_[0];
			Assert.True(basic.salesCount_ + apdat_.makers_[1].salesCount_ > 2 * stock);
			Assert.True(basic.friendship_ >= 1);
		}

		[Fact]
		public void AnOrderIsToldOnceAndAStylePutAfterComesLater()
		{
			NewGame();
			ToOpening();
			apdat_.save_.lngs[0] = 100000;
			// Racks kept stocked (an empty shop's notice stays before other news); ordered at 13:00,
			// as the orders told at 14:00 are those of the two hours before. The two racks' clothes
			// are casual: the first ordered with casual put after, the second first.
			foreach (MapChip c in Racks()) c.warehouse_ = 1000;
			RunUntil(() => apdat_.GetTime() >= 13 * 3600, 5000);
			MapChip after = Racks()[0], first = Racks()[1];
			apdat_.save_.ints[42] = 2;
			after.SetOrderManual(5);
			apdat_.save_.ints[42] = 0;
			first.SetOrderManual(5);
			int told = 0;
			bool shown = false;
			for (int i = 0; i < 30000 && first.orderPeriod_ > 0; i++)
			{
				host_.Frame();
				if (Top() is SubForm) Keys(SELECT);
				if (Shows("分注文しました") && !shown) told++;
				shown = Shows("分注文しました");
			}
			Assert.Equal(-1, first.orderPeriod_);
			Assert.True(after.orderPeriod_ > 0);
			Assert.Equal(1, told);
		}

		[Fact]
		public void CustomersWaitForTheOpenShopAndPayAClerkAtTheCounter()
		{
			NewGame();
			for (int i = 0; i < 5000 && !apdat_.openShop_; i++)
			{
				host_.Frame();
				Assert.Equal(0, apdat_.customerCount_);
			}
			ToOpening();
			long money = apdat_.GetMoney();
			bool served = false;
			for (int i = 0; i < 6000 && apdat_.GetMoney() == money; i++)
			{
				host_.Frame();
				Human clerk = apdat_.clerks_[1][0];
				for (int j = 0; j < apdat_.customers_.Size(); j++)
				{
					Human h = (Human)apdat_.customers_.ElementAt(j);
					if (h.state_ == Human.STATE_COUNTER_MAIN_CUSTOMER) Assert.Same(h.dstChip_, clerk.dstChip_);
				}
				served |= clerk.state_ == Human.STATE_COUNTER_MAIN_CLERK;
			}
			Assert.True(served);
			Assert.True(apdat_.GetMoney() > money);
		}

		[Fact]
		public void EveryEventTheCodeRunsByNumberShowsItsTalk()
		{
			NewGame();
			ToOpening();
			int[] ids = { 22, 23, 24, 26, 27, 28, 29, 30, 39, 41, 42, 45, 46, 47, 50, 51, 52, 53, 54, 55, 56, 57, 59, 61, 62, 63, 69,
				76, 77, 78, 79, 81, 83, 84, 85, 86, 93, 94, 95, 96, 97, 98, 99, 101, 102, 103, 104, 108, 109, 110, 111, 112, 156, 157,
				158, 160, 161, 163, 164 };
			foreach (int id in ids)
			{
				Assert.NotNull(apdat_.ExecEvent(id, "a\tb\tc\td", new int[] { 3, 0, 0, 0 }));
				while (Top() is SubForm) FormManager.GetInstance().Pop(Top());
			}
		}

		// The menu's requests and their talk, down to the request's row among those offered (a show is offered too once
		// the money reaches it).
		private void ToRequest(int id)
		{
			Keys(SOFT1, DOWN, DOWN, DOWN, SELECT, SELECT);
			for (int i = 0; i < id; i++) if (apdat_.requestData_[i].state_ == 1) Keys(DOWN);
		}

		[Fact]
		public void AnEnlargeRequestOpensTheFloorAboveAndACoordinateRequestIsOffered()
		{
			NewGame();
			ToOpening();
			// A customer who comes in offers its coordinate request; the enlarge request comes at 13:00.
			RunUntil(() => apdat_.requestData_[2].state_ == 1 && apdat_.GetTime() >= 14 * 3600, 20000);
			apdat_.save_.lngs[0] = 400000;
			long takings = apdat_.save_.lngs[6];
			// The enlarge request's row shows the cheapest kind the screen offers.
			ToRequest(4);
			Assert.True(Shows("40万円〜"));
			// Its detail, the kinds of floor and their talk, the next kind, yes.
			Keys(SELECT, SELECT, SELECT, RIGHT);
			Assert.True(Shows("Compact floor"));
			Keys(SELECT, SELECT);
			Assert.Equal(2, apdat_.enlargeFloor_);
			Assert.Equal(2, apdat_.enlargeFloorType_);
			// All of it is paid; the customers still pay at the counter meanwhile.
			Assert.Equal(apdat_.save_.lngs[6] - takings, apdat_.GetMoney());
			RunUntil(() => apdat_.map_[2].enable_, 40000);
			Keys(UP);
			Assert.Equal(2, apdat_.floor_);
			Assert.True(Shows("2F"));
		}

		[Fact]
		public void ASavedShopGoesOnAfterQuittingAndStartingAgain()
		{
			NewGame();
			ToOpening();
			Frames(200);
			long money = apdat_.GetMoney();
			int time = apdat_.GetTime();
			int stock = Racks()[0].itemCount_;
			// The save, then its end closed; the shop waits under the menus.
			host_.Key(SOFT2);
			Frames(5);
			host_.Key(SELECT);
			// The menu, the system menu, quit and yes.
			Keys(SOFT1, DOWN, DOWN, DOWN, DOWN, DOWN, SELECT, DOWN, DOWN, DOWN, DOWN, DOWN, SELECT, LEFT, SELECT);
			Assert.False(host_.IsAlive());

			Start();
			Keys(SELECT);
			host_.Key(SELECT);
			Assert.Same(apdat_.frmGame_, Top());
			Assert.Equal(money, apdat_.GetMoney());
			Assert.Equal(time, apdat_.GetTime());
			Assert.Equal(stock, Racks()[0].itemCount_);
			// An empty place of the floor still takes a rack two cells wide.
			Assert.Equal(2, apdat_.map_[1].chips_[4][1].cellWidth_);
		}

		[Fact]
		public void AContinuedGameKeepsWhatPlayChangedInTheTables()
		{
			NewGame();
			ToOpening();
			// Set directly, as a long game would: a request under way, a contract and a friend,
			// a cloth shown, an item used up, a talent learned, a trophy, a job found, a rack ordering.
			apdat_.requestData_[4].state_ = 2;
			apdat_.makers_[1].contract_ = true;
			apdat_.makers_[1].friendship_ = 2;
			apdat_.clothes_[3].visible_ = true;
			apdat_.items_[0].count_ = 0;
			apdat_.characters_[1].AddTalent(apdat_.talents_[2]);
			apdat_.trophies_[1].visible_ = true;
			apdat_.jobs_[1].visible_ = true;
			Racks()[0].SetOrderAuto(10, 5);
			SaveAndContinue();
			Assert.Equal(2, apdat_.requestData_[4].state_);
			Assert.True(apdat_.makers_[1].contract_);
			Assert.Equal(2, apdat_.makers_[1].friendship_);
			Assert.True(apdat_.clothes_[3].visible_);
			Assert.Equal(0, apdat_.items_[0].count_);
			Assert.Equal(0, apdat_.characters_[1].ExistTalent(apdat_.talents_[2]));
			Assert.True(apdat_.trophies_[1].visible_ && apdat_.jobs_[1].visible_);
			Assert.True(Racks()[0].orderAuto_);
			Assert.Equal(10, Racks()[0].orderAutoCount_);
		}

		// The save, then quit from the system menu, and つづきから in a new start.
		private void SaveAndContinue()
		{
			host_.Key(SOFT2);
			Frames(5);
			host_.Key(SELECT);
			Keys(SOFT1, DOWN, DOWN, DOWN, DOWN, DOWN, SELECT, DOWN, DOWN, DOWN, DOWN, DOWN, SELECT, LEFT, SELECT);
			Start();
			Keys(SELECT);
			host_.Key(SELECT);
		}

		[Fact]
		public void AContinuedGamePaysAtTheCounterAndClosesAsANewOneDoes()
		{
			NewGame();
			ToOpening();
			// Saved with a customer in the counter's queue and passers on the street.
			MapChip counter = null;
			foreach (MapChip c in apdat_.allEquipments_) if (c.model_.id_ == 24) counter = c;
			RunUntil(() => counter.GetQueueNum() > 0 && Array.Exists(apdat_.passers_, h => h.state_ != 0), 20000);
			SaveAndContinue();
			long takings = apdat_.save_.lngs[6];
			RunUntil(() => !apdat_.openShop_, 20000);
			Assert.True(apdat_.save_.lngs[6] > takings);
		}

		[Fact]
		public void ACustomersBestPurchaseAndHistoryShowAfterAContinue()
		{
			NewGame();
			ToOpening();
			RunUntil(() => Array.Exists(apdat_.characters_, c => c.payMax_ > 0), 20000);
			int id = Array.Find(apdat_.characters_, c => c.payMax_ > 0).id_;
			string best = MyFormBase.YEN("円", apdat_.characters_[id].payMax_) + "購入";
			string cloth = ((Cloth)((object[])apdat_.characters_[id].history_.ElementAt(0))[0]).name_;
			SaveAndContinue();
			// The menu, the information menu, its customers, the last page's and the talk; round to the one who paid.
			Keys(SOFT1, DOWN, DOWN, DOWN, DOWN, SELECT, DOWN, SELECT, LEFT, SELECT, SELECT);
			for (int i = 0; i < 10 && !Shows(apdat_.characters_[id].GetFullName()); i++) Keys(RIGHT);
			Assert.True(Shows(best));
			// Its history page.
			Keys(DOWN);
			Assert.True(Shows(cloth));
		}

		[Fact]
		public void TheLiteLimitShowsItsTalksAndOpensTheStore()
		{
			NewGame();
			ToOpening();
			List<string> opened = new List<string>();
			Action<string> browser = Canvas.browser_;
			Canvas.browser_ = url => opened.Add(url);
			try
			{
				apdat_.save_.ints[4] = 1;
				apdat_.save_.ints[5] = 2;
				apdat_.save_.ints[7] = 23 * 3600;
				Frames(60);
				Assert.True(Shows("おつかれさまでした"));
				int talks = 0;
				while (Top() is SubForm)
				{
					talks++;
					Keys(SELECT);
				}
				Assert.Equal(4, talks);
				Assert.False(host_.IsAlive());
				Assert.Single(opened);
				Assert.StartsWith("market://details?id=fukuya&", opened[0]);
			}
			finally
			{
				Canvas.browser_ = browser;
			}
		}

		[Fact]
		public void TheShopSettingChangesThePriceAndKeepsIt()
		{
			NewGame();
			// The menu, the shop menu, its setting and its first talk; down to the saved price, down to the next.
			Keys(SOFT1, DOWN, DOWN, SELECT, DOWN, DOWN, SELECT, SELECT);
			Assert.True(Shows("商品の価格設定"));
			Keys(DOWN, DOWN, SOFT2);
			Assert.Same(apdat_.frmGame_, Top());
			// The menu keeps its cursor on the shop; down goes to the kept price.
			Keys(SOFT1, SELECT, DOWN, DOWN, SELECT, DOWN);
			Assert.Equal(3, ((SubForm)Top()).select_);
		}

		[Fact]
		public void TheCustomerListPagesByClienteleAndOpensACustomer()
		{
			NewGame();
			// The menu, the information menu, its customers; the last page's only customer.
			Keys(SOFT1, DOWN, DOWN, DOWN, DOWN, SELECT, DOWN, SELECT);
			Assert.True(Shows("全お客情報 1/8"));
			Keys(LEFT, SELECT, SELECT);
			Assert.True(Shows("Yamamoto Keiko"));
			Keys(SOFT2, SOFT2);
			Assert.Same(apdat_.frmGame_, Top());
		}

		[Fact]
		public void TheManualPagesRoundToItsAboutPage()
		{
			NewGame();
			// The menu, the system menu, how to play.
			Keys(SOFT1, DOWN, DOWN, DOWN, DOWN, DOWN, SELECT, DOWN, DOWN, SELECT);
			Assert.True(Shows("遊び方 1/" + apdat_.manualTexts_.Length));
			Keys(LEFT);
			Assert.True(Shows("このゲームについて"));
			Keys(RIGHT, RIGHT);
			Assert.True(Shows("遊び方 2/"));
		}

		[Fact]
		public void ANewGamesClerkIsThereToPlace()
		{
			NewGame();
			// The menu, the clerk menu, placement and its talk: the clerk's level-ups.
			Keys(SOFT1, DOWN, SELECT, SELECT, SELECT);
			Assert.True(Shows("レベルアップ"));
			Assert.True(Shows("Itoさん"));
		}

		[Fact]
		public void AFirstTimeTalkIsOverItsScreenAndATalksPageTurnsOnlyOnceShownWhole()
		{
			NewGame();
			// The menu, the clerk menu, placement: its first-time talk (event 95) over it, then the placement.
			Keys(SOFT1, DOWN, SELECT, SELECT);
			Assert.True(Shows("店員さんの詳しい情報が見られ"));
			Keys(SELECT);
			Assert.True(Shows("レベルアップ"));
			// Select at any frame of a talk's first page (event 86): it turns the page only once the page was shown whole.
			for (int d = 0; d < 10; d++)
			{
				SubForm talk = apdat_.ExecEvent(86, "a\tb\tc\td", new int[] { 3, 0, 0, 0 });
				Frames(d);
				bool whole = Shows("りがとう!");
				host_.Key(SELECT);
				Assert.True(whole || Shows("りがとう!"));
				FormManager.GetInstance().Pop(talk);
			}
		}

		[Fact]
		public void TheClerkListOpensOnTheFloorOnViewAndHiresThere()
		{
			NewGame();
			apdat_.map_[2].enable_ = true;
			Keys(UP);
			// The menu, the clerk menu, the clerk list; round the open floors.
			Keys(SOFT1, DOWN, SELECT, DOWN, DOWN, SELECT);
			Assert.True(Shows("店員一覧 2F"));
			Keys(RIGHT);
			Assert.True(Shows("店員一覧 1F"));
			Keys(RIGHT, SELECT, SELECT);
			Assert.Single(apdat_.clerks_[2]);
		}

		[Fact]
		public void ARackBuiltBesideItsPartnerMakesTheirCombination()
		{
			NewGame();
			ToOpening();
			apdat_.save_.lngs[0] = 100000;
			// Build mode, its talk, the place below the T-shirts' hanger: a hanger rack of denim pants, yes.
			Keys(SELECT, SELECT, DOWN, DOWN, RIGHT, UP, SELECT, SELECT, SELECT, RIGHT, SELECT, SELECT);
			MapChip rack = apdat_.selChip_;
			Assert.Equal("Denim pants", rack.cloth_.name_);
			RunUntil(() => rack.IsBuildFinish() && !(Top() is SubForm), 3000);
			// The menu, its information, the combinations and their first talk.
			Keys(SOFT1, DOWN, DOWN, DOWN, DOWN, SELECT, DOWN, DOWN, DOWN, DOWN, SELECT, SELECT);
			Assert.True(Shows("配置相性図鑑 全1件"));
			Assert.Single(rack.combinations_);
		}

		[Fact]
		public void TheChangeListTakesOnlyClothesTheShopDealsIn()
		{
			NewGame();
			ToOpening();
			// Build mode, its talk, the T-shirts' hanger, its details, down to the change of cloth;
			// there the fourth slot, the tweed jacket the shop does not deal in yet.
			Keys(SELECT, SELECT, DOWN, RIGHT, SELECT, DOWN, DOWN, SELECT, RIGHT, RIGHT, RIGHT, SELECT);
			Assert.False(Shows("に変更しますか"));
			Assert.Equal("White T-shirt", apdat_.selChip_.cloth_.name_);
		}

		[Fact]
		public void ACustomerPaysTheTaggedPriceAtTheShopsPriceLevel()
		{
			NewGame();
			ToOpening();
			// A price tag on the hanger racks (+100), then the menu, the shop menu, its setting and
			// its first talk: the price from 定価 down to かなり高く.
			apdat_.items_[3].ExecItem(0);
			Keys(SOFT1, DOWN, DOWN, SELECT, DOWN, DOWN, SELECT, SELECT, DOWN, DOWN, DOWN, SOFT2);
			Assert.Equal(4, apdat_.save_.ints[SubForm.TYPE_BUILD_CONFIRM]);
			int paid = 0;
			RunUntil(() =>
			{
				for (int i = 0; i < apdat_.customers_.Size(); i++)
				{
					java.util.Vector basket = ((Human)apdat_.customers_.ElementAt(i)).basket_;
					for (int j = 0; j < basket.Size(); j++)
						if (((Human.BasketItem)basket.ElementAt(j)).cloth_ == apdat_.clothes_[0]) paid = ((Human.BasketItem)basket.ElementAt(j)).price_;
				}
				return paid > 0;
			}, 20000);
			Assert.Equal((1500 + 100) * 120 / 100, paid);
		}

		[Fact]
		public void TheFirstCustomerWinsATrophyTheListShowsAndTheMenuMarks()
		{
			NewGame();
			ToOpening();
			RunUntil(() => apdat_.trophies_[0].visible_, 20000);
			Keys(SOFT1);
			Assert.True(((SubForm)Top()).menuNewInfoTrophy_);
			// The information menu, its trophies and their first talk.
			Keys(DOWN, DOWN, DOWN, DOWN, SELECT, DOWN, DOWN, SELECT, SELECT);
			Assert.True(Shows("トロフィー 全1件"));
			Assert.True(Shows("First customer"));
			// Seen, the trophy leaves the menu unmarked.
			Keys(SOFT2, SOFT1);
			Assert.False(((SubForm)Top()).menuNewInfoTrophy_);
		}

		[Fact]
		public void ACoordinateRequestFinishesWhenItsClientComesInAgainAndPaysItsMedals()
		{
			NewGame();
			ToOpening();
			// The racks and rooms pay no medals here, so the medals counted are the request's;
			// stocked, they keep the customers, the client among them, coming.
			foreach (ChipModel m in apdat_.models_) m.rewardMedal_ = 0;
			foreach (MapChip c in Racks()) c.itemCount_ = 500;
			RequestData rd = apdat_.requestData_[2];
			RunUntil(() => rd.state_ == 1 && apdat_.GetTime() >= 14 * 3600, 20000);
			// The coordinate's row.
			ToRequest(2);
			// Its detail and the coordinate: the first cloth in the first slot, ten medals, decide and yes.
			// The style wanted is only the first cloth's casualness, which it meets whole.
			Coordinate wanted = apdat_.coordinates_[0];
			wanted.casual_ = 1;
			wanted.grade_ = wanted.dandy_ = wanted.sexy_ = 0;
			apdat_.AddMedal(10);
			Keys(SELECT, SELECT, SELECT, SELECT);
			int ratio = ((SubForm)Top()).value_;
			Assert.Equal(100, ratio);
			Keys(DOWN, DOWN, RIGHT, RIGHT, RIGHT, RIGHT, RIGHT, RIGHT, RIGHT, RIGHT, RIGHT, RIGHT, DOWN, SELECT, SELECT);
			// The chance kept is the one the confirm showed: the base at most 90, with the medals at most 98.
			Assert.Equal(System.Math.Min(System.Math.Min(ratio, 90) + 10, 98), apdat_.characters_[rd.chara_].coordinateInfo_.ratio_);
			// Under way once its talk closes; it waits for the client to come in again.
			RunUntil(() => rd.state_ == 2, 100);
			int medal = apdat_.GetMedal();
			RunUntil(() => rd.state_ == 3, 100000);
			Assert.Equal(medal + rd.reward_, apdat_.GetMedal());
		}

		[Fact]
		public void AFashionShowFromTheRequestsSeatsItsViewersEndsAndPaysItsMedals()
		{
			NewGame();
			ToOpening();
			apdat_.save_.lngs[0] = 100000;
			foreach (MapChip c in Racks()) c.itemCount_ = 500;
			foreach (ChipModel m in apdat_.models_) m.rewardMedal_ = 0;
			RunUntil(() => apdat_.requestData_[1].state_ == 1, 20000);
			// The menu's requests and their talk, the show (second), its detail and yes: held the next day.
			Keys(SOFT1, DOWN, DOWN, DOWN, SELECT, SELECT, DOWN, SELECT, SELECT, SELECT);
			Assert.Equal(2, apdat_.requestData_[1].state_);
			int medal = apdat_.GetMedal();
			Map map = apdat_.map_[1];
			RunUntil(() => map.stageState_ == 3, 100000);
			// Its visitors came in and filled the seats by 9:00, which its talk tells.
			Assert.True(apdat_.CheckAlreadyEvent(63));
			Assert.True(map.stageReach_ > 2);
			// Its viewers get up and the shop closes; the stage cleared at midnight finishes the request.
			RunUntil(() => apdat_.requestData_[1].state_ == 3, 100000);
			Assert.Equal(medal + 5, apdat_.GetMedal());
		}

		// Runs until a customer has just begun to pay the clerk at the counter, then build mode
		// (its talk the first time) with the cursor from the back door right and down, a chip a key.
		private Human BuildWhileACustomerPays(int right, int down)
		{
			Human paying = null;
			RunUntil(() =>
			{
				foreach (Human h in apdat_.customers_) if (h.state_ == Human.STATE_COUNTER_MAIN_CUSTOMER && h.counterWaitFrame_ == 1) paying = h;
				return paying != null;
			}, 20000);
			Keys(SELECT);
			while (Top() is SubForm) Keys(SELECT);
			for (int i = 0; i < 9; i++) Keys(UP, LEFT);
			for (int i = 0; i < right; i++) Keys(RIGHT);
			for (int i = 0; i < down; i++) Keys(DOWN);
			return paying;
		}

		[Fact]
		public void ACustomerPaysAtTheCounterWhenAFixtureIsMovedMeanwhile()
		{
			NewGame();
			ToOpening();
			apdat_.save_.lngs[0] = 100000;
			// The fitting room: its move onto the clerk's place left of the counter.
			Human paying = BuildWhileACustomerPays(6, 3);
			Keys(SELECT, SELECT, UP, UP, UP, LEFT, LEFT, SELECT);
			Assert.Equal(39, apdat_.map_[1].chips_[0][4].model_.id_);
			RunUntil(() => paying.state_ == Human.STATE_COUNTER_FINISH_CUSTOMER, 2000);
		}

		[Fact]
		public void ACustomerPaysAtTheCounterWhenAWagonIsChosenForTheClerksPlaceAndBackedOut()
		{
			NewGame();
			ToOpening();
			apdat_.save_.lngs[0] = 100000;
			// Build list, the wagon (its talk), back at its clothes, the list and build mode.
			Human paying = BuildWhileACustomerPays(4, 0);
			Keys(SELECT, DOWN, DOWN, SELECT);
			while (((SubForm)Top()).type_ == SubForm.TYPE_TALK) Keys(SELECT);
			Keys(SOFT2, SOFT2, SOFT2);
			Assert.Null(apdat_.map_[1].chips_[0][4].model_);
			RunUntil(() => paying.state_ == Human.STATE_COUNTER_FINISH_CUSTOMER, 2000);
		}

		[Fact]
		public void ARackMovedToAnotherFloorIsReachedThere()
		{
			NewGame();
			ToOpening();
			apdat_.map_[2].enable_ = true;
			MapChip rack = apdat_.map_[1].chips_[2][1];
			// Build mode and its talk, from the back door the hanger rack, 移動, the floor above, from its back door the place.
			Keys(SELECT);
			while (Top() is SubForm) Keys(SELECT);
			for (int i = 0; i < 9; i++) Keys(UP, LEFT);
			Keys(DOWN, RIGHT, DOWN, SELECT, SELECT, SOFT1);
			for (int i = 0; i < 9; i++) Keys(UP, LEFT);
			Keys(DOWN, RIGHT, DOWN, SELECT);
			Assert.Same(apdat_.map_[2], rack.map_);
			// A man come up the stairs to 2F takes from it.
			Human h = new Human(apdat_.characters_[1]);
			h.floor_ = 2;
			h.inShop_ = true;
			h.current_ = apdat_.map_[2].stair_.points_[0];
			h.x_ = h.current_.x_;
			h.y_ = h.current_.y_;
			h.AddScript(Human.SCR_SEARCH_ROUTE);
			apdat_.customers_.AddElement(h);
			apdat_.AddHuman(h);
			RunUntil(() => h.basket_.Size() > 0, 3000);
		}

		[Fact]
		public void ARackMovedOntoAPlaceOfAnotherShapeKeepsItThroughTheSaveAndIsTakenFrom()
		{
			NewGame();
			ToOpening();
			// Build mode and its talk, from the back door the hanger rack, 移動, the 1x2 place at (0,2); セーブ.
			Keys(SELECT);
			while (Top() is SubForm) Keys(SELECT);
			for (int i = 0; i < 9; i++) Keys(UP, LEFT);
			Keys(DOWN, DOWN, RIGHT, SELECT, SELECT);
			for (int i = 0; i < 9; i++) Keys(UP, LEFT);
			Keys(DOWN, DOWN, SELECT, SOFT2, SELECT);
			Assert.True(apdat_.LoadGame());
			MapChip[][] cells = apdat_.map_[1].chips_;
			MapChip rack = cells[2][0];
			Assert.Equal("Hanger rack", rack.model_.name_);
			Assert.Same(rack, cells[3][0].parent_);
			Assert.Null(cells[2][1].model_);
			Assert.Equal(2, cells[2][1].cellWidth_);
			Assert.Same(cells[2][1], cells[2][2].parent_);
			Assert.Equal("Shelf", cells[2][4].model_.name_);
			int items = rack.itemCount_;
			RunUntil(() => rack.itemCount_ < items, 3000);
		}

		[Fact]
		public void AnOpenedFloorTakesARackItsClerkBuildsAndCustomersComeUpTheStairsToBuyThere()
		{
			NewGame();
			ToOpening();
			// As the shop closes no customer comes in to offer a request in between the keys.
			RunUntil(() => apdat_.requestData_[4].state_ == 1 && apdat_.GetTime() >= 20 * 3600, 20000);
			apdat_.save_.lngs[0] = 2000000;
			// The enlarge request, its detail, the kinds of floor and their talk, the compact floor, yes.
			ToRequest(4);
			Keys(SELECT, SELECT, SELECT, RIGHT, SELECT, SELECT);
			RunUntil(() => apdat_.map_[2].enable_, 40000);
			// At night, build mode and its talk, the chip picked first, the build list's equipment: the stairs.
			Keys(SELECT, SELECT, SELECT, RIGHT, SELECT);
			Assert.Same(apdat_.selChip_, apdat_.map_[1].stair_);
			// 2F, build mode and its talk, a place below the chip picked first: a hanger rack, its talk, its cloth, yes.
			Keys(UP, SELECT, SELECT, DOWN, RIGHT, SELECT, SELECT, SELECT, SELECT);
			MapChip rack = apdat_.selChip_;
			Assert.Equal("Hanger rack", rack.model_.name_);
			while (Top() is SubForm) Keys(SELECT);
			// The menu (on its requests still), the clerk menu, the clerk list on 2F: the first to hire, yes, the talks.
			Keys(SOFT1, UP, UP, SELECT, DOWN, DOWN, SELECT, SELECT, SELECT, SELECT, SELECT, SOFT2);
			Assert.Single(apdat_.clerks_[2]);
			// The rack list, its first rack's order settings after their talk: automatic for every rack.
			Keys(RIGHT, RIGHT, SELECT, SELECT);
			OrderAutomaticallyForEveryRack();
			// The clerk of 2F builds the rack; in the days after, customers go up the stairs and buy from it.
			int stock = 0;
			bool sold = false;
			RunUntil(() => sold |= rack.IsBuildFinish() && stock > (stock = rack.itemCount_), 100000);
			Assert.Equal(2, rack.map_.floor_);
			Assert.True(Shows("2F Hanger rack"));
		}
	}
}
