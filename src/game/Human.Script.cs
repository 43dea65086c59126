using java.lang;
using java.util;
using kairo.unity.util;
using fukuya.data;
using fukuya.main;

namespace game
{
	/// <summary>
	/// The script of a person: a queue of commands (SCR_*), each four ints { command, arg1, arg2,
	/// arg3 }. Update runs the head command every frame; a command that is done at once lets the
	/// next one run in the same frame, one that takes time (a wait, a walk, a queue) holds the
	/// person until a later frame. Commands that search a place set the route (route_, to_,
	/// next_, dstChip_); SCR_MOVE_ROUTE walks it and calls Reach on arrival.
	/// </summary>
	public partial class Human
	{
		// Chance in 100 that a customer keeps on what was tried in the fitting room.
		public const int CHANGE_CLOTH_RATIO = 30;
		// Frames a customer first in the counter queue takes to pay.
		public const int COUNTER_PAY_FRAME = 30;
		// Frames a customer stays at the counter after paying.
		public const int COUNTER_FINISH_FRAME = 10;
		// Frames a customer spends picking at a rack.
		public const int PICK_FRAME = 20;
		// Frames a clerk takes to tidy a rack.
		public const int REPAIR_FRAME = 60;
		// Searches for a place all people may start in one frame.
		public const int SEARCH_ROUTE_PER_FRAME = 4;
		// Places a customer looks for before heading for the counter or home.
		public const int SEARCH_MAX = 4;

		public class BasketItem
		{
			public Cloth cloth_;
			public int count_;
			public int price_;

			public BasketItem(Cloth cloth, int count, int price)
			{
				cloth_ = cloth;
				count_ = count;
				price_ = price;
			}
		}

		public void AddScript(int command)
		{
			AddScript(command, 0, 0, 0);
		}

		public void AddScript(int command, int arg1)
		{
			AddScript(command, arg1, 0, 0);
		}

		public void AddScript(int command, int arg1, int arg2)
		{
			AddScript(command, arg1, arg2, 0);
		}

		public void AddScript(int command, int arg1, int arg2, int arg3)
		{
			if (scriptLength_ >= script_.Length)
			{
				GrowScript();
			}
			SetScript(script_[scriptLength_], command, arg1, arg2, arg3);
			scriptLength_++;
		}

		// Puts the command before all others.
		public void InsertScript(int command, int arg1, int arg2)
		{
			if (scriptLength_ >= script_.Length)
			{
				GrowScript();
			}
			int[] row = script_[scriptLength_];
			for (int i = scriptLength_; i > 0; i--)
			{
				script_[i] = script_[i - 1];
			}
			script_[0] = row;
			SetScript(row, command, arg1, arg2, 0);
			scriptLength_++;
		}

		public void RemoveScript(int index)
		{
			if (index >= scriptLength_)
			{
				return;
			}
			int[] row = script_[index];
			for (int i = index; i < scriptLength_ - 1; i++)
			{
				script_[i] = script_[i + 1];
			}
			script_[scriptLength_ - 1] = row;
			scriptLength_--;
		}

		public void ClearScript()
		{
			scriptLength_ = 0;
		}

		public void ClearPassChip()
		{
			passChips_.RemoveAllElements();
		}

		private static void SetScript(int[] row, int command, int arg1, int arg2, int arg3)
		{
			row[0] = command;
			row[1] = arg1;
			row[2] = arg2;
			row[3] = arg3;
		}

		private void GrowScript()
		{
			int[][] script = JTool.MakeArray<int[][]>(new int[] { script_.Length * 2, 4 });
			for (int i = 0; i < script_.Length; i++)
			{
				script[i] = script_[i];
			}
			script_ = script;
		}

		public void ChangeState(int state)
		{
			state_ = state;
			frame_ = 0;
			if (state == STATE_BUILD && dstChip_ != null)
			{
				buildEndFrame_ = dstChip_.model_.buildTime_ - dstChip_.buildValue_;
			}
		}

		/// <summary>
		/// One frame of the person: effects and bubble, the work of the state, then the script.
		/// A person at home with nothing to do is a free slot and does nothing.
		/// </summary>
		public void Update()
		{
			if (state_ == STATE_HOME && scriptLength_ == 0)
			{
				return;
			}
			frame_++;
			UpdateEffect(true);
			UpdateFukidashi(true);
			if (!suspend_)
			{
				UpdateWork();
			}
			// The bound keeps a script of commands that keep adding each other from holding the
			// frame.
			for (int i = 0; i < 16 && scriptLength_ > 0; i++)
			{
				if (!ExecuteScript())
				{
					break;
				}
			}
		}

		// Runs the head command; true when it is done and the next may run in this frame.
		private bool ExecuteScript()
		{
			int[] s = script_[0];
			int command = s[0], arg1 = s[1], arg2 = s[2], arg3 = s[3];
			switch (command)
			{
			case SCR_WAIT:
				if (arg1 != int.MaxValue)
				{
					s[1] = --arg1;
				}
				if (arg1 > 0)
				{
					return false;
				}
				RemoveScript(0);
				return true;
			case SCR_MOVE_ROUTE:
				ScriptMoveRoute(arg1);
				return false;
			case SCR_SEARCH_ROUTE:
				// Searches are shared out over the frames; the game loop resets the count.
				if (snSearchRouteCount >= SEARCH_ROUTE_PER_FRAME)
				{
					return false;
				}
				snSearchRouteCount++;
				RemoveScript(0);
				ScriptSearchRoute();
				return true;
			case SCR_SEARCH_HOME:
				RemoveScript(0);
				ScriptSearchHome();
				return true;
			case SCR_SEARCH_OUTSIDE_ENTRANCE:
				RemoveScript(0);
				ScriptSearchOutsideEntrance();
				return true;
			case SCR_MOVE_ENTRANCE:
				RemoveScript(0);
				{
					MapChip entrance = apdat_.map_[floor_].entrance_;
					Dequeue(entrance);
					StartRoute(entrance, entrance.points_[1]);
				}
				return true;
			case SCR_WAIT_QUEUE:
				return ScriptWaitQueue();
			case SCR_INQUEUE:
				RemoveScript(0);
				if (dstChip_ != null && dstChip_.queue_.Length > 0 && !(type_ == 1 && dstChip_.model_.id_ == 24))
				{
					int point = JMath.Max(0, dstChip_.GetPointIndex(current_));
					if (!dstChip_.queue_[point].Contains(this))
					{
						dstChip_.queue_[point].AddElement(this);
					}
				}
				return true;
			case SCR_DEQUEUE:
				RemoveScript(0);
				Dequeue(dstChip_);
				return true;
			case SCR_PICK_CLOTH:
				RemoveScript(0);
				if (dstChip_ != null && dstChip_.cloth_ != null && dstChip_.itemCount_ > 0 && dstChip_.cloth_.IsFor(chara_.gender_))
				{
					dstChip_.itemCount_--;
					basket_.AddElement(new BasketItem(dstChip_.cloth_, 1, dstChip_.GetPrice(true)));
				}
				// A while at the rack; what Reach queued after the pick follows, then the next
				// place is looked for.
				InsertScript(SCR_WAIT, PICK_FRAME, 0);
				AddScript(SCR_SEARCH_ROUTE);
				return true;
			case SCR_MOVE:
				if (Move(x_, y_, arg1, arg2, arg3))
				{
					RemoveScript(0);
				}
				return false;
			case SCR_ROTATE:
			case SCR_UPDATE_DIRECTION:
				RemoveScript(0);
				direction_ = arg1;
				return true;
			case SCR_CHANGE_STATE:
				RemoveScript(0);
				ChangeState(arg1);
				return true;
			case SCR_PASS_SHOP:
				RemoveScript(0);
				{
					MapChip home = apdat_.map_[floor_].homes_[AppData.Random(2)];
					if (StartRoute(home, home.points_[0]))
					{
						InsertScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed(), 0);
					}
					else
					{
						ForceBackHome();
					}
				}
				return true;
			case SCR_SET_EFFECT:
				RemoveScript(0);
				SetEffect(arg1, arg2, GetEffectFrame(arg1));
				if (arg1 == EFFECT_MEDAL)
				{
					apdat_.AddMedal(arg2);
				}
				return true;
			case SCR_SET_FUKIDASHI:
				RemoveScript(0);
				fukidashi_ = arg1;
				fukidashiFrame_ = arg2;
				fukidashiWait_ = arg3;
				return true;
			case SCR_USE_MONEY:
				RemoveScript(0);
				apdat_.AddMoney(2, arg1);
				SetEffect(EFFECT_USE_MONEY, arg1, EFFECT_PAY_MONEY_FRAME);
				return true;
			case SCR_FREE_WALK:
				RemoveScript(0);
				ScriptFreeWalk();
				return true;
			case SCR_CHECK_REQUEST:
				// A customer come in with a coordinate request (type 2) of its own offers it, or
				// finishes it when the coordinate has dressed it.
				RemoveScript(0);
				for (int i = 0; i < apdat_.requestData_.Length; i++)
				{
					RequestData rd = apdat_.requestData_[i];
					if (rd != null && rd.type_ == 2 && rd.chara_ == chara_.id_ && !rd.CheckFinishCondition()) rd.CheckAppearCondition();
				}
				return true;
			case SCR_CHANGE_CLOTH:
				RemoveScript(0);
				bodyUpper_ = arg1;
				bodyLower_ = arg2;
				return true;
			case SCR_AFTER_CHANGE_JOB:
				RemoveScript(0);
				bodyLower_ = arg1;
				bodyUpper_ = arg2;
				head_ = arg3;
				return true;
			case SCR_CHANGE_JOB:
				RemoveScript(0);
				{
					Job job = apdat_.jobs_[arg1];
					if (!job.visible_)
					{
						job.visible_ = true;
						job.new_ = true;
					}
					chara_.job_ = job;
					bodyUpper_ = chara_.GetBodyUpper(true);
					bodyLower_ = chara_.GetBodyLower(true);
					form.SubForm told = new form.SubForm(form.SubForm.TYPE_CHANGE_JOB);
					told.chara_ = chara_;
					kairo.unity.form.FormManager.GetInstance().Push(told);
				}
				return true;
			default:
				// A command this person cannot carry out is dropped.
				Log.Info("Human: script " + command + " dropped");
				RemoveScript(0);
				return true;
			}
		}

		/// <summary>
		/// Sets out for the spot to of chip (null: just the spot): the route from where the person
		/// stands. false when there is none.
		/// </summary>
		private bool StartRoute(MapChip chip, RouteNode to)
		{
			Vector route = apdat_.map_[floor_].route_.Search(current_, to);
			if (route == null)
			{
				failureSearchCount_++;
				return false;
			}
			dstChip_ = chip;
			to_ = to;
			route_ = route;
			next_ = (RouteNode)route_.LastElement();
			ChangeState(STATE_MOVE);
			return true;
		}

		private void Dequeue(MapChip chip)
		{
			if (chip == null)
			{
				return;
			}
			for (int i = 0; i < chip.queue_.Length; i++)
			{
				chip.queue_[i].RemoveElement(this);
			}
		}

		/// <summary>
		/// A customer picks the next place on the floor: a finished rack with its kind of
		/// clothes in stock, or an equipment (the fitting room only with something in the
		/// basket), one not been to yet. After SEARCH_MAX places, after 20:00, or with nothing
		/// left it goes to the counter if it carries something, else home. A show on the floor
		/// draws it to the stage first, once. Staff walk about.
		/// </summary>
		private void ScriptSearchRoute()
		{
			if (type_ != 0)
			{
				ScriptFreeWalk();
				return;
			}
			Map map = apdat_.map_[floor_];
			RouteNode stairPoint = null;
			MapChip chip = map.stageChip_ != null && (map.stageState_ == 1 || map.stageState_ == 2) && !historyChip_.Contains(map.stageChip_) ? map.stageChip_ : null;
			if (chip == null && searchCount_ < SEARCH_MAX && apdat_.GetTime() / 3600 < 20)
			{
				Vector targets = new Vector();
				stairPoint = map.stair_ != null ? GetStairPoint(map) : null;
				for (int i = 0; i < apdat_.allEquipments_.Size(); i++)
				{
					MapChip c = (MapChip)apdat_.allEquipments_.ElementAt(i);
					// The stairs are a place to go while they lead on to an open floor, once a walk.
					if (c.map_ != map || !c.model_.build_ || !c.IsBuildFinish() || c.points_.Length == 0 || (c == map.stair_ ? stairPoint == null || historyChip_.Contains(c) : IsAlreadyWentChip(c)))
					{
						continue;
					}
					if (c.model_.buildCategory_ == 0 ? (c.cloth_ != null && c.itemCount_ > 0 && c.cloth_.IsFor(chara_.gender_)) : (c.model_.id_ != 39 || basket_.Size() > 0))
					{
						targets.AddElement(c);
					}
				}
				if (targets.Size() > 0)
				{
					chip = (MapChip)targets.ElementAt(AppData.Random(targets.Size()));
				}
			}
			searchCount_++;
			if (chip == null && basket_.Size() > 0)
			{
				for (int i = 0; i < apdat_.allEquipments_.Size(); i++)
				{
					MapChip c = (MapChip)apdat_.allEquipments_.ElementAt(i);
					if (c.map_ == map && c.model_.id_ == 24)
					{
						chip = c;
					}
				}
			}
			if (chip == null)
			{
				InsertScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed(), 0);
				InsertScript(SCR_SEARCH_HOME, 0, 0);
				return;
			}
			// The spot with the shortest queue.
			int point = 0;
			for (int i = 1; i < chip.points_.Length; i++)
			{
				if (chip.GetQueueNum(i) < chip.GetQueueNum(point))
				{
					point = i;
				}
			}
			if (!StartRoute(chip, chip == map.stair_ ? stairPoint : chip.points_[point]))
			{
				InsertScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed(), 0);
				InsertScript(SCR_SEARCH_HOME, 0, 0);
				return;
			}
			if (chip.model_.id_ != 24)
			{
				historyChip_.AddElement(chip);
			}
			InsertScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed(), 0);
		}

		// The spot of the floor's stairs a customer takes to go on: up (stairUpPoint_) while the
		// floor above is open, from 1F down (their last spot, or their last behind them when a
		// single one is before them) while B1F is, either one at random when both are; null when
		// they lead nowhere new (from B1F the way on is back up to 1F).
		private RouteNode GetStairPoint(Map map)
		{
			RouteNode[] spots = map.stair_.points_.Length == 1 ? map.stair_.clerkPoints_ : map.stair_.points_;
			bool up = floor_ >= 1 && apdat_.map_[floor_ + 1].enable_;
			bool down = floor_ == 1 && apdat_.map_[0].enable_ && spots.Length > 0 && spots[spots.Length - 1] != map.stairUpPoint_;
			if (down && (!up || AppData.Random(2) == 0))
			{
				return spots[spots.Length - 1];
			}
			return up ? map.stairUpPoint_ : null;
		}

		// Sets the way out: staff to the back door, a customer in the shop to the entrance (on a
		// floor without one, by the stairs toward 1F: their last spot goes down, the first up), one
		// outside to an end of the street. The walk is the SCR_MOVE_ROUTE that follows.
		private void ScriptSearchHome()
		{
			Map map = apdat_.map_[floor_];
			bool found;
			if (type_ == 1)
			{
				found = StartRoute(map.counterBack_, map.counterBack_.points_[0]);
			}
			else if (inShop_ && map.entrance_ == null)
			{
				found = StartRoute(map.stair_, floor_ > 1 ? map.stair_.points_[map.stair_.points_.Length - 1] : map.stairUpPoint_);
			}
			else if (inShop_)
			{
				found = StartRoute(map.entrance_, map.entrance_.points_[0]);
			}
			else
			{
				MapChip home = map.homes_[AppData.Random(map.homes_.Length)];
				found = StartRoute(home, home.points_[0]);
			}
			if (!found)
			{
				ForceBackHome();
			}
		}

		/// <summary>
		/// A clerk looks for work on the floor: a chip being built or a rack to tidy that no one
		/// has taken; without any it strolls to a spot after a short pause.
		/// </summary>
		private void ScriptFreeWalk()
		{
			Map map = apdat_.map_[floor_];
			for (int i = 0; i < apdat_.allEquipments_.Size(); i++)
			{
				// A counter where customers wait and no clerk serves comes first.
				MapChip c = (MapChip)apdat_.allEquipments_.ElementAt(i);
				if (c.map_ == map && c.model_.id_ == 24 && c.GetQueueNum() > 0 && !IsCounterServed(c) && StartRoute(c, c.clerkPoints_[0]))
				{
					c.clerks_.AddElement(this);
					InsertScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed(), 0);
					return;
				}
			}
			for (int i = 0; i < apdat_.allEquipments_.Size(); i++)
			{
				MapChip c = (MapChip)apdat_.allEquipments_.ElementAt(i);
				if (c.map_ != map || c.points_.Length == 0 || c.GetQueueNum() > 0)
				{
					continue;
				}
				if (c.state_ == MapChip.STATE_BUILD || c.state_ == MapChip.STATE_REPAIR)
				{
					if (StartRoute(c, c.points_[0]))
					{
						InsertScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed(), 0);
						return;
					}
				}
			}
			RouteNode node = (RouteNode)map.route_.nodes_.ElementAt(AppData.Random(map.route_.nodes_.Size()));
			if (node.type_ == RouteNode.TYPE_AISLE && StartRoute(null, node))
			{
				InsertScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed(), 0);
			}
			else
			{
				ChangeState(STATE_WAIT);
				InsertScript(SCR_FREE_WALK, 0, 0);
			}
			InsertScript(SCR_WAIT, 30 + AppData.Random(60), 0);
		}

		/// <summary>
		/// Waits to be first in the chip's queue. At the counter a customer first there pays
		/// for the basket, which goes into its history, and sets off home.
		/// </summary>
		private bool ScriptWaitQueue()
		{
			int place = -1;
			if (dstChip_ != null)
			{
				for (int i = 0; i < dstChip_.queue_.Length; i++)
				{
					place = JMath.Max(place, dstChip_.queue_[i].IndexOf(this));
				}
			}
			if (place > 0)
			{
				return false;
			}
			if (type_ == 1 && dstChip_ != null && dstChip_.model_.id_ == 24)
			{
				return ScriptCounterClerk();
			}
			if (place == 0 && type_ == 0 && dstChip_.model_.id_ == 24)
			{
				// Paid to a clerk at the counter; while the floor has none in the shop, no one serves.
				// A clerk listed on the floor (入れ替え) who works on another until she next comes in is none.
				if (GetCounterClerk(dstChip_) == null && HasClerkInShop())
				{
					if (state_ != STATE_COUNTER_CUSTOMER) ChangeState(STATE_COUNTER_CUSTOMER);
					return false;
				}
				if (state_ != STATE_COUNTER_MAIN_CUSTOMER) ChangeState(STATE_COUNTER_MAIN_CUSTOMER);
				counterWaitFrame_++;
				if (counterWaitFrame_ < COUNTER_PAY_FRAME)
				{
					return false;
				}
				counterWaitFrame_ = 0;
				int total = 0;
				for (int i = 0; i < basket_.Size(); i++)
				{
					BasketItem item = (BasketItem)basket_.ElementAt(i);
					total += item.price_ * item.count_;
					AddHistory(item);
					apdat_.CountMakerSales(item.cloth_.maker_, item.count_);
				}
				apdat_.AddMoney(1, total);
				if (total > chara_.payMax_) chara_.payMax_ = total;
				SetEffect(EFFECT_USE_MONEY, total, EFFECT_PAY_MONEY_FRAME);
				basket_.RemoveAllElements();
				hand_ = -1;
				ChangeState(STATE_COUNTER_FINISH_CUSTOMER);
				AddScript(SCR_WAIT, COUNTER_FINISH_FRAME);
				AddScript(SCR_DEQUEUE);
				AddScript(SCR_SEARCH_HOME);
				AddScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed());
			}
			RemoveScript(0);
			return true;
		}

		/// <summary>
		/// A clerk at the counter serves the customer first in its queue (the clerk's state
		/// follows the customer's: waiting, paying, done) and goes back to work when no one waits.
		/// </summary>
		private bool ScriptCounterClerk()
		{
			if (!dstChip_.clerks_.Contains(this)) dstChip_.clerks_.AddElement(this);
			Human first = null;
			for (int i = 0; i < dstChip_.queue_.Length && first == null; i++)
			{
				if (dstChip_.queue_[i].Size() > 0) first = (Human)dstChip_.queue_[i].FirstElement();
			}
			if (first == null)
			{
				dstChip_.clerks_.RemoveElement(this);
				dstChip_ = null;
				ChangeState(STATE_WAIT);
				RemoveScript(0);
				AddScript(SCR_FREE_WALK);
				return true;
			}
			int state = first.state_ == STATE_COUNTER_MAIN_CUSTOMER ? STATE_COUNTER_MAIN_CLERK
				: first.state_ == STATE_COUNTER_FINISH_CUSTOMER ? STATE_COUNTER_FINISH_CLERK : STATE_COUNTER;
			if (state_ != state) ChangeState(state);
			return false;
		}

		// The clerk in the shop at the counter chip; null when there is none.
		private static Human GetCounterClerk(MapChip counter)
		{
			for (int i = 0; i < counter.clerks_.Size(); i++)
			{
				Human h = (Human)counter.clerks_.ElementAt(i);
				if (h.inShop_ && h.dstChip_ == counter && h.current_ != null && counter.IsClerkNode(h.current_)) return h;
			}
			return null;
		}

		// A clerk serves the counter or is on the way to it.
		private static bool IsCounterServed(MapChip counter)
		{
			for (int i = 0; i < counter.clerks_.Size(); i++)
			{
				if (((Human)counter.clerks_.ElementAt(i)).dstChip_ == counter) return true;
			}
			return false;
		}

		private bool HasClerkInShop()
		{
			Human[] clerks = apdat_.clerks_[floor_];
			for (int i = 0; i < clerks.Length; i++)
			{
				if (clerks[i].inShop_ && clerks[i].floor_ == floor_ && !clerks[i].dismissal_) return true;
			}
			return false;
		}

		// The purchase goes first in the history, one entry { cloth, count, price } a kind.
		private void AddHistory(BasketItem item)
		{
			int count = item.count_;
			for (int i = 0; i < chara_.history_.Size(); i++)
			{
				object[] objs = (object[])chara_.history_.ElementAt(i);
				if (objs[0] == item.cloth_)
				{
					count += ((JInteger)objs[1]).IntValue();
					chara_.history_.RemoveElementAt(i);
					break;
				}
			}
			chara_.history_.InsertElementAt(new object[] { item.cloth_, new JInteger(count), new JInteger(item.price_) }, 0);
		}

		// The work of a clerk's state: building and tidying move on by one a frame.
		private void UpdateWork()
		{
			if (dstChip_ == null)
			{
				return;
			}
			if (state_ == STATE_BUILD)
			{
				dstChip_.buildValue_++;
				if (dstChip_.IsBuildFinish())
				{
					MapChip chip = dstChip_;
					dstChip_.ChangeState(MapChip.STATE_NORMAL);
					FinishWork();
					chip.map_.UpdateClothCombination(true);
					// A rack built (or reinforced) shows what it has become.
					if (chip.cloth_ != null)
					{
						form.SubForm done = new form.SubForm(form.SubForm.TYPE_BUILD_RACK);
						done.chip_ = chip;
						done.selHuman_ = this;
						kairo.unity.form.FormManager.GetInstance().Push(done);
					}
				}
			}
			else if (state_ == STATE_REPAIR_RACK)
			{
				repairValue_++;
				if (repairValue_ >= REPAIR_FRAME)
				{
					repairValue_ = 0;
					dstChip_.ChangeState(MapChip.STATE_NORMAL);
					FinishWork();
				}
			}
		}

		private void FinishWork()
		{
			Dequeue(dstChip_);
			dstChip_.clerks_.RemoveElement(this);
			dstChip_ = null;
			ChangeState(STATE_WAIT);
			AddScript(SCR_FREE_WALK);
		}

		/// <summary>
		/// Walks one frame from x, y towards tx, ty at accel / 100 pixels a frame, facing the
		/// way walked; true on arrival.
		/// </summary>
		public bool Move(float x, float y, int tx, int ty, int accel)
		{
			float dx = tx - x;
			float dy = ty - y;
			float d = (float)JMath.Sqrt(dx * dx + dy * dy);
			if (d > 0)
			{
				if (dy < 0)
				{
					direction_ = dx >= 0 ? DIRECTION_UP : DIRECTION_LEFT;
				}
				else
				{
					direction_ = dx >= 0 ? DIRECTION_RIGHT : DIRECTION_DOWN;
				}
			}
			float step = accel / 100f;
			if (d <= step)
			{
				x_ = tx;
				y_ = ty;
				return true;
			}
			x_ = x + dx / d * step;
			y_ = y + dy / d * step;
			return false;
		}

		// Shows effect (EFFECT_*) with value for frame frames, in its own slot or a free one.
		public void SetEffect(int effect, int value, int frame)
		{
			int slot = 0;
			for (int i = effect_.Length - 1; i >= 0; i--)
			{
				if (effect_[i] == effect || effect_[i] == int.MaxValue && effect_[slot] != effect)
				{
					slot = i;
				}
			}
			effect_[slot] = effect;
			effectValue_[slot] = value;
			effectFrame_[slot] = frame;
		}

		private static int GetEffectFrame(int effect)
		{
			switch (effect)
			{
			case EFFECT_MEDAL: return EFFECT_MEDAL_FRAME;
			case EFFECT_SATISFACTION: return EFFECT_SATISFACTION_FRAME;
			case EFFECT_RESTORE_SOUL: return EFFECT_RESTORE_SOUL_FRAME;
			case EFFECT_FIND_ITEM: return EFFECT_FIND_ITEM_FRAME;
			case EFFECT_HELP: return EFFECT_HELP_FRAME;
			case EFFECT_HIGH_TENSION: return EFFECT_HIGH_TENSION_FRAME;
			default: return EFFECT_PAY_MONEY_FRAME;
			}
		}

		// Plays the effects out; they run the same whether the game goes on (simulate) or not.
		public void UpdateEffect(bool simulate)
		{
			for (int i = 0; i < effect_.Length; i++)
			{
				if (effect_[i] == int.MaxValue || effectFrame_[i] == int.MaxValue)
				{
					continue;
				}
				effectFrame_[i]--;
				if (effectFrame_[i] < 0)
				{
					effect_[i] = int.MaxValue;
					effectValue_[i] = 0;
					effectFrame_[i] = -1;
				}
			}
		}

		/// <summary>
		/// The bubble pops up over fukidashiFrame_ frames and then stays fukidashiWait_ frames.
		/// While the game stands still (not simulate) it stays up.
		/// </summary>
		public void UpdateFukidashi(bool simulate)
		{
			if (fukidashi_ == -1)
			{
				return;
			}
			if (fukidashiFrame_ > 0)
			{
				fukidashiFrame_--;
				return;
			}
			if (fukidashiWait_ > 0)
			{
				if (simulate)
				{
					fukidashiWait_--;
				}
				return;
			}
			fukidashi_ = -1;
			fukidashiFrame_ = -1;
			fukidashiWait_ = -1;
		}

		// The job whose uniform the cloth is, if this person would take it up; else null.
		public Job IsChangeJob(Cloth cloth)
		{
			for (int i = 0; i < apdat_.jobs_.Length; i++)
			{
				Job job = apdat_.jobs_[i];
				if (job == chara_.job_)
				{
					continue;
				}
				if (cloth.imgUpper_ != -1 && job.bodyUpper_ == cloth.imgUpper_ || cloth.imgLower_ != -1 && job.bodyLower_ == cloth.imgLower_)
				{
					return job;
				}
			}
			return null;
		}

		// Arrival at the stairs: onto the floor above or below, at its stairs.
		public void ReachUpStair()
		{
			ChangeFloor(floor_ + 1);
		}

		public void ReachDownStair()
		{
			ChangeFloor(floor_ - 1);
		}

		private void ChangeFloor(int floor)
		{
			Map map = apdat_.map_[floor];
			floor_ = floor;
			dstChip_ = map.stair_;
			current_ = map.stair_.points_[0];
			to_ = current_;
			x_ = current_.x_;
			y_ = current_.y_;
		}

		// Gives up whatever the person was doing: off the map and free again.
		public void ForceBackHome()
		{
			ClearScript();
			ClearPassChip();
			Dequeue(dstChip_);
			route_.RemoveAllElements();
			next_ = null;
			to_ = null;
			dstChip_ = null;
			inShop_ = false;
			ChangeState(STATE_HOME);
		}

		/// <summary>
		/// Takes the person on as a clerk of the floor, in the work clothes of a contractor, not
		/// yet in the shop.
		/// </summary>
		public void EmployClerk(int floor)
		{
			type_ = 1;
			chargeFloor_ = floor;
			floor_ = floor;
			dismissal_ = false;
			inShop_ = false;
			ClearScript();
			ChangeState(STATE_HOME);
			bodyUpper_ = chara_.gender_ == 0 ? 80 : 81;
			bodyLower_ = -1;
			head_ = chara_.GetHead(true);
		}

		/// <summary>
		/// The clerk comes in by the back door of its floor and, after delay frames, looks for
		/// work. reset drops what the script still held.
		/// </summary>
		public void AddCommandShopInClerk(int delay, bool reset)
		{
			if (reset)
			{
				ClearScript();
			}
			floor_ = chargeFloor_;
			current_ = apdat_.map_[floor_].counterBack_.points_[0];
			x_ = current_.x_;
			y_ = current_.y_;
			inShop_ = true;
			ChangeState(STATE_WAIT);
			if (delay > 0)
			{
				AddScript(SCR_WAIT, delay, 0);
			}
			AddScript(SCR_FREE_WALK);
		}

		// The clerk walks to the back door; Reach there takes it out of the shop.
		public void AddCommandShopOutClerk()
		{
			AddScript(SCR_SEARCH_HOME);
			AddScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed());
		}

		// Using a tenant: a while at it, its charge, its bubble and its medals.
		public void AddCommandTenantBonus(MapChip chip)
		{
			AddScript(SCR_WAIT, 40, 0);
			if (chip.GetPrice(true) > 0)
			{
				AddScript(SCR_USE_MONEY, chip.GetPrice(true));
			}
			int htm = chip.GetTenantUseFukidashi();
			if (htm != -1)
			{
				AddScript(SCR_SET_FUKIDASHI, htm, 20, 20);
			}
			int rwd = chip.GetRewardMedal();
			if (rwd > 0)
			{
				AddScript(SCR_SET_EFFECT, EFFECT_MEDAL, rwd);
			}
		}

		// A passer-by walks the street from one end to the other and is then free again.
		public void AddCommandMovePasser()
		{
			type_ = 2;
			Map map = null;
			for (int i = 0; i < apdat_.map_.Length && map == null; i++)
			{
				if (apdat_.map_[i].homes_.Length > 0)
				{
					map = apdat_.map_[i];
				}
			}
			int side = AppData.Random(2);
			floor_ = map.floor_;
			inShop_ = false;
			current_ = map.homes_[side].points_[0];
			x_ = current_.x_;
			y_ = current_.y_;
			ClearScript();
			if (StartRoute(map.homes_[1 - side], map.homes_[1 - side].points_[0]))
			{
				AddScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed());
			}
		}

		// Walks on over the floor's ways laid again to the spot to, where it was going (a customer
		// outside the shop: in through the entrance, or home along the street); the rest of its
		// script stays.
		public void WalkOn(RouteNode to)
		{
			MapChip chip = dstChip_;
			CancelMoveRoute();
			if (StartRoute(chip, to))
			{
				InsertScript(SCR_MOVE_ROUTE, chara_.GetWalkSpeed(), 0);
			}
			else
			{
				ForceBackHome();
			}
		}

		// Stops walking: the route and the walking commands are dropped.
		public void CancelMoveRoute()
		{
			for (int i = scriptLength_ - 1; i >= 0; i--)
			{
				if (script_[i][0] == SCR_MOVE_ROUTE)
				{
					RemoveScript(i);
				}
			}
			route_.RemoveAllElements();
			next_ = null;
			to_ = null;
		}

		public void CancelBuild()
		{
			CancelWork(STATE_BUILD);
		}

		public void CancelRepair()
		{
			repairValue_ = 0;
			CancelWork(STATE_REPAIR_RACK);
		}

		public void CancelIdeaMaking()
		{
			CancelWork(STATE_IDEA_MAKING);
		}

		public void CancelCounterClerk()
		{
			CancelWork(STATE_COUNTER);
		}

		// Leaves the chip of the work the state stands for; what was done of it stays done.
		private void CancelWork(int state)
		{
			if (state_ != state || dstChip_ == null)
			{
				return;
			}
			Dequeue(dstChip_);
			dstChip_.clerks_.RemoveElement(this);
			dstChip_ = null;
			ChangeState(STATE_WAIT);
		}
	}
}
