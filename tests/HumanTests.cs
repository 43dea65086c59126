using Xunit;
using fukuya.main;
using game;

// The game keeps one AppData; tests that reset it must not run side by side.

namespace Game.Tests
{
	public class HumanTests
	{
		private readonly AppData apdat_;
		private readonly Map map_;
		private readonly MapChip rack_;

		public HumanTests()
		{
			apdat_ = AppData.GetInstance();
			apdat_.InitializeAppData();
			map_ = apdat_.map_[1];
			rack_ = map_.chips_[2][1];
		}

		// A man in the shop at its door: of the racks only the hanger rack has clothes for him.
		private Human Customer()
		{
			Human h = new Human(apdat_.characters_[1]);
			h.floor_ = 1;
			h.inShop_ = true;
			h.current_ = map_.entrance_.points_[0];
			h.x_ = h.current_.x_;
			h.y_ = h.current_.y_;
			h.ChangeState(Human.STATE_MOVE);
			apdat_.AddHuman(h);
			return h;
		}

		// A man setting out from an end of the street for the open shop, a frame under way.
		private Human CustomerFromTheStreet()
		{
			apdat_.openShop_ = true;
			Human h = new Human(apdat_.characters_[1]);
			h.AddScript(Human.SCR_SEARCH_OUTSIDE_ENTRANCE);
			h.AddScript(Human.SCR_SEARCH_ROUTE);
			apdat_.AddHuman(h);
			Run(h, 1, () => false);
			return h;
		}

		private static int Run(Human h, int frames, System.Func<bool> until)
		{
			for (int i = 0; i < frames; i++)
			{
				if (until()) return i;
				// As the game loop does each frame.
				Human.snSearchRouteCount = 0;
				h.Update();
			}
			return frames;
		}

		[Fact]
		public void CustomerWalksToRackAndTakesCloth()
		{
			Human h = Customer();
			h.AddScript(Human.SCR_SEARCH_ROUTE);

			Run(h, 1, () => false);
			Assert.Same(rack_, h.dstChip_);
			Assert.True(h.route_.Size() > 1);

			int frames = Run(h, 300, () => h.basket_.Size() > 0);
			Assert.True(frames < 300);
			Human.BasketItem item = (Human.BasketItem)h.basket_.ElementAt(0);
			Assert.Same(rack_.cloth_, item.cloth_);
			Assert.Equal(1, item.count_);
			Assert.Equal(rack_.cloth_.price_, item.price_);
			Assert.Equal(9, rack_.itemCount_);
			Assert.True(rack_.GetPointIndex(h.current_) >= 0);
			Assert.Equal(h.current_.x_, (int)h.x_);
		}

		[Fact]
		public void CustomerPaysForWhatItTookAndGoesHome()
		{
			Human h = Customer();
			long money = apdat_.save_.lngs[0];
			h.AddScript(Human.SCR_SEARCH_ROUTE);

			int frames = Run(h, 1000, () => h.state_ == Human.STATE_HOME);
			Assert.True(frames < 1000);
			Assert.Equal(money + rack_.cloth_.price_, apdat_.save_.lngs[0]);
			Assert.Equal(0, h.basket_.Size());
			Assert.Equal(1, h.chara_.history_.Size());
			Assert.Same(rack_.cloth_, ((object[])h.chara_.history_.ElementAt(0))[0]);
			Assert.False(h.inShop_);
			Assert.True(h.dstChip_.home_);
		}

		[Fact]
		public void ACustomerPaysWithoutWaitingWhileTheFloorsOnlyClerkWorksOnAnotherFloor()
		{
			// 1F's clerk, moved there by 入れ替え, in the shop on B1F.
			Human clerk = apdat_.clerks_[1][0];
			clerk.inShop_ = true;
			clerk.floor_ = 0;
			Assert.Single(apdat_.clerks_[1]);
			Human h = Customer();
			h.AddScript(Human.SCR_SEARCH_ROUTE);
			Assert.True(Run(h, 1000, () => h.state_ == Human.STATE_HOME) < 1000);
			Assert.Equal(0, h.basket_.Size());
		}

		[Fact]
		public void CustomerGivesUpOnFullQueue()
		{
			for (int i = 0; i < rack_.points_.Length; i++)
			{
				for (int j = 0; j <= rack_.model_.queueMax_; j++) rack_.queue_[i].AddElement(new Human());
			}
			Human h = Customer();
			h.AddScript(Human.SCR_SEARCH_ROUTE);

			int frames = Run(h, 300, () => h.route_.Size() == 0 && rack_.GetPointIndex(h.current_) >= 0);
			Assert.True(frames < 300);
			Run(h, 1, () => false);
			Assert.NotSame(rack_, h.dstChip_);
			for (int i = 0; i < rack_.points_.Length; i++) Assert.DoesNotContain(h, rack_.queue_[i]);

			frames = Run(h, 1000, () => h.state_ == Human.STATE_HOME);
			Assert.True(frames < 1000);
			Assert.Equal(0, h.basket_.Size());
			Assert.Equal(10, rack_.itemCount_);
		}

		[Fact]
		public void ACustomerQueuedAtTheCounterPaysAfterAFixtureIsBoughtMeanwhile()
		{
			Human h = Customer();
			long money = apdat_.save_.lngs[0];
			h.AddScript(Human.SCR_SEARCH_ROUTE);
			Assert.True(Run(h, 1000, () => h.state_ == Human.STATE_COUNTER_MAIN_CUSTOMER) < 1000);

			// Bought on the floor's first empty place: its ways are laid again.
			map_.chips_[1][0].SetEquipment(apdat_.models_[50]);
			Assert.True(Run(h, 1000, () => h.state_ == Human.STATE_HOME) < 1000);
			Assert.Equal(money + rack_.cloth_.price_, apdat_.save_.lngs[0]);
		}

		[Fact]
		public void ACustomerArrivedAtARackTakenDownGoesOn()
		{
			Human h = Customer();
			h.AddScript(Human.SCR_SEARCH_ROUTE);
			// At the rack and not yet in its queue when it is taken down (撤去), as the shop's frames take it.
			Run(h, 300, () => h.dstChip_ == rack_ && h.next_ == null);
			rack_.StartDestroy();
			while (rack_.model_ != null) rack_.UpdateDestroy();

			Assert.True(Run(h, 1000, () => h.state_ == Human.STATE_HOME) < 1000);
			Assert.Equal(0, h.basket_.Size());
		}

		[Fact]
		public void CustomersOnTheStreetWhenTheWaysAreLaidAgainComeInThroughTheEntranceOrWalkOnHome()
		{
			Human coming = CustomerFromTheStreet();
			Assert.False(coming.inShop_);
			// The stairs bought on the floor's first empty place while he walks the street.
			MapChip stairs = map_.chips_[1][0];
			stairs.SetEquipment(apdat_.models_[21]);
			stairs.buildValue_ = stairs.model_.buildTime_;
			Assert.True(Run(coming, 1000, () => coming.inShop_) < 1000);
			Assert.Equal(1, coming.chara_.visitCount_);

			Human going = Customer();
			going.AddScript(Human.SCR_SEARCH_ROUTE);
			Run(going, 5000, () => !going.inShop_ && going.next_ != null);
			// 2F opened and a juice stand bought while he walks home along the street.
			apdat_.map_[2].enable_ = true;
			map_.chips_[0][1].SetEquipment(apdat_.models_[50]);
			Assert.True(Run(going, 1000, () => going.state_ == Human.STATE_HOME) < 1000);
			Assert.Equal(1, going.floor_);
			Assert.False(going.inShop_);
		}

		[Fact]
		public void AFixtureBoughtBeforeTheEntranceKeepsCustomersOut()
		{
			Human coming = CustomerFromTheStreet();
			map_.chips_[map_.entrance_.yi_ - 1][map_.entrance_.xi_].SetEquipment(apdat_.models_[50]);

			Assert.True(Run(coming, 2000, () => coming.state_ == Human.STATE_HOME) < 2000);
			Assert.Equal(0, coming.chara_.visitCount_);
			Assert.Equal(0, coming.basket_.Size());
		}

		// The stairs at (0,1), or at (3,3) beside the stage, with a single free cell before them.
		[Theory]
		[InlineData(0, 1)]
		[InlineData(3, 3)]
		public void CustomersGoDownToB1FAndOnUpTo3FToBuyAndComeBackToPayOn1F(int xi, int yi)
		{
			// B1F, 2F and 3F open, the stairs built on 1F, and on B1F and 3F a rack of the hanger rack's clothes.
			MapChip stairs = map_.chips_[yi][xi];
			stairs.SetEquipment(apdat_.models_[21]);
			stairs.buildValue_ = stairs.model_.buildTime_;
			MapChip[] racks = { apdat_.map_[0].chips_[2][1], apdat_.map_[3].chips_[2][1] };
			apdat_.map_[0].enable_ = apdat_.map_[2].enable_ = apdat_.map_[3].enable_ = true;
			foreach (MapChip rack in racks)
			{
				rack.SetEquipment(rack_.model_);
				rack.buildValue_ = rack.model_.buildTime_;
				rack.ChangeState(MapChip.STATE_NORMAL);
				rack.cloth_ = rack_.cloth_;
				rack.itemCount_ = 10;
			}
			long money = apdat_.save_.lngs[0];

			for (int n = 0; n < 40 && (racks[0].itemCount_ == 10 || racks[1].itemCount_ == 10); n++)
			{
				Human h = Customer();
				h.AddScript(Human.SCR_SEARCH_ROUTE);
				Assert.True(Run(h, 5000, () => h.state_ == Human.STATE_HOME) < 5000);
				Assert.Equal(1, h.floor_);
			}
			Assert.True(racks[0].itemCount_ < 10 && racks[1].itemCount_ < 10);
			int sold = 30 - rack_.itemCount_ - racks[0].itemCount_ - racks[1].itemCount_;
			Assert.Equal(money + sold * rack_.cloth_.price_, apdat_.save_.lngs[0]);
		}
	}
}
