/*
 * Checks the shop model on map_[1] of a freshly reset AppData: routes from the entrance, requests,
 * stock ordering, building and taking down racks, cloth combinations and items used on clerks. The
 * tests set map cells and save values directly, call the model's own update methods and assert on
 * the fields those leave behind.
 */
using Xunit;
using java.util;
using fukuya.data;
using fukuya.main;
using game;

namespace Game.Tests
{
	public class ModelTests
	{
		private readonly AppData apdat_;
		private readonly Map map_;

		public ModelTests()
		{
			apdat_ = AppData.GetInstance();
			apdat_.InitializeAppData();
			map_ = apdat_.map_[1];
		}

		// A rack of a cloth built on the empty place at xi, yi, finished.
		private MapChip Rack(int model, int xi, int yi, int cloth)
		{
			MapChip chip = map_.chips_[yi][xi];
			chip.SetEquipment(apdat_.models_[model]);
			// Setting buildValue_ to the model's buildTime_ before ChangeState(STATE_NORMAL) skips
			// the build wait, and UpdateParameters is called last so it sees the cloth set just
			// before.
			chip.buildValue_ = chip.model_.buildTime_;
			chip.ChangeState(MapChip.STATE_NORMAL);
			chip.cloth_ = apdat_.clothes_[cloth];
			chip.UpdateParameters();
			return chip;
		}

		[Fact]
		public void CustomerWalksFromTheDoorToTheCounterOverTheEmptyCellsBetween()
		{
			MapChip counter = map_.chips_[0][5];
			// The route comes back goal first: element 0 is the counter's point. The loop
			// therefore walks from the last element, next to the entrance, toward the goal, and
			// checks that every node is a branch of the one before.
			Vector route = map_.route_.Search(map_.entrance_.points_[0], counter.points_[0]);

			Assert.Null(map_.chips_[3][3].model_);
			// The counter spans more than one cell; cell [0][6] points to the chip at [0][5] as
			// its parent.
			Assert.Same(counter, map_.chips_[0][6].parent_);
			Assert.NotNull(route);
			Assert.Same(counter.points_[0], route.FirstElement());
			RouteNode from = map_.entrance_.points_[0];
			for (int i = route.Size() - 1; i >= 0; i--)
			{
				RouteNode next = (RouteNode)route.ElementAt(i);
				Assert.Contains(next, from.branches_);
				from = next;
			}
		}

		[Fact]
		public void ShowIsOfferedOnItsTermsPaidWhenTakenAndDoneWhenItsStageIsCleared()
		{
			RequestData show = apdat_.requestData_[1];
			// lngs[0] is the money that the show's terms and price read: the offer stays closed at
			// 10000 and opens at 100000, with state 1 and new_ set.
			apdat_.save_.lngs[0] = 10000;
			Assert.False(show.CheckAppearCondition());
			apdat_.save_.lngs[0] = 100000;
			Assert.True(show.CheckAppearCondition());
			Assert.Equal(1, show.state_);
			Assert.True(show.new_);

			int medal = apdat_.GetMedal();
			show.Start();
			map_.SetStage(show.GetStageID());
			Assert.Equal(2, show.state_);
			Assert.Equal(100000 - show.price_, apdat_.save_.lngs[0]);
			Assert.False(show.CheckFinishCondition());

			// A stage id of int.MaxValue meets the finish condition, which also moves the state to
			// 3 and pays reward_ in medals.
			map_.SetStage(int.MaxValue);
			Assert.True(show.CheckFinishCondition());
			Assert.Equal(3, show.state_);
			Assert.Equal(medal + show.reward_, apdat_.GetMedal());
		}

		[Fact]
		public void OrderedStockGoesOnTheRackUpToItsCapacity()
		{
			MapChip rack = map_.chips_[2][1];
			rack.UpdateParameters();
			apdat_.save_.lngs[0] = 1000000;
			rack.itemCount_ = 0;

			int ordered = rack.SetOrderManual(30);
			Assert.Equal(30, ordered);
			// Each of the 30 items costs the cloth's prime cost, taken from lngs[0] as soon as the
			// order is placed.
			Assert.Equal(1000000 - 30 * rack.cloth_.GetPrimeCost(), apdat_.save_.lngs[0]);
			Assert.Contains(rack, apdat_.order_);

			// Delivery is done by hand here: the ordered count goes into warehouse_, and Update
			// then fills the rack to capacity_ from it. For example, 30 ordered with a capacity of
			// 20 leaves 10 in the warehouse.
			rack.warehouse_ += rack.orderCount_;
			rack.ResetOrder();
			rack.Update();
			Assert.Equal(rack.capacity_, rack.itemCount_);
			Assert.Equal(30 - rack.capacity_, rack.warehouse_);
		}

		[Fact]
		public void RackBuiltOnAPlaceBlocksItsCellsUntilTakenDown()
		{
			// GetCellX and GetCellY give the route position of cell (2, 4), which starts with a
			// route node.
			RouteNode spot = map_.route_.GetRouteNode(Map.GetCellX(2, 4), Map.GetCellY(2, 4));
			Assert.NotNull(spot);

			MapChip rack = Rack(0, 1, 4, 0);
			// Model 0 covers two cells, so building at xi 1 also fills xi 2 and takes that cell's
			// route node away.
			Assert.Same(rack.model_, map_.chips_[4][2].model_);
			Assert.Contains(rack, apdat_.allEquipments_);
			Assert.Null(map_.route_.GetRouteNode(Map.GetCellX(2, 4), Map.GetCellY(2, 4)));

			rack.StartDestroy();
			// Taking down finishes after exactly DESTROY_FRAME calls to UpdateDestroy, which
			// clears the chip and gives its cells back to the route.
			for (int i = 0; i < MapChip.DESTROY_FRAME; i++) rack.UpdateDestroy();
			Assert.Null(rack.model_);
			Assert.Null(rack.cloth_);
			Assert.DoesNotContain(rack, apdat_.allEquipments_);
			Assert.NotNull(map_.route_.GetRouteNode(Map.GetCellX(2, 4), Map.GetCellY(2, 4)));
		}

		[Fact]
		public void RacksSideBySideMakeTheirCombinationAndGainItsAppeal()
		{
			MapChip shirts = Rack(0, 1, 4, 0);
			MapChip denim = Rack(0, 1, 3, 1);
			int appeal = shirts.GetAppeal(false);

			// Racks of cloths 0 and 1 in column xi 1, one row apart, form combinations_[0], whose
			// bonus_ is added to the appeal once this call has run.
			map_.UpdateClothCombination(true);

			ClothCombination cc = apdat_.combinations_[0];
			Assert.True(cc.visible_);
			Assert.Contains(cc, denim.combinations_);
			Assert.Equal(appeal + cc.bonus_, shirts.GetAppeal(false));
		}

		[Fact]
		public void ItemRaisesAClerksSenseAsFarAsLoveAllows()
		{
			Character clerk = apdat_.characters_[3];
			int sense = clerk.GetSense();
			int target = clerk.GetLVUpValueSense(clerk.GetLevel()) + clerk.GetTalentValueSense() + 10;

			apdat_.items_[2].ExecItem(clerk.id_);

			// Each use moves sense love_/10 of the way to its cap, with integer division: sense
			// 20, cap 50 and love_ 3 give 20 + 30 * 3 / 10 = 29.
			Assert.Equal(sense + (target - sense) * clerk.love_ / 10, clerk.GetSense());
		}
	}
}
