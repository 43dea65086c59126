/*
 * Advances the in-game clock by one step and runs the work tied to the time of day. ProgressTime
 * reads the clock from apdat_ and picks a step size from the current hour band. It carries each
 * full 86,400 of save slot 7 into the higher save counters. It then acts on the new hour: spawning
 * passers and visitors, closing an emptied shop after hours, calling clerks in at 8, opening at
 * 10, shading the screen at dusk and dawn, and running floor stages. On a step that crosses an
 * hour it runs per-hour jobs keyed to the hour being left, such as deliveries, running costs, shop
 * events, rankings, cleaning and yearly taxes, while errLine_ is raised at checkpoints as each
 * section starts.
 */
namespace form
{
	using java.lang;
	using java.util;
	using game;
	using fukuya.data;
	using fukuya.main;
	using kairo.unity.form;
	using kairo.unity.util;
	using kairo.common.cfg;

	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Advances the clock once and runs all time-driven work. The incoming add value is always
		/// replaced by the band value chosen below, so callers do not set the step. hour and the
		/// other before-values are taken before the clock moves, so later sections can compare the
		/// hour before and after the step.
		/// </summary>
		public void ProgressTime( int add, int frameCount )
		{errFunc_ = 300;errLine_ = 0;
			// Snapshot of save slot 5 before the step; comparing it with the value afterwards
			// shows whether the carry chain below changed that counter.
			int beforeDay = apdat_.save_.ints[ 5 ];
			int beforeTime = apdat_.GetTime();
			// Whole hours of the pre-step time, e.g. a GetTime value of 37,800 gives 37,800 / 60 /
			// 60 = 10.
			int hour = beforeTime / 60 / 60;
			// Minutes within the hour, rounded down to a multiple of ten, e.g. 37,800 gives 630 %
			// 60 = 30, which stays 30.
			int nowMinute = beforeTime / 60 % 60 / 10 * 10;
			bool blockFrameTime = false;
			errLine_ = 10;
			// Each hour band sets its own step size. Hours from 22 through 6 fall to the else
			// branch, which also sets blockFrameTime for the closed-shop handling below.
			if( hour >= 7 && hour < 9 )
			{
				add = AppData.EARY_MORNING_FRAME_TIME;
			}
			else if( hour >= 9 && hour < 12 )
			{
				add = AppData.MORING_FRAME_TIME;
			}
			else if( hour >= 12 && hour < 17 )
			{
				add = AppData.AFTERNOON_FRAME_TIME;
			}
			else if( hour >= 17 && hour < 20 )
			{
				add = AppData.EVENING_FRAME_TIME;
			}
			else if( hour >= 20 && hour < 22 )
			{
				add = AppData.NIGHT_FRAME_TIME;
			}
			else
			{
				add = AppData.CLOSE_FRAME_TIME;
				blockFrameTime = true;
			}
			errLine_ = 20;
			// In the closed band the clock stands still while customerCount_ is above zero; only
			// when it reaches zero does night time run on.
			if( blockFrameTime && apdat_.customerCount_ > 0 )
			{
			}
			else
			{
				// At hour 10 the clock also stands still until openShop_ is true. The opening
				// section below sets it once the post-step hour reads 10, so time cannot pass ten
				// o'clock with the shop shut.
				if( hour == 10 && !apdat_.openShop_ )
				{
				}
				else
				{
					apdat_.save_.ints[ 7 ] += add;
					// A while loop rather than an if, so a step of more than a day still carries
					// fully. Each full 86,400 adds one to slot 6, which wraps at 4 into slot 5,
					// which wraps at 12 into slot 4; e.g. slot 7 at 86,350 plus 100 leaves 50 and
					// adds one to slot 6.
					while( apdat_.save_.ints[ 7 ] >= 60 * 60 * 24 )
					{
						apdat_.save_.ints[ 6 ]++;
						apdat_.save_.ints[ 7 ] -= 60 * 60 * 24;
						// The visitor tally restarts on every day carry.
						apdat_.save_.ints[ AppData.SAVEI_VISITORS ] = 0;
						if( apdat_.save_.ints[ 6 ] >= 4 )
						{
							apdat_.save_.ints[ 6 ] = 0;
							apdat_.save_.ints[ 5 ]++;
							if( apdat_.save_.ints[ 5 ] >= 12 )
							{
								apdat_.save_.ints[ 5 ] = 0;
								apdat_.save_.ints[ 4 ]++;
							}
						}
					}
				}
			}
			errLine_ = 30;
			int secondAfter = apdat_.save_.ints[ 7 ];
			int yearAfter = apdat_.save_.ints[ 4 ];
			int dayAfter = apdat_.save_.ints[ 5 ];
			int dayOfWeekAfter = apdat_.save_.ints[ 6 ];
			int timeAfter = apdat_.GetTime();
			int hourAfter = timeAfter / 60 / 60;
			int minuteAfter = secondAfter / 60 % 60 / 10 * 10;
			// A change in slot 5 across the step requests an autosave through autoSave_.
			if( dayAfter != beforeDay )
			{
				autoSave_ = true;
			}
			// Cap on how many passers may be active at once, chosen from the post-step hour using
			// the same bands as the step size.
			int passerLimit = 0;
			int passerCount = 0;
			errLine_ = 40;
			//通行人出現数制限
			if( hourAfter >= 7 && hourAfter < 9 )
			{
				passerLimit = AppData.EARY_MORNING_PASSER_COUNT;
			}
			else if( hourAfter >= 9 && hourAfter < 12 )
			{
				passerLimit = AppData.MORNING_PASSER_COUNT;
			}
			else if( hourAfter >= 12 && hourAfter < 17 )
			{
				passerLimit = AppData.AFTERNOON_PASSER_COUNT;
			}
			else if( hourAfter >= 17 && hourAfter < 20 )
			{
				passerLimit = AppData.EVENING_PASSER_COUNT;
			}
			else if( hourAfter >= 20 && hourAfter < 22 )
			{
				passerLimit = AppData.NIGHT_PASSER_COUNT;
			}
			else
			{
				passerLimit = AppData.CLOSE_PASSER_COUNT;
			}
			errLine_ = 50;
			// Counts active passers: a slot whose state_ is not 0 is in use, and null slots are
			// skipped.
			for( int i = 0; i < apdat_.passers_.Length; ++i )
			{
				Human h = apdat_.passers_[ i ];
				if( h == null )
				{
					continue;
				}
				if( h.state_ != 0 )
				{
					passerCount++;
				}
			}
			// A new passer is tried only while under the band cap and with fewer than ten
			// customers, and then only when a roll of 0 to 99 falls below PASSER_RATIO.
			errLine_ = 60;
			//通行人出現処理
			if( passerCount < passerLimit && apdat_.customers_.Size() < 10 )
			{
				int difficult = JMath.Abs( random_.NextInt() ) % 100;
				if( difficult < AppData.PASSER_RATIO )
				{
					// Takes the first idle slot (state_ 0) and stops after filling one, so at most
					// one passer appears per call.
					for( int i = 0; i < apdat_.passers_.Length; ++i )
					{
						Human h = apdat_.passers_[ i ];
						if( h.state_ == 0 )
						{
							// Picks a random start and walks forward, wrapping past the end, to
							// the first visible character. Arriving back at the start means none
							// is visible; c becomes null and the next idle slot is tried with a
							// fresh random start.
							int randomChara = JMath.Abs( random_.NextInt() ) % apdat_.characters_.Length;
							int randomCharaBak = randomChara;
							Character c = null;
							while( true )
							{
								c = apdat_.characters_[ randomChara ];
								if( c.visible_ )
								{
									break;
								}
								randomChara++;
								if( randomChara >= apdat_.characters_.Length )
								{
									randomChara = 0;
								}
								if( randomChara == randomCharaBak )
								{
									c = null;
									break;
								}
							}
							if( c == null )
							{
								continue;
							}
							h.SetCharacter( c );
							h.AddCommandMovePasser();
							break;
						}
					}
				}
			}
			errLine_ = 70;
			//移動客出現数制限
			int ratio, interval;
			// Walk-in visitors are timed by frame_ from hour 7 through 20 inclusive. interval is
			// the base interval scaled inversely by the ratio, e.g. base 300 and ratio 150 give
			// 300 * 100 / 150 = 200, so a visitor appears on each frame_ divisible by 200. A ratio
			// or interval of zero skips both the division and the modulo.
			if( hourAfter >= 7 && hourAfter <= 20　)
			{
				ratio = apdat_.GetOccurenceRatio();
				if( ratio != 0 )
				{
					interval = apdat_.GetOccurrenceInterval( true ) * 100 / ratio;
					if( interval != 0 )
					{
						if( frame_ % interval == 0 )
						{
							AppearVisitor( null );
						}
					}
				}
			}
			// After hours the shop closes only once nobody remains: customerCount_ plus the queue
			// at the entrance of each enabled floor must be zero.
			errLine_ = 80;
			//閉店後
			if( blockFrameTime )
			{
				errLine_ = 90;
				int size = apdat_.customerCount_;
				for( int i = 0; i < apdat_.map_.Length; ++i )
				{
					if( apdat_.map_[ i ].enable_ )
					{
						if( apdat_.map_[ i ].entrance_ != null )
						{
							size += apdat_.map_[ i ].entrance_.GetQueueNum();
						}
					}
				}
				errLine_ = 100;
				if( size == 0 )
				{
					errLine_ = 110;
					// The closing steps run once, guarded by openShop_. SetBGM(2) is called only
					// when slot 53 holds -1, and every floor entrance goes to state 3.
					if( apdat_.openShop_ )
					{
						if( apdat_.save_.ints[ 53 ] == -1 )
						{
							apdat_.SetBGM( 2 );
						}
						apdat_.openShop_ = false;
						for( int i = 0; i < apdat_.map_.Length; ++i )
						{
							MapChip me = apdat_.map_[ i ].entrance_;
							if( me == null )
							{
								continue;
							}
							me.ChangeState( 3 );
						}
					}
					errLine_ = 120;
					// Clerks still at work are sent out. The checks below leave out idle clerks,
					// clerks bound for a chip with model id 24, clerks whose next step is a chip
					// with model id 20, and clerks with no current_ chip.
					for( int i = 0; i < apdat_.clerks_.Length; ++i )
					{
						for( int j = 0; j < apdat_.clerks_[i].Length; ++j )
						{
							Human c = apdat_.clerks_[ i ][ j ];

							if( c.state_ == 0 )
							{
								continue;
							}
							MapChip dst = c.dstChip_;
							if( dst != null && dst.model_.id_ == 24 )
							{
								continue;
							}
							// dst is overridden by the first pending path chip, so the id 20 test
							// looks at the next step of the route rather than the final target.
							if( c.passChips_.Size() > 0 )
							{
								dst = (MapChip)c.passChips_.FirstElement();
							}
							if( dst != null && dst.model_.id_ == 20 )
							{
								continue;
							}
							if( c.current_ == null )
							{
								continue;
							}
							// Only clerks inside the shop and not in states 30, 16 or 40 are
							// pulled out.
							if( c.state_ != 30 &&
							    c.state_ != 16 &&
							    c.state_ != 40 &&
							    c.inShop_ )
							{
								// A clerk in state 20 that has reached 70% of buildEndFrame_ keeps
								// going, e.g. buildEndFrame_ 200 lets it finish from frame 140.
								// Other clerks have route, build, repair and idea work cancelled
								// before the shop-out command.
								if( c.state_ == 20 && c.frame_ >= c.buildEndFrame_ * 70 / 100 )
								{
									continue;
								}
								c.CancelMoveRoute();
								c.CancelBuild();
								c.CancelRepair();
								c.CancelIdeaMaking();
								c.ChangeState( 2 );
								c.AddCommandShopOutClerk();
							}
						}
					}
					errLine_ = 130;
				}
				errLine_ = 140;
			}
			// At post-step hour 8, every clerk not dismissed is brought in. Idle clerks get a
			// shop-in command whose first argument grows by 10 per index j, staggering them within
			// a row. Busy clerks are marked inShop_.
			errLine_ = 150;
			//清掃員出勤
			if( hourAfter == 8 )
			{
		        for( int i = 0; i < apdat_.clerks_.Length; ++i )
		        {
					for( int j = 0; j < apdat_.clerks_[ i ].Length; ++j )
		            {
		                Human c = apdat_.clerks_[ i ][ j ];
						if( c.dismissal_ )
						{
							continue;
						}
		                if( c.state_ == 0 )
		                {
		                    c.AddCommandShopInClerk( j * 10, false );
		                }
		                else
		                {
		                    if( !c.inShop_ )
		                    {
		                        c.inShop_ = true;
		                    }
		                    MapChip dst = c.dstChip_;
							if( c.passChips_.Size() > 0 )
		                    {
		                        dst = ( MapChip )c.passChips_.FirstElement();
		                    }
		                    if( dst == null )
		                    {
		                        continue;
		                    }
		                    if( dst.model_ == null )
		                    {
		                        continue;
		                    }
		                    // A clerk whose next path chip, or else its destination, has model id
		                    // 20 has its route cancelled and is given scripts instead.
		                    if( dst.model_.id_ == 20 )
		                    {
		                        c.CancelMoveRoute();
		                        c.AddScript( 16, 2 );
								c.AddScript( VIEW_Y );
		                    }
		                }
		            }
		        }
			}
			//開店時
			errLine_ = 160;
			// Opening runs on the first step that lands in hour 10 while openShop_ is false.
			// Setting openShop_ limits it to once per opening and releases the hour-10 clock hold
			// above. Floors whose stage is in state 1 or 2 start their eventor as the doors open.
			if( hourAfter == 10 )
			{
				if( !apdat_.openShop_ )
				{
					errLine_ = 170;
					for( int i = 0; i < apdat_.map_.Length; ++i )
					{
						MapChip me = apdat_.map_[ i ].entrance_;
						if( me == null )
						{
							continue;
						}
						me.ChangeState( 4, 30 );
						me.SetEffect( 6, int.MaxValue, 20 );
					}
					apdat_.openShop_ = true;
					errLine_ = 180;
					for( int i = 0; i < apdat_.map_.Length; ++i )
					{
						if( apdat_.map_[ i ].stage_ != int.MaxValue )
						{
							if( apdat_.map_[ i ].stageState_ == 1 || apdat_.map_[ i ].stageState_ == 2 )
							{
								apdat_.map_[ i ].StartEventor();
							}
						}
					}
					errLine_ = 190;
				}
			}
			// Dusk runs from 18 to 20. Because 18:00 falls on a 120-minute boundary, minuteAfter
			// is the number of minutes since 18:00, from 0 to 119. darkRatio_ then falls from 255
			// to 129, e.g. at 19:00 it is 255 - 128 / 120 * 60 = 191.
			errLine_ = 200;
			//日没
			if( hourAfter >= 18 && hourAfter < 20 )
			{
				timeAfter = apdat_.GetTime();
				minuteAfter = timeAfter / 60 % 120;
				apdat_.darkRatio_ = 255 - ( int )( 128 / 120.0f * minuteAfter );
			}
			// In the first half of hour 7, darkRatio_ rises from 128 toward 255, e.g. minute 15
			// gives 128 + 64 = 192. From 7:30 on it keeps its last value, and % 256 keeps the
			// result within 0 to 255.
			errLine_ = 210;
			//日が昇る
			if( hourAfter == 7 )
			{
				timeAfter = apdat_.GetTime();
				minuteAfter = timeAfter / 60 % 60;
				if( minuteAfter < 30 )
				{
				apdat_.darkRatio_ = ( 128 + ( int )( ( 128 / 30.0f ) * minuteAfter ) ) % 256;
				}
			}
			// From hour 12, a floor whose stage is in state 1 moves to state 2 once stageReach_
			// exceeds a third of stageCustomer_ under integer division, e.g. 10 customers need a
			// reach of 4. It then ends four hours later, capped at 21, and all of that floor's
			// eventers get state 38.
			errLine_ = 220;
			//勧誘キャッチ客追加処理
			if( hourAfter >= 12 )
			{
				errLine_ = 230;
				for( int i = 0; i < apdat_.map_.Length; ++i )
				{
					if( apdat_.map_[ i ].stage_ != int.MaxValue )
					{
						if( apdat_.map_[ i ].stageState_ == 1 )
						{
							if( apdat_.map_[ i ].stageReach_ > apdat_.map_[ i ].stageCustomer_ / 3 )
							{
								apdat_.map_[ i ].ChangeStageState( 2 );
								apdat_.map_[ i ].stageFinishHour_ = hourAfter + 4;
								if( apdat_.map_[ i ].stageFinishHour_ > 21 )
								{
									apdat_.map_[ i ].stageFinishHour_ = 21;
								}
								for( int j = 0; j != apdat_.eventer_[i].Length; ++j )
								{
									apdat_.eventer_[ i ][ j ].ChangeState( 38 );
								}
							}
						}
					}
				}
				// Enabled floors in stage state 2 hand their eventors back through BackEventor
				// from stageFinishHour_ onward.
				errLine_ = 240;
				//勧誘完了判定
				for( int i = 0; i < apdat_.map_.Length; ++i )
				{
					if( !apdat_.map_[ i ].enable_ )
					{
						continue;
					}
					if( apdat_.map_[ i ].stageState_ == 2 )
					{
						if( hourAfter >= apdat_.map_[ i ].stageFinishHour_ )
						{
							BackEventor( apdat_.map_[ i ] );
						}
					}
				}
				errLine_ = 250;
			}
			// Everything below runs only on a step that crosses into a new hour. The hour checks
			// test hour, the hour being left, so e.g. the hour == 8 jobs run on the step that
			// reaches 9:00.
			errLine_ = 260;
			//配達処理
			if( hourAfter != hour )
			{
				errLine_ = 270;
				// Delivery totals for the arrival popup. orderedCost ends up holding the icon of
				// the last delivered cloth, which the popup shows.
				long orderedMoney = 0;
				int orderedCost = 0;
				int orderedItem = 0;
				
		        // Walks backwards so RemoveElementAt does not skip the following entry. Null
		        // entries are passed over but kept; entries with no model or no cloth are dropped.
		        for( int i = apdat_.order_.Size() - 1; i >= 0; --i )
		        {
		            MapChip mc = ( MapChip )apdat_.order_.ElementAt( i );
					if( mc == null )
					{
						continue;
					}
					if( mc.model_ == null )
					{
						apdat_.order_.RemoveElementAt( i );
						continue;
					}
					if( mc.cloth_ == null )
					{
						apdat_.order_.RemoveElementAt( i );
						continue;
					}
					// Each hour change counts orderPeriod_ down by one; at zero or below it is
					// pinned at -1 and the order settles. An empty order, or one whose cloth is
					// not being manufactured, is reset instead of delivered.
					mc.orderPeriod_--;
					if( mc.orderPeriod_ <= 0 )
		            {
						mc.orderPeriod_ = -1;
						if( mc.orderCount_ <= 0 )
						{
							mc.ResetOrder();
						}
						else
						if( !mc.cloth_.IsManufacturing() )
						{
							mc.ResetOrder();
						}
						else
						{
							orderedItem += mc.orderCount_;
							orderedMoney += mc.orderCount_ * mc.cloth_.GetPrimeCost();
							orderedCost = mc.cloth_.icon_;

							// Delivered stock joins warehouse_, capped at save slot 37, and the
							// excess is paid back at prime cost. For example, a cap of 50, stock
							// of 45 and an order of 10 refund 5 units and leave 50.
							mc.warehouse_ += mc.orderCount_;
							if( mc.warehouse_ > apdat_.save_.ints[ 37 ] )
							{
								apdat_.AddMoney( 1, mc.cloth_.GetPrimeCost() * ( mc.warehouse_ - apdat_.save_.ints[ 37 ] ) );
								mc.warehouse_ = apdat_.save_.ints[ 37 ];
							}
							mc.orderCount_ = 0;
							apdat_.order_.RemoveElementAt( i );
						}
		            }
		        }
				errLine_ = 280;
				if( orderedItem > 0 )
				{
		        apdat_.AddPopup( StringUtil.Replace( LT( "商品を<co=0000FF><0>個</co>入荷しました。" ), JString.ValueOf( orderedItem ) ), 23, orderedCost, 80 );
				}
				errLine_ = 290;

				// passingValue_ holds pairs of kind and remaining amount, worked off 10 per hour:
				// kind 0 through topic, kind 2 through name value, kind 1 through event occurrence
				// interval. A positive remainder subtracts 10 and a negative one adds 10, clamped
				// at zero, e.g. 25 goes to 15, 5, then 0 with a full 10 applied each hour. Entries
				// at zero are removed.
				for( int i = apdat_.passingValue_.Size() - 1; i >= 0; --i )
				{
					int[] value = ( int[] )apdat_.passingValue_.ElementAt( i );
					if( value[ 0 ] == 0 )
					{
						if( value[ 1 ] > 0 )
						{
							apdat_.SubTopic( 10 );
							value[ 1 ] -= 10;
							if( value[ 1 ] < 0 )
							{
								value[ 1 ] = 0;
							}
						}
						else
						if( value[ 1 ] < 0 )
						{
							apdat_.AddTopic( 10 );
							value[ 1 ] += 10;
							if( value[ 1 ] > 0 )
							{
								value[ 1 ] = 0;
							}
						}
					}
					else
					if( value[ 0 ] == 2 )
					{
						if( value[ 1 ] > 0 )
						{
							apdat_.SubNameValue( 10 );
							value[ 1 ] -= 10;
							if( value[ 1 ] < 0 )
							{
								value[ 1 ] = 0;
							}
						}
						else
						if( value[ 1 ] < 0 )
						{
							apdat_.AddNameValue( 10 );
							value[ 1 ] += 10;
							if( value[ 1 ] > 0 )
							{
								value[ 1 ] = 0;
							}
						}
					}
					else if( value[ 0 ] == 1 )
					{
						if( value[ 1 ] > 0 )
						{
							apdat_.SubEventOccurrenceInterval( 10 );
							value[ 1 ] -= 10;
							if( value[ 1 ] < 0 )
							{
								value[ 1 ] = 0;
							}
						}
						else
						if( value[ 1 ] < 0 )
						{
							apdat_.AddEventOccurrenceInterval( 10 );
							value[ 1 ] += 10;
							if( value[ 1 ] > 0 )
							{
								value[ 1 ] = 0;
							}
						}
					}
					if( value[ 1 ] == 0 )
					{
						apdat_.passingValue_.RemoveElementAt( i );
					}
				}
				errLine_ = 300;
				errLine_ = 310;
				// Leaving hour 0 resets frameMonthryReport_ and shows monthly page 0, then moves
				// stages on. A stage in state 3 counts one more execution and is cleared from its
				// floor with int.MaxValue, the no-stage marker. A stage in state 0 advances to
				// state 1.
				if( hour == 0 )
				{
					errLine_ = 320;
					frameMonthryReport_ = 0;
					apdat_.UpdateMonthlySalesPage( 0 );
					errLine_ = 330;
					for( int i = 0; i < apdat_.map_.Length; ++i )
					{
						if( apdat_.map_[ i ].stage_ != int.MaxValue )
						{
							if( apdat_.map_[ i ].stageState_ == 3 )
							{
								Stage stage = apdat_.stages_[ apdat_.map_[ i ].stage_ ];
								stage.execCount_++;
								apdat_.map_[ i ].SetStage( int.MaxValue );
							}
							else if( apdat_.map_[ i ].stageState_ == 0 )
							{
								apdat_.map_[ i ].ChangeStageState( 1 );
							}
						}

					}

					errLine_ = 340;
					// Requests in state 3 that are not once-only return to state 0.
					for( int i = 0; i < apdat_.requestData_.Length; ++i )
					{
						RequestData rd = apdat_.requestData_[ i ];
						if( rd.state_ == 3 && !rd.once_ )
						{
							rd.state_ = 0;
						}
					}
					errLine_ = 350;
					// Humans no longer in the shop are pruned from every equipment queue, counter
					// reservation list and clerk list, each walked backwards; null entries stay.
					for( int i = 0; i < apdat_.allEquipments_.Size(); ++i )
					{
						MapChip mc = ( MapChip )apdat_.allEquipments_.ElementAt( i );
						if( mc.queue_ != null )
						{
							for( int j = 0; j < mc.queue_.Length; ++j )
							{
								Vector queue = mc.queue_[ j ];
								for( int k = queue.Size() - 1; k >= 0; --k )
								{
									Human q = ( Human )queue.ElementAt( k );
									if( q != null )
									{
										if( !q.inShop_ )
										{
											queue.RemoveElementAt( k );
										}
									}
								}
							}
						}
						if( mc.counterReserve_ != null )
						{
							Vector counterReserve = mc.counterReserve_;
							for( int k = counterReserve.Size() - 1; k >= 0; --k )
							{
								Human q = ( Human )counterReserve.ElementAt( k );
								if( q != null )
								{
									if( !q.inShop_ )
									{
										counterReserve.RemoveElementAt( k );
									}
								}
							}						
						}
						if( mc.clerks_ != null )
						{
							Vector clerks = mc.clerks_;
							for( int k = clerks.Size() - 1; k >= 0; --k )
							{
								Human q = ( Human )clerks.ElementAt( k );
								if( q != null )
								{
									if( !q.inShop_ )
									{
										clerks.RemoveElementAt( k );
									}
								}
							}						
						}
					}
				}
				else if( hour == 4 )
				{
					//月次報告表表示
					errLine_ = 360;
					// Monthly pages advance in order: leaving hour 4 moves page 0 to 1, and
					// leaving hour 6 moves page 1 to 2, each only when the expected previous page
					// is current.
					int page = apdat_.GetMonthlySalesPage();
					if( page == 0 )
					{
						frameMonthryReport_ = 0;
						apdat_.UpdateMonthlySalesPage( 1 );
					}
					errLine_ = 370;
				}
				else if( hour == 6 )
				{
					//月次報告表表示
					errLine_ = 380;
					int page = apdat_.GetMonthlySalesPage();
					if( page == 1 )
					{
						frameMonthryReport_ = 0;
						apdat_.UpdateMonthlySalesPage( 2 );
					}
					errLine_ = 390;
				}
				else if( hour == 7 )
				{
					errLine_ = 400;
					// Leaving hour 7, if any floor has a stage in state 1, the visitor list is
					// refreshed with true and each staged floor resets its count and spawns
					// visitorLimit_ visitors at its stage chip. UpdateVistorList(false) runs
					// afterwards in every case.
					bool was = false;
					for( int i = 0; i < apdat_.map_.Length; ++i )
					{
						if( apdat_.map_[ i ].stage_ != int.MaxValue )
						{
							if( apdat_.map_[ i ].stageState_ == 1 )
							{
								was = true;
							}
						}
					}
					errLine_ = 410;
					if( was )
					{
						//今日の来客リストを更新
						apdat_.UpdateVistorList( true );
						for( int i = 0; i < apdat_.map_.Length; ++i )
						{
							apdat_.map_[ i ].stageCustomer_ = 0;
							if( apdat_.map_[ i ].stage_ != int.MaxValue )
							{
								if( apdat_.map_[ i ].stage_ != int.MaxValue )
								{
									Stage stage = apdat_.stages_[ apdat_.map_[ i ].stage_ ];
									int arriveFrame = 0;
									for( int j = 0; j < stage.visitorLimit_; ++j )
									{
										Human h = AppearVisitor( apdat_.map_[ i ].stageChip_ );
										if( h != null )
										{
											// Each spawned visitor gets a leading script with
											// arriveFrame, which grows by 5 per attempt (0, 5, 10,
											// and so on). Failed spawns still advance the delay,
											// and only successes add to stageCustomer_.
											h.InsertScript( 0, arriveFrame, 0 );
											apdat_.map_[ i ].stageCustomer_++;
										}
										arriveFrame += 5;
									}
								}
							}
						}
					}
					//今日の来客リストを更新
					apdat_.UpdateVistorList( false );
					errLine_ = 420;
				}
				else if( hour == 8 )
				{
					// Leaving hour 8 calls UpdateMonthlySalesPage(-1), then charges the four
					// running costs under SubMoney categories 1, 2, 3 and 5.
					errLine_ = 430;
					//今日の売り上げクリア
					apdat_.UpdateMonthlySalesPage( -1 );
					errLine_ = 440;
					//経常費用引き落とし
					long costRack, costEquipment, tenant, human;
					long price;
					costRack = apdat_.GetRunningCostRack();
					costEquipment = apdat_.GetRunningCostEquipment();
					tenant = apdat_.GetRunningCostTenant();
					human = apdat_.GetRunningCostHuman();
					price = costRack + costEquipment + tenant + human;
					apdat_.SubMoney( 1, costRack );
					apdat_.SubMoney( 2, costEquipment );
					apdat_.SubMoney( 3, tenant );
					apdat_.SubMoney( 5, human );
					
					// The cost popup is queued only when popupFix_[2] is not already showing; its
					// text carries the combined total of the four costs.
					bool flag = apdat_.ExistPopup( apdat_.popupFix_[ 2 ] );
					if( !flag )
					{
						apdat_.popupFix_[ 5 ].frame_ = 12;
						apdat_.popupFix_[ 5 ].frameEnd_ = apdat_.popupFix_[ 5 ].frame_ + 40;
						apdat_.popupFix_[ 2 ].text_ = StringUtil.Replace( LT( "維持費  <co=FF0000><0></co>引かれました" ), YEN( "円", price ) );
						apdat_.AddPopup( apdat_.popupFix_[ 2 ] );
					}
					errLine_ = 450;
					//何れかのイベント条件を満たしているか確認
					ShopEvent se = null;
					// util counts shop events whose reserve_ countdown reaches zero this hour and
					// starts them; utilIneterval sums their interval_ values for the music choice
					// below.
					int util = 0;
					int utilIneterval = 0;
					for( int i = 0; i < apdat_.shopEvents_.Length; ++i )
					{
						ShopEvent s = apdat_.shopEvents_[ i ];
						if( s.reserve_ != 0 )
						{
							s.reserve_--;
							if( s.reserve_ == 0 )
							{
								s.Start();
								util++;
								utilIneterval += s.interval_;
							}

						}
					}
					errLine_ = 460;
					// Save slot 78 at 0 allows one new event to be prepared. Preparing one sets it
					// to 1, and it returns to 0 when leaving hour 0 on a day whose slot-5 value
					// divides by 3.
					if( apdat_.save_.ints[ 78 ] == 0 )
					{
					for( int i = 0; i < apdat_.shopEvents_.Length; ++i )
					{
						ShopEvent s = apdat_.shopEvents_[ i ];
						// Events still running, with rest_ above 0, cannot be picked.
						if( s.rest_ > 0 )
						{
							continue;
						}
						// On days where dayAfter % 3 is 1, the first event whose season, shifted
						// back by one with wraparound, matches the current season becomes the
						// candidate, e.g. GetSeason 1 maps to 0 and 0 maps to 3. It is not rolled
						// on its own pass; the roll below tests se when a later event reaches that
						// point.
						if( dayAfter % 3 == 1 && se == null )
						{
							int season = ( s.GetSeason() - 1 + 4 ) % 4;
							if( apdat_.GetSeason() == season )
							{
								se = s;
							}
							continue;
						}
						// Timing 2 events are skipped on even days and timing 3 events on odd
						// days; timing 4 events never reach the roll.
						if( dayAfter % 2 == 0 )
						{
							if( s.timing_ == 2 )
							{
								continue;
							}
						}
						else
						if( dayAfter % 2 == 1 )
						{
							if( s.timing_ == 3 )
							{
								continue;
							}
						}
						if( s.timing_ == 1 )
						{
							if( se == null )
							{
								// Timing 1 events match by month shifted back by two with
								// wraparound, e.g. GetMonth 5 gives 3 and GetMonth 1 gives 11. A
								// year of -2 means any year. Otherwise a shifted month of 11
								// counts against the previous year, and the current year must be
								// at least that year.
								int month = ( s.GetMonth() - 2 + 12 ) % 12;
								int year = s.GetYear();
								if( year != -2 )
								{
									if( month == 11 ) 
									{
										year--;
									}
									if( ( month == dayAfter ) && ( yearAfter >= year ) )
									{
										se = s;
									}
								}
								else
								{
									if( month == dayAfter )
									{
										se = s;
									}
								}
							}
						}
						else if( s.timing_ == 4 )
						{
							continue;
						}
						// A once-only event that has already run is skipped; any candidate held in
						// se is carried forward to a later pass.
						if( s.once_ && s.execNum_ > 0 )
						{
							continue;
						}
						if( se != null )
						{
							// The candidate needs a roll below its ratio_ and a passing term
							// script with a non-empty term_. Passing stops the scan, while failing
							// clears se and the scan goes on, so an event with an empty term_
							// never stops it.
							int chance = AppData.Random( 100 );
							if( chance < se.ratio_ )
							{
								int[] argvars = new int[ 2 ];
								// argvars passes a month two ahead of dayAfter together with its
								// year, e.g. 10 gives month 0 of the next year, 11 gives month 1
								// of the next year, and 3 gives month 5 of this year.
								argvars[ 0 ] = ( dayAfter + 2 + 12 ) % 12;
								if( argvars[ 0 ] <= 1 )
								{
									argvars[ 1 ] = yearAfter + 1;
								}
								else
								{
									argvars[ 1 ] = yearAfter;
								}
								if( apdat_.CheckTermScript( se.term_, argvars ) && se.term_.Length > 0 )
								{
									break;
								}
							}
							se = null;
						}
					}
					// A surviving candidate is prepared, and slot 78 then blocks further picks.
					if( se != null )
					{
						se.PrepareEvent( 2 );
						apdat_.save_.ints[ 78 ] = 1;
					}
					}
					errLine_ = 470;
					// Music changes only when slot 53 holds -1. With no event started, economy 4
					// gets BGM 3 and any other economy gets BGM 2. With events started, a positive
					// summed interval gets BGM 4, and the visitor list is refreshed either way.
					if( util == 0 )
					{
						if( apdat_.GetEconomy() == 4 )
						{
							if( apdat_.save_.ints[ 53 ] == -1 )
							{
								apdat_.SetBGM( 3 );
							}
						}
						else
						{
							if( apdat_.save_.ints[ 53 ] == -1 )
							{
								apdat_.SetBGM( 2 );
							}
						}
					}
					else
					{
						if( utilIneterval > 0 )
						{
							if( apdat_.save_.ints[ 53 ] == -1 )
							{
								apdat_.SetBGM( 4 );
							}
						}
						apdat_.UpdateVistorList( false );
					}
					errLine_ = 480;
				}
				else if( hour == 9 )
				{
					// Leaving hour 9 with any stage in state 1 and more than five customers fires
					// event 63.
					errLine_ = 490;
					int customerCount = 0;
					bool was = false;
					for( int i = 0; i < apdat_.map_.Length; ++i )
					{
						if( apdat_.map_[ i ].stage_ != int.MaxValue )
						{
							if( apdat_.map_[ i ].stageState_ == 1 )
							{
								was = true;
							}
						}
					}
					if( was )
					{
						customerCount = apdat_.customers_.Size();

						if( customerCount > 5 )
						{
							apdat_.ExecEvent( 63 );
						}
					}
					errLine_ = 500;
				}
				else if( hour == 10 )
				{
					errLine_ = 510;
					// Leaving hour 10, clothes and makers in state 1 count stopPeriod_ down and
					// move to state 2 once it drops below zero, e.g. a period of 1 takes two such
					// passes.
					for( int i = 0; i < apdat_.clothes_.Length; ++i )
					{
						if( apdat_.clothes_[ i ].state_ == 1 )
						{
							apdat_.clothes_[ i ].stopPeriod_--;
							if( apdat_.clothes_[ i ].stopPeriod_ < 0 )
							{
								apdat_.clothes_[ i ].state_ = 2;
							}
						}
					}
					errLine_ = 520;
					for( int i = 0; i < apdat_.makers_.Length; ++i )
					{
						if( apdat_.makers_[ i ].state_ == 1 )
						{
							apdat_.makers_[ i ].stopPeriod_--;
							if( apdat_.makers_[ i ].stopPeriod_ < 0 )
							{
								apdat_.makers_[ i ].state_ = 2;
							}
						}
					}
					errLine_ = 530;
					// Each equipment with a cloth applies its maker's nonzero event bonuses for
					// price, popularity and appeal through SetEffect codes 13, 5 and 12.
					for( int i = 0; i < apdat_.allEquipments_.Size(); ++i )
					{
						MapChip mc = ( MapChip )apdat_.allEquipments_.ElementAt( i );
						if( mc == null )
						{
							continue;
						}
						if( mc.model_ == null )
						{
							continue;
						}
						if( mc.cloth_ == null )
						{
							continue;
						}
						if( mc.cloth_.maker_.eventBonusPrice_ != 0 )
						{
							mc.SetEffect( 13, mc.cloth_.maker_.eventBonusPrice_, 28 );
						}
						if( mc.cloth_.maker_.eventBonusPopularity_ != 0 )
						{
							mc.SetEffect( 5, mc.cloth_.maker_.eventBonusPopularity_, 28 );
						}
						if( mc.cloth_.maker_.eventBonusAppeal_ != 0 )
						{
							mc.SetEffect( 12, mc.cloth_.maker_.eventBonusAppeal_, 28 );
						}
					}
				}
				else if( hour == 13 )
				{
					errLine_ = 540;
					// Leaving hour 13, requests are tested for appearance after filtering: type 2
					// never, timing 0 only when dayAfter divides by 4, timing 2 only on odd days,
					// timing 3 only on even days, and timing 4 never.
					for( int i = 0; i < apdat_.requestData_.Length; ++i )
					{
						RequestData rd = apdat_.requestData_[ i ];
						if( rd.type_ == 2 )
						{
							continue;
						}
						if( dayAfter % 4 != 0 && rd.timing_ == 0 )
						{
							continue;
						}
						if( dayAfter % 2 == 0 && rd.timing_ == 2 )
						{
							continue;
						}
						if( dayAfter % 2 == 1 && rd.timing_ == 3 )
						{
							continue;
						}
						if( rd.timing_ == 4 )
						{
							continue;
						}
						bool appear = rd.CheckAppearCondition();
					}
					errLine_ = 550;
				}
				else if( hour == 16 )
				{
					// Leaving hour 16, the work depends on the slot-5 value. At 2, the first
					// visible and entered ranking is announced with events 61 and 62 around a
					// pushed SubForm 68.
					errLine_ = 560;
					if( dayAfter == 2 )
					{
						errLine_ = 570;
						RankingData ranking = null;
						for( int j = 0; j < apdat_.rankingData_.Length; ++j )
						{
							if( apdat_.rankingData_[ j ].visible_ && apdat_.rankingData_[ j ].enter_ )
							{
								ranking = apdat_.rankingData_[ j ];
								break;
							}
						}
						if( ranking != null )
						{
							apdat_.ExecEvent( 61, ranking.name_ );
							SubForm sub = new SubForm( 68 );
							sub.ranking_ = ranking;
							Push( sub );
							apdat_.ExecEvent( 62 );
						}
						errLine_ = 580;
					}
					else if( dayAfter == 3 )
					{
						// At 3, every ranking except type 3 is reset.
						errLine_ = 590;
						for( int i = 0; i < apdat_.rankingData_.Length; ++i )
						{
							if( apdat_.rankingData_[ i ].type_ != 3 )
							{
								apdat_.rankingData_[ i ].ResetRanking();
							}
						}
						errLine_ = 600;
					}
					else if( dayAfter == 11 )
					{
						errLine_ = 610;
						int nominateCount = 0;
						for( int i = 0; i < apdat_.rankingData_.Length; ++i )
						{
							if( apdat_.rankingData_[ i ].type_ != 3 )
							{
								//商品の売り上げランキングが有効な場合
								apdat_.rankingData_[ i ].UpdateRanking( true );
								// At 11, a ranking counts as a nomination when it is visible and
								// its place ranking_ is within nominate_, e.g. place 3 with
								// nominate_ 5. With no nominations event 42 runs; otherwise event
								// 41 gets the count and SubForm 67 is pushed.
								if( apdat_.rankingData_[ i ].visible_ && apdat_.rankingData_[ i ].ranking_ <= apdat_.rankingData_[ i ].nominate_ )
								{
									nominateCount++;
								}
							}
						}
						if( nominateCount == 0 )
						{
							apdat_.ExecEvent( 42 );
						}
						else
						{
							apdat_.ExecEvent( 41, "" + nominateCount );
							Push( new SubForm( 67 ) );
						}

						errLine_ = 620;
					}
				}
				else if( hour == 21 )
				{
					errLine_ = 630;
					// Leaving hour 21, running events count rest_ down and Finish at zero. When
					// save slot 17 is 4, the music returns to BGM 3 or BGM 2 depending on the
					// economy, as when leaving hour 8.
					for( int i = 0; i < apdat_.shopEvents_.Length; ++i )
					{
						ShopEvent s = apdat_.shopEvents_[ i ];
						if( s.rest_ > 0 )
						{
							s.rest_--;
							if( s.rest_ <= 0 )
							{
								s.Finish();
							}
						}
					}
					if( apdat_.save_.ints[ 17 ] == 4 )
					{
			            if( apdat_.GetEconomy() == 4 )
			            {
			                if( apdat_.save_.ints[ 53 ] == -1 )
			                {
			                    apdat_.SetBGM( 3 );
			                }
			            }
			            else
			            {
			                if( apdat_.save_.ints[ 53 ] == -1 )
			                {
			                    apdat_.SetBGM( 2 );
			                }
						}
					}
					errLine_ = 640;
				}
				else if( hour == 23 )
				{
					errLine_ = 650;
					// Leaving hour 23 with a pending floor enlargement (both fields not
					// int.MaxValue), eventWaitMonth_ counts down. Below zero, the floor takes its
					// new type and is enabled, and event 57 or 59 runs depending on whether
					// enlargeType_ is 0.
					if( apdat_.enlargeFloor_ != int.MaxValue )
					{
						if( apdat_.enlargeFloorType_ != int.MaxValue )
						{
							apdat_.eventWaitMonth_--;
							if( apdat_.eventWaitMonth_ < 0 )
							{
								Map me = apdat_.map_[ apdat_.enlargeFloor_ ];
								me.ChangeFloorType( apdat_.enlargeFloorType_ );
								me.enable_ = true;
								if( apdat_.enlargeType_ == 0 )
								{
									apdat_.ExecEvent( 57, Map.FLOOR_NAME[ apdat_.enlargeFloor_ ] );
									apdat_.popupFix_[ 9 ].frame_ = 0;
									apdat_.AddPopup( apdat_.popupFix_[ 9 ] );
								}
								else
								{
									apdat_.ExecEvent( 59, Map.FLOOR_NAME[ apdat_.enlargeFloor_ ] );
									apdat_.AddPopup( apdat_.popupFix_[ 13 ] );
								}
								// int.MaxValue marks no enlargement pending, which stops the
								// countdown after it completes; the selected chip is cleared.
								apdat_.enlargeFloor_ = int.MaxValue;
								apdat_.enlargeFloorType_ = int.MaxValue;
								apdat_.enlargeType_ = int.MaxValue;
								apdat_.SetSelectChip( null );
							}
						}
					}
					errLine_ = 660;
				}

				errLine_ = 670;
				// Leaving hour 14 or 22, new orders are summed into a popup showing their total
				// prime cost. This loop sees orderPeriod_ after the decrement above and does not
				// remove any entries.
				if( hour == 14 || hour == 22 )
				{
					errLine_ = 680;
					orderedMoney = 0;
					int orderedCount = 0;
					orderedCost = 0;

			        for( int i = 0; i < apdat_.order_.Size(); ++i )
		            {
			            MapChip mc = ( MapChip )apdat_.order_.ElementAt( i );
						if( !mc.cloth_.IsManufacturing() )
						{
							continue;
						}
						// An orderPeriod_ of 18 or more, after this hour's decrement and less the
						// priority's delay, marks an order as newly placed.
						if( mc.orderPeriod_ - mc.orderDelay_ >= 18 )
						{
							orderedCount += mc.orderCount_;
							orderedMoney += mc.orderCount_ * mc.cloth_.GetPrimeCost();
							orderedCost = mc.cloth_.icon_;
						}
					}
					if( orderedCount > 0 )
					{
					apdat_.AddPopup( StringUtil.Replace( LT( "商品 <co=FF0000><0></co>分注文しました" ), YEN( "円", orderedMoney ) ), 23, orderedCost, 80 );
					}
					errLine_ = 690;
				}

				errLine_ = 700;
				// Every hour change except leaving 22 checks finish conditions for all requests
				// other than type 2, type 5, and type 3 in state 2. It then reveals and flags as
				// new each hidden trophy whose term script passes.
				if( hour != 22 )
				{
					for( int i = 0; i < apdat_.requestData_.Length; ++i )
					{
						RequestData rd = apdat_.requestData_[ i ];
						if( rd.type_ == 2 )
						{
							continue;
						}
						if( rd.state_ == 2 && rd.type_ == 3 )
						{
							continue;
						}
						if( rd.type_ == 5 )
						{
							continue;
						}
						bool appear = rd.CheckFinishCondition();
					}
					foreach( Trophy trophy in apdat_.trophies_ )
					{
						if( !trophy.visible_ && apdat_.CheckTermScript( trophy.term_, null ) ) trophy.visible_ = trophy.new_ = true;
					}
				}
				//22時はここで納品依頼人が動くイベントを引くため問題処理の前に開始条件判定する
				if( hour == 22 )
				{
					// Type 3 and type 5 requests in state 2 run their start event first, then
					// check finish.
					for( int i = 0; i < apdat_.requestData_.Length; ++i )
					{
						RequestData rd = apdat_.requestData_[ i ];
                    	if( rd.state_ == 2 && rd.type_ == 3 )
                    	{
							rd.ExecStartEvent();
							bool appear = rd.CheckFinishCondition();
						}
                    	if( rd.state_ == 2 && rd.type_ == 5 )
                    	{
							rd.ExecStartEvent();
							bool appear = rd.CheckFinishCondition();
						}
					}
				}
				errLine_ = 710;
				// Leaving hour 17 records the cleanliness value at index 0, newest first. The
				// history grows to 12 entries; after that each entry shifts up one place and the
				// oldest drops off.
				if( hour == 17 )
				{
					errLine_ = 720;
					if( apdat_.cleanliness_.Length < 12 )
					{
						apdat_.cleanliness_ = ArrayUtil.Insert( apdat_.cleanliness_, apdat_.GetCleanlinessValue(), 0 );
					}
					else
					{
						for( int i = apdat_.cleanliness_.Length - 2; i >= 0; --i )
						{
							apdat_.cleanliness_[ i + 1 ] = apdat_.cleanliness_[ i ];
						}
						apdat_.cleanliness_[ 0 ] = apdat_.GetCleanlinessValue();
					}
					errLine_ = 730;
				}
				errLine_ = 740;
				//掃除
				int cleaninglevel;
				// Leaving hour 8 or 17, cleaning starts when cleanliness is below the level chosen
				// by save slot 41 and no cleaning is in progress. It costs 30,000 under category 4
				// even with no garbage, in which case cleaning finishes at once.
				if( hour == 8 || hour == 17 )
				{
					errLine_ = 750;
					int gated = 0;
					cleaninglevel = AppData.SHOP_SETTING_CLEANING[ apdat_.save_.ints[ 41 ] ];
					if( apdat_.GetCleanlinessValue() < cleaninglevel )
					{
						if( !apdat_.IsCleaning() )
						{
							apdat_.SubMoney( 4, 30000 );
							gated = apdat_.GetGarbageCount();
							if( gated > 0 )
							{
								apdat_.StartCleaning();
							}
							else
							{
								apdat_.FinishCleaning();
							}
						}
					}
					errLine_ = 760;
				}
				errLine_ = 770;
				// On days whose slot-5 value divides by 3, leaving hour 0 unlocks event picking
				// through slot 78, and leaving hour 1 updates maker rankings with that day's
				// SEASON_LIST entry.
				if( dayAfter % 3 == 0 )
				{
					errLine_ = 780;
					if( hour == 0 )
					{
						apdat_.save_.ints[ 78 ] = 0;
					}
					else
					if( hour == 1 )
					{
						errLine_ = 790;
						apdat_.UpdateMakerRanking( AppData.SEASON_LIST[ dayAfter ] );
						errLine_ = 800;
					}
				}
				errLine_ = 810;

				// Leaving hour 1 on day value 2, a balance at or above 10,000,000 in save long 0
				// is taxed on equipment of build category 0 that holds over 100 units on shelf and
				// in warehouse. years sums those units and covering counts the pieces, e.g. 150
				// and 120 give 270 and 2, for a charge of 270 * 5000 = 1,350,000.
				if( dayAfter == 2 )
				{
					if( hour == 1 )
					{
						if( apdat_.save_.lngs[ 0 ] >= 10000000L )
						{
							int years = 0;
							int covering = 0;
							for( int i = 0; i < apdat_.allEquipments_.Size(); ++i )
							{
								MapChip mc = ( MapChip )apdat_.allEquipments_.ElementAt( i );
								if( mc == null )
								{
									continue;
								}
								if( mc.model_ == null )
								{
									continue;
								}
								if( mc.model_.buildCategory_ == 0 )
								{
									int inventory = mc.itemCount_ + mc.warehouse_;
									if( inventory > 100 )
									{
										years += inventory;
										covering++;
									}
								}
							}
							if( covering > 0 )
							{
								// The first qualifying year only warns: slot 135 becomes 1, and
								// event 156 runs once, remembered in slot 131. Later years charge
								// under category 4, with the popup amount formatted by GetJPMoney
								// when Jp() is true and system slot 17 is 0, and by YEN otherwise.
								if( apdat_.save_.ints[ 135 ] == 0 )
								{
									if( apdat_.save_.ints[ 131 ] == 0 )
									{
										apdat_.ExecEvent( 156 );
										apdat_.save_.ints[ 131 ] = 1;
									}
									apdat_.save_.ints[ 135 ] = 1;
								}
								else
								{
									apdat_.SubMoney( 4, years * 5000 );
									if( Jp() && apdat_.sysSave_.ints[ 17 ] == 0 )
                                	{
										apdat_.AddPopup( StringUtil.Replace( LT( "税金で<co=FF0000><0></co>引かれました" ), AppData.GetJPMoney( years * 5000 ) ), 80 );
									}
									else
									{
										apdat_.AddPopup( StringUtil.Replace( LT( "税金で<co=FF0000><0></co>引かれました" ), YEN( "円", years * 5000 ) ), 80 );
									}
									apdat_.ExecEvent( 158, "" + covering + "\t" + years + "\t" + 5000 + "\t" + AppData.CommaSeparate( years * 5000 ) );
								}
							}
						}
						else
						{
							// Below the threshold, event 157 runs while slot 135 is still 1; slot
							// 135 is not cleared here.
							if( apdat_.save_.ints[ 135 ] == 1 )
							{
								apdat_.ExecEvent( 157 );
							}
						}
					}
				}
				else if( dayAfter == 3 )
				{
					// Leaving hour 1 on day value 3 re-initialises economy and weather, updates
					// both for the day and clears the yearly data; the log line is written only
					// when Config.PRINT is set.
					if( hour == 1 )
					{
						errLine_ = 820;
						if( Config.PRINT )
	                    {
						Log.Info( "" + ( yearAfter + 1 ) + "/" + ( dayAfter + 1 ) + "１年に１回の更新" );
						}
						apdat_.InitializeEconomy( false );
						apdat_.InitializeWeather( false );
						apdat_.UpdateEconomy( dayAfter );
						apdat_.UpdateWeather( dayAfter );
						apdat_.ClearYearlyData();
						errLine_ = 830;
					}
				}
				else if( dayAfter == 7 )
				{
					errLine_ = 840;
					// Leaving hour 19 on day value 7, the maker with the highest yearly sales
					// count wins. A tie keeps the earlier maker, and a best count of zero picks
					// nobody.
					if( hour == 19 )
					{
						errLine_ = 850;
						Maker max = null;
						int num = 0;
						for( int i = 0; i < apdat_.makers_.Length; ++i )
		                {
							Maker maker = apdat_.makers_[ i ];
							int getAmount = apdat_.GetMakerYearlySalesCount( maker );
		                    if( getAmount > num )
		                    {
								num = getAmount;
								max = maker;
		                    }
						}
						errLine_ = 860;
						if( max != null )
						{
							errLine_ = 870;
							// Optional events before and after the pushed SubForm 38 receive the
							// maker's character and appearance parts; a value of -1 means no
							// event.
							if( max.preBonusEvent_ != -1 )
							{
								Character ch = apdat_.characters_[ max.chara_ ];
								apdat_.ExecEvent( max.preBonusEvent_, max.name_, new int[]{
										max.chara_, ch.GetHead( false ), ch.GetBodyLower( false ), ch.GetBodyUpper( false ) } );
							}
							errLine_ = 880;
							SubForm sub = new SubForm( 38 );
							sub.maker_ = max;
							Push( sub );
							if( max.afterBonusEvent_ != -1 )
							{
								Character ch = apdat_.characters_[ max.chara_ ];
								apdat_.ExecEvent( max.afterBonusEvent_, null, new int[]{
										max.chara_, ch.GetHead( false ), ch.GetBodyLower( false ), ch.GetBodyUpper( false ) } );
							}
							errLine_ = 890;
						}
						errLine_ = 900;
					}
					else if( hour == 20 )
					{
						// Leaving hour 20 on the same day clears the yearly maker sales, after the
						// award an hour earlier has read them.
						apdat_.ResetMakerYearlySales();
					}
					errLine_ = 910;
				}
				errLine_ = 940;
			}
		}
	}
}
