/*
 * Exercises the town logic of GameForm through xUnit facts that drive its static tables and map
 * arrays directly. The constructor fills the shared tables only while KentikuMax is still zero,
 * then starts a town on map 0 and builds one GameForm, so the tables persist across facts while
 * the town is restarted each time. Events are queued with AddEvent and drained through DoEvent,
 * here via the DoEvents helper. Facts then read the resulting static state. The last fact reads
 * back the start of what Serialize writes.
 */
using System.Text;
using form;
using java.io;
using kairo.unity.util;
using Xunit;

namespace Game.Tests
{
	// The town parts of GameForm. The tables are filled once (NewGamePara appends to them);
	// every test starts a new town on map 0.
	public class TownTests
	{
		/// <summary>
		/// Used for the instance methods such as DoEvent, SimMyRoad and SimTakasa; the town state
		/// they change lives in static fields.
		/// </summary>
		private readonly GameForm form_;

		public TownTests()
		{
			// xUnit builds a new TownTests for every fact, so without this guard each fact would
			// append another copy of every table entry.
			if (GameForm.KentikuMax == 0) GameForm.NewGamePara();
			GameForm.NewGameStart(0);
			form_ = new GameForm();
		}

		[Fact]
		public void NewGameParaFillsTheTownTables()
		{
			// Table entries are reached through index arrays such as KentikuPointIndex, which turn
			// a catalogue number into the slot used by the name and capacity arrays.
			Assert.Equal("ﾛｹｯﾄ発射台", GameForm.KentikuName[GameForm.KentikuPointIndex[116]]);
			Assert.Equal(2, GameForm.KentikuInMax[GameForm.KentikuPointIndex[9]]);
			Assert.Equal("遊び人", GameForm.JobName[GameForm.ZyuminJobIndex[GameForm.ZyuminPointIndex[2]]]);
			Assert.Equal(new[] { 75, 73, 76, 74 }, GameForm.SenmonKentikuP[GameForm.SenmonIndexPoint[14]]);
			Assert.Equal(5, GameForm.MapListMax);
		}

		[Fact]
		public void NewGameStartStartsATownWithTheGuidePending()
		{
			// Funds are zeroed first, so the positive check below passes only if NewGameStart
			// grants new funds.
			GameForm.Shikin = 0;
			GameForm.NewGameStart(1);
			Assert.Equal(1, GameForm.TownIndex);
			Assert.True(GameForm.Shikin > 0);
			Assert.Equal(0, GameForm.MapIndex[10][10]);
			Assert.Equal(3, GameForm.EventMode[0]);
		}

		[Fact]
		public void DoEventCarriesOutAFinishedResearch()
		{
			form_.DoEvent(); // the guide's talk
			int t = GameForm.KentikuPointIndex[85];
			int ken = GameForm.ZaibatuKenMax;
			// Queues event kind 1 for slot t; DoEvent then sets KentikuEnabled[t] to 3, adds one
			// to ZaibatuKenMax, leaves ModeForm at 29 and empties the queue.
			GameForm.AddEvent(1, 1, t);
			form_.DoEvent();
			Assert.Equal(3, GameForm.KentikuEnabled[t]);
			Assert.Equal(ken + 1, GameForm.ZaibatuKenMax);
			Assert.Equal(29, GameForm.ModeForm);
			Assert.Equal(0, GameForm.EventMax);
		}

		// Runs the queued events one by one, each talk taken as closed.
		private void DoEvents()
		{
			// The loop ends only when DoEvent has left EventMax at zero.
			while (GameForm.EventMax > 0)
			{
				GameForm.ModeForm = 0;
				form_.DoEvent();
			}
		}

		[Fact]
		public void DoEventTakesTheYearlyRentFromEachResidentsHomeAndLandPrice()
		{
			GameForm.SimKentiku(7, 20, 20, 0, 1, 0);
			// Slots a and b are the buildings whose rent is summed below; the building at 20,20 is
			// left out of the sum.
			int a = GameForm.SimKentiku(39, 30, 30, 0, 1, 0);
			int b = GameForm.SimKentiku(3, 10, 10, 0, 1, 0);
			form_.SimMyRoad(11, 10, 0, 0);
			GameForm.AddEvent(4, 0, 0);
			DoEvents();
			int rent = 0;
			// Each building's rent is its tile's land price times the first KentikuShort entry of
			// its type, divided by 100 with integer truncation; a price of 300 with an entry of 50
			// gives 150.
			foreach (int h in new[] { a, b })
				rent += GameForm.MapNedan(GameForm.BillPointX[h], GameForm.BillPointY[h]) * GameForm.KentikuShort[GameForm.BillKentiku[h]][0] / 100;
			Assert.Equal(rent, GameForm.YatinMax);
		}

		[Fact]
		public void DoEventsNewsAndWindfallActOnWhatTheirTalksName()
		{
			int gyudon = GameForm.KentikuPointIndex[17], farm = GameForm.KentikuPointIndex[62], cake = GameForm.KentikuPointIndex[75];
			int[] hanbai = { GameForm.KentikuUpHanbai[gyudon], GameForm.KentikuUpHanbai[farm], GameForm.KentikuUpHanbai[cake] };
			// After this event, the sales values for buildings 17 and 62 drop by one, while
			// building 75 keeps its value.
			GameForm.AddEvent(8, 12, 0);
			DoEvents();
			Assert.Equal(new[] { hanbai[0] - 1, hanbai[1] - 1, hanbai[2] }, new int[] { GameForm.KentikuUpHanbai[gyudon], GameForm.KentikuUpHanbai[farm], GameForm.KentikuUpHanbai[cake] });
			// With no resident to get a vehicle (and the cosplay sets full), the funds rise.
			GameForm.ItemHave[GameForm.ItemIndexPoint[12]] = 91;
			int shikin = GameForm.Shikin;
			GameForm.AddEvent(21, 0, 0);
			DoEvents();
			// The bounds are inclusive, so a rise of exactly 1000 or 3990 passes.
			Assert.InRange(GameForm.Shikin - shikin, 1000, 3990);
		}

		[Fact]
		public void DoEventsClearPointsGrowWithTheFunds()
		{
			int[] points = new int[2];
			for (int i = 0; i < 2; i++)
			{
				// The two runs differ by one unit of funds, 1000 and then 1001, so ClearPoint[0]
				// must respond even to the smallest rise.
				GameForm.Shikin = 1000 + i;
				GameForm.AddEvent(5, 0, 0);
				DoEvents();
				points[i] = GameForm.ClearPoint[0];
			}
			Assert.True(points[1] > points[0]);
		}

		[Fact]
		public void SerchJobChangeSearchesForAResidentWithNoWorkplace()
		{
			GameForm.SimKentiku(39, 10, 10, 0, 1, 0);
			int h = GameForm.HumanIndex;
			Assert.Equal(-1, GameForm.HumanBill[h]);
			// Nothing around a missing workplace: the first better-paid job whose need is met (job 1).
			form_.SerchJobChange(h);
			Assert.Equal(1, GameForm.ZyuminJobIndex[GameForm.HumanZyumin[h]]);
		}

		[Fact]
		public void SimKentikuBuildsAndPullsDownATower()
		{
			// A mode 0 build returns the slot; the tower marks MapIndex[9][9] as 3 and stores b in
			// MapData[10][9], beyond the tile it was placed on.
			int b = GameForm.SimKentiku(85, 10, 10, 0, 0, 0);
			Assert.True(b >= 0);
			Assert.Equal(3, GameForm.MapIndex[9][9]);
			Assert.Equal(b, GameForm.MapData[10][9]);
			int shikin = GameForm.Shikin;
			// The demolition cost is charged through Calcu before the mode 1 call pulls the tower
			// down; here it comes to 80.
			GameForm.Calcu(-form_.HakaiCost(10, 10), 0);
			GameForm.SimKentiku(0, 10, 10, 1, 0, 0);
			Assert.Equal(shikin - 80, GameForm.Shikin);
			Assert.Equal(0, GameForm.MapIndex[9][9]);
			Assert.Equal(0, GameForm.BillEnabled[b]);
		}

		[Fact]
		public void SimKentikuRefusesWhenNoBuildingSlotIsLeft()
		{
			// With every slot marked as used, SimKentiku returns -1, places nothing and posts its
			// refusal as the latest message.
			for (int i = 0; i < GameForm.BillEnabled.Length; i++) GameForm.BillEnabled[i] = 1;
			Assert.Equal(-1, GameForm.SimKentiku(7, 10, 10, 0, 0, 0));
			Assert.Equal(0, GameForm.MapIndex[10][10]);
			Assert.Equal("これ以上建物を追加できません", GameForm.MessageText[GameForm.MessageMax - 1]);
		}

		[Fact]
		public void SimTakasaRaisesATileAndSlopesItsSides()
		{
			form_.SimTakasa(10, 10, 0, 0);
			Assert.Equal(20, GameForm.MapTakasa[10][10]);
			// Neighbour heights taken modulo 20 hold the slope value: 2 on one side and 4 on the
			// other.
			Assert.Equal(2, GameForm.MapTakasa[11][10] % 20);
			Assert.Equal(4, GameForm.MapTakasa[9][10] % 20);
		}

		[Fact]
		public void SimTakasaRefusesBesideARoad()
		{
			form_.SimMyRoad(11, 10, 0, 0);
			form_.SimTakasa(10, 10, 0, 0);
			Assert.Equal(0, GameForm.MapTakasa[10][10]);
		}

		[Fact]
		public void SimMizuJoinsWaterTiles()
		{
			// A single water tile gets shape 1. Adding 11,10 changes the pair to 4 and 5, so each
			// tile's shape follows its neighbours.
			form_.SimMizu(10, 10, 0);
			Assert.Equal(2, GameForm.MapIndex[10][10]);
			Assert.Equal(1, GameForm.MapData[10][10]);
			form_.SimMizu(11, 10, 0);
			Assert.Equal(4, GameForm.MapData[10][10]);
			Assert.Equal(5, GameForm.MapData[11][10]);
		}

		[Fact]
		public void SimMyRoadLaysARoadThatGetsFences()
		{
			Assert.Equal(1, form_.SimMyRoad(10, 10, 0, 0));
			Assert.Equal(1, GameForm.MapIndex[10][10]);
			Assert.Equal(1, GameForm.SimFence(10, 10, 0, 0));
			bool fence = false;
			// Scans all ObjecMax entries for an enabled kind 4 object on the road tile.
			for (int i = 0; i < GameForm.ObjecMax; i++)
				fence |= GameForm.ObjecEnabled[i] == 1 && GameForm.ObjecSyurui[i] == 4 && GameForm.ObjecTX[i] == 10 && GameForm.ObjecTY[i] == 10;
			Assert.True(fence);
		}

		[Fact]
		public void SimMyRoadRefusesASteepTile()
		{
			// A height of 6 makes SimMyRoad return 0 and leave the tile unset.
			GameForm.MapTakasa[10][10] = 6;
			Assert.Equal(0, form_.SimMyRoad(10, 10, 0, 0));
			Assert.Equal(0, GameForm.MapIndex[10][10]);
		}

		[Fact]
		public void SerchNewKentikuOpensWhatTheTownSizeAllows()
		{
			// With TownScale 1, building 118 opens as 2 with its new flag set, while 116 stays at
			// 1.
			GameForm.TownScale = 1;
			GameForm.SerchNewKentiku();
			Assert.Equal(2, GameForm.KentikuEnabled[GameForm.KentikuPointIndex[118]]);
			Assert.Equal(1, GameForm.KentikuHakkutuNew[GameForm.KentikuPointIndex[118]]);
			Assert.Equal(1, GameForm.KentikuEnabled[GameForm.KentikuPointIndex[116]]);
		}

		[Fact]
		public void SerchSenmon2FindsAnAmusementQuarter()
		{
			int[] b = { GameForm.SimKentiku(6, 10, 10, 0, 1, 0), GameForm.SimKentiku(30, 11, 10, 0, 1, 0), GameForm.SimKentiku(35, 10, 11, 0, 1, 0) };
			// BillKouzi is zeroed on all three before the search; each is then tagged with the
			// first specialty, and SenmonPointList[0] counts 3.
			foreach (int i in b) GameForm.BillKouzi[i] = 0;
			GameForm.SerchSenmon2();
			int s = GameForm.SenmonIndexPoint[0];
			foreach (int i in b) Assert.Equal(1, GameForm.BillSenmon[i][s]);
			Assert.Equal(3, GameForm.SenmonPointList[0]);
			Assert.Equal(1, GameForm.SenmonEnabled[s]);
		}

		[Fact]
		public void SerchNewTaikaiFindsTheMangaMarketForAMangaArtist()
		{
			GameForm.SimKentiku(39, 10, 10, 0, 1, 0);
			int h = GameForm.HumanIndex;
			// The cast to sbyte matches the element type of ZyuminJobIndex.
			GameForm.ZyuminJobIndex[GameForm.HumanZyumin[h]] = (sbyte)GameForm.JobIndexPoint[8];
			GameForm.SerchNewTaikai();
			int t = GameForm.TaikaiPointIndex[6];
			Assert.Equal(2, GameForm.TaikaiEnabled[t]);
			Assert.Contains(t, GameForm.TList);
		}

		[Fact]
		public void SerializeWritesTheTown()
		{
			GameForm.TimeDay = 21;
			GameForm.SimKentiku(7, 10, 10, 0, 0, 0);
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			GameForm.Serialize(os);
			byte[] data = os.ToByteArray();
			ByteArrayInputStream s = new ByteArrayInputStream(data);
			// Values are read back in written order: the version, then ZaibatuName, then the day.
			Assert.Equal(GameForm.SaveVersion, StreamUtil.ReadInt(s));
			Assert.Equal(GameForm.ZaibatuName, StreamUtil.ReadString(s));
			Assert.Equal(21, StreamUtil.ReadInt(s));
			// Requires more than four bytes per map tile; with MapMaxX and MapMaxY at 63, that
			// means over 16384 bytes.
			Assert.True(data.Length > (GameForm.MapMaxX + 1) * (GameForm.MapMaxY + 1) * 4);
			Assert.Contains("その1", Encoding.UTF8.GetString(data));
		}
	}
}
