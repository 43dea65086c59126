/*
 * Keeps a catalogue of billable items and reconciles their purchase state with the store inventory
 * and a server transaction log. Init builds items from string rows and groups items that share a
 * series name. Load/Write persist items, pending apply tasks and the purchase log;
 * LoadGame/WriteGame persist only the in-game part. UpdateBillingItems queries the store, marks
 * items purchased or not, and fetches price details in batches. Purchases and reconciliations
 * queue ApplyTask entries in applyTaskList_, which RegistApplyTask creates and UpdateApplyTask
 * runs; state changes are also recorded in purchaseLog_ and pushed to the server by
 * ConnectRegistMarketPurchase.
 */
using System;
using java.lang;
using java.util;
using java.io;
using System.Collections.Generic;
using kairo.common.cfg;
using kairo.unity.system;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.io;
using system.billing.util;

namespace system.billing.ui
{

/**
 * 課金管理クラス
 */
public abstract partial class BillingManager : StoreBase
{
	/// <summary>
	/// Shared instance returned by GetInstance; the new modifier hides the inherited StoreBase
	/// member of the same name.
	/// </summary>
	internal static new BillingManager instance_;
	
	internal static readonly SecureString BASE64_PUBLIC_KEY = new SecureString(
		""
	);
	
	
	private BillingItem consumeItem_;
	private bool consumeResult_;

	/// <summary>
	/// Lookup table indexed by item id, allocated with 1000 slots in Init, so ids must stay below
	/// 1000; slots without an item stay null.
	/// </summary>
	private BillingItem[] items_;
	/// <summary>
	/// Items in the order of Init's data rows; iteration, persistence and lookups by product id all
	/// go through this list.
	/// </summary>
	private Vector itemList_;
	
	/// <summary>
	/// Items bucketed by series name: each inner array is one series sorted by series number, or a
	/// single item with no series; element 0 is the representative whose store details are copied
	/// to the rest.
	/// </summary>
	private BillingItem[][] itemGroup_;

	/// <summary>
	/// Saved and restored with the in-game data; NewGame resets it to false.
	/// </summary>
	private bool confirm_;

	/// <summary>
	/// True only while NewGame runs, which makes CheckPlayingGame report a game in progress so
	/// game-only items and tasks are processed.
	/// </summary>
	private bool prepareGame_;
	/// <summary>
	/// Pending ApplyTask entries that provide or cancel an item's benefit; GetApplyTaskList splits
	/// them into game and non-game parts for the two save formats.
	/// </summary>
	private Vector applyTaskList_;
	
	/// <summary>
	/// PurchaseRecord history, saved by Write; records with send_ set are sent to the server by
	/// ConnectRegistMarketPurchase.
	/// </summary>
	private Vector purchaseLog_;
	
	/// <summary>
	/// Set after UpdateBillingItems completes, so the server transaction log is queried only until
	/// the first successful call.
	/// </summary>
	private bool recoveryCheck_;
	
	/// <summary>
	/// Makes the restore check in UpdateBillingItems run only on its first call.
	/// </summary>
	private bool bootCheckRestore_;
	
	
	internal BillingManager()
	{
	}
	
	
	/**
	 *	インスタンスの取得
	 *
	 * @return	BillingManagerObject
	 */
	public static BillingManager GetInstance()
	{
		return instance_;
	}
	
	
	/**
	 * 初期化処理
	 *
	 * @params: data	商品情報
	**/
	public void Init(string[][] data)
	{
		// Uses plain BillingItem as item type; the generic overload then supplies "payment" as the
		// payment product.
		Init<BillingItem>(data);
	}
	
	/**
	 * 初期化処理
	 *
	 * @params: data	商品情報
	**/
	public void Init<T>(string[][] data)
		where T : BillingItem, new()
	{
		Init<T>(data, "payment");
	}
	

	/**
	 * 初期化処理
	 *
	 * @params: data	商品情報
	**/
	 public override void Init(string[][] data, string paymentProduct,params string[] subscription)
	{
		// Same as the generic overload with BillingItem as the item type.
		Init<BillingItem>(data, paymentProduct, subscription);
	}

	
	/**
	 * 初期化処理
	 *
	 * @params: data	商品情報
	**/
	public virtual void Init<T>(string[][] data, string paymentProduct, params string[] subscription)
		where T : BillingItem, new()
	{
		base.Init(data, paymentProduct, subscription);
		
		applyTaskList_ = new Vector();
		purchaseLog_ = new Vector();
		
		items_ = new BillingItem[1000];
		itemList_ = new Vector();
		for (int i = 0; i < data.Length; i++)
		{
			// Each row is read as: column 0 category, column 1 flag string, columns 2 to 4 and 6
			// text, column 5 an integer, and an optional column 7 OS condition.
			String[] params_tmp = data[i];
			
			// The condition column is optional; a short row yields an empty condition, which
			// leaves the item enabled on every OS.
			String cond = 7 < params_tmp.Length ? params_tmp[7] : "";
			int category = JInteger.ParseInt(params_tmp[0]);
			int flags = 0;
			// Column 1 is a bit string read left to right: a '1' at position j sets bit j, so
			// "101" gives flags 5; any other character leaves the bit clear.
			for (int j = 0; j < params_tmp[1].Length; j++)
			{
				char c = params_tmp[1].CharAt(j);
				if (c != '1') continue;
				flags |= 1 << j;
			}
			// A condition like "and|ios" lists OS tags; the item stays valid if any tag matches
			// the running platform, otherwise Config.INVALID is added to its flags. Unknown tags
			// never match.
			if (cond != null && cond.Length > 0)
			{
				bool enable = false;
				String[] cs = cond.Split(new char[]{'|'});
				for (int j = 0; j < cs.Length; j++)
				{
					String os = cs[j];
					//OSの種類
					if (os.Equals("and") && Config.APPLI_TYPE == Config.ANDROID) enable = true;
					if (os.Equals("ios") && Config.APPLI_TYPE == Config.IOS) enable = true;
				}
				if (!enable) flags |= Config.INVALID;
			}	
					
			// The item is stored under its own id from GetId, not the row index; a later row with
			// the same id replaces the slot in items_ while both stay in itemList_.
			BillingItem item = new T();
			item.Init(category, flags, params_tmp[2], params_tmp[3], params_tmp[4], JInteger.ParseInt(params_tmp[5]), params_tmp[6]);
			items_[item.GetId()] = item;
			itemList_.AddElement(item);
		}
		
		Vector group_list = new Vector();
		bool[] check_list = new bool[itemList_.Size()];

		for (int i = 0; i < itemList_.Size(); i++)
		{
			// Items already placed in an earlier series group are skipped.
			if (check_list[i]) continue;

			check_list[i] = true;

			BillingItem item = (BillingItem)itemList_.ElementAt(i);

			String s_name = item.GetSeriesName();
			// Items without a series form a one-item group.
			if (s_name == null) 
			{
				group_list.AddElement(new BillingItem[]{item});
				continue;
			}
			
			Vector group = new Vector();
			// Scanning from i onward collects every item with the same series name, the current
			// one included, and marks each so it is not grouped twice.
			for (int j = i; j < itemList_.Size(); j++)
			{
				BillingItem sr_item = (BillingItem)itemList_.ElementAt(j);
				if (!s_name.Equals(sr_item.GetSeriesName())) continue;
				group.AddElement(sr_item);
				check_list[j] = true;
			}

			// シリーズ番号でソート
			BillingItem[] tmp = new BillingItem[group.Size()];
			for (int j = 0; j < group.Size(); j++)
			{
				tmp[j] = (BillingItem)group.ElementAt(j);
			}
			// Bubble sort by ascending series number; the <= test keeps equal numbers in list
			// order. E.g. numbers 3,1,2 become 1,2,3.
			for (int j = 0; j < tmp.Length - 1; j++)
			{
				for (int k = tmp.Length - 1; k > j; k--)
				{
					if (tmp[k - 1].GetSeriesNumber() <= tmp[k].GetSeriesNumber()) continue;
					BillingItem t = tmp[k];
					tmp[k] = tmp[k - 1];
					tmp[k - 1] = t;
				}
			}
			group_list.AddElement(tmp);
		}

		itemGroup_ = new BillingItem[group_list.Size()][];
		for (int i = 0; i < group_list.Size(); i++)
		{
			// Group order follows the first appearance of each series in itemList_.
			itemGroup_[i] = (BillingItem[])group_list.ElementAt(i);
		}
	}

	
	
	/**
	 * ロード処理
	 *
	 * @params:	data	ロードデータ
	**/
	public virtual void Load(byte[] data)
	{
		Load<BillingItem>(data, true);
	}
	
	/**
	 * ロード処理
	 *
	 * @params:	data	ロードデータ
	**/
	public virtual void Load<T>(byte[] data, bool baseLoad)
		where T : BillingItem, new()
	{
		bool[] chk = new bool[items_.Length];
		
		ByteArrayInputStream bi = null;
		try
		{
			bi  = new ByteArrayInputStream(data);
			
			// Reads the layout Write produces: a short item count, then per item a short id and
			// its own data; then apply tasks; then the purchase log; then the base class data.
			int num = StreamUtil.ReadShort(bi);
			for (int i = 0; i < num; i++)
			{
				int id = StreamUtil.ReadShort(bi);
				// An id with no configured item still gets a scratch item so its serialized bytes
				// are consumed and the following fields are read at the right position.
				BillingItem item = items_[id];
				if (item == null) 
				{
					item = new T();
					item.Init(i, 0, "", "", "", 0, "");
				}
				item.Deserialize(bi);
				// chk records which item ids were present in the saved data.
				chk[id] = true;
			}
			
			applyTaskList_ = new Vector();
			num = StreamUtil.ReadShort(bi);
			for (int i = 0; i < num; i++)
			{
				ApplyTask task = new ApplyTask();
				task.Deserialize(bi);
				// Tasks whose Enable returns false are dropped on load.
				if (task.Enable()) applyTaskList_.AddElement(task);
			}

			purchaseLog_ = new Vector();
			num = StreamUtil.ReadShort(bi);
			for (int i = 0; i < num; i++)
			{
				PurchaseRecord rec = new PurchaseRecord();
				rec.Deserialize(bi);
				purchaseLog_.AddElement(rec);
			}
			
			// Only when baseLoad is true is the base class data read from the rest of the stream.
			if (baseLoad) base.Load(bi);
		}
		finally
		{
			if (bi != null) bi.Close();
			bi = null;
			
			// Runs in finally, so even after a read failure every item absent from the data is
			// passed through ChangeState with its current state.
			for (int i = 0; i < itemList_.Size(); i++)
			{
				BillingItem item = (BillingItem)itemList_.ElementAt(i);
				if (chk[item.id_]) continue;
				item.ChangeState(item.GetState());
			}
		}
	}
	
	
	/**
	 * ライト処理
	 *
	 * @return	ライトデータ
	**/
	public virtual byte[] Write()
	{
		ByteArrayOutputStream bo = null;
		try
		{
			bo = new ByteArrayOutputStream();
			
			// Counts and ids are written as shorts, in the same order Load reads them back.
			StreamUtil.WriteShort(bo, (short)itemList_.Size());
			for (int i = 0; i < itemList_.Size(); i++)
			{
				BillingItem item = (BillingItem)itemList_.ElementAt(i);
				StreamUtil.WriteShort(bo, (short)item.id_);
				item.Serialize(bo);
			}
			
			// Only non-game tasks are written here; game tasks are saved by WriteGame.
			Vector list = GetApplyTaskList(false);
			StreamUtil.WriteShort(bo, (short)list.Size());
			for (int i = 0; i < list.Size(); i++)
			{
				ApplyTask task = (ApplyTask)list.ElementAt(i);
				task.Serialize(bo);
			}
			
			StreamUtil.WriteShort(bo, (short)purchaseLog_.Size());
			for (int i = 0; i < purchaseLog_.Size(); i++)
			{
				PurchaseRecord rec = (PurchaseRecord)purchaseLog_.ElementAt(i);
				rec.Serialize(bo);				
			}
			
			// Base class data is appended last, matching the base.Load call at the end of Load.
			Save(bo);
			
		
			return bo.ToByteArray();
		}
		finally
		{
			if (bo != null) bo.Close();
			bo = null;
		}
	}
	
	
	/**
	 * ゲーム開始
	 */
	public virtual void NewGame(bool take)
	{
		// Setting prepareGame_ first makes CheckPlayingGame true, so game-only items pass
		// CheckRegistApply and game tasks run in UpdateApplyTask; finally clears it even on error.
		prepareGame_ = true;
		try
		{
			confirm_ = false;
			
			// Game tasks left from a previous session are removed, walking backward so removals do
			// not shift indices not yet visited.
			for (int i = applyTaskList_.Size() - 1; i >= 0; i--)
			{
				ApplyTask task = (ApplyTask)applyTaskList_.ElementAt(i);
				if (!task.IsGameApply()) continue;
				applyTaskList_.RemoveElementAt(i);
			}
			
			for (int i = 0; i < itemList_.Size(); i++)
			{
				BillingItem item = (BillingItem)itemList_.ElementAt(i);
				// Every game-only item loses its provision and regains it only if take is true and
				// it is purchased.
				if (!item.Check(GAME)) continue;
				item.provision_ = false;
				TakePurchaseItem(item, take);
			}
			
			// Runs without notice, so RegistApplyTask neither consumes nor queues consumable items
			// here.
			UpdateApplyTask(false);
		}
		finally
		{
			prepareGame_ = false;
		}
	}
	
	public virtual void TakePurchaseItem(BillingItem item, bool take)
	{
		// Leaves provision_ untouched otherwise; NewGame has already cleared it.
		if (item.state_.Get() == BillingItem.PURCHASED && take) item.provision_ = true;
	}
	
	
	/**
	 * ゲーム中のロード
	 *
	 * @params:	data	ロードデータ
	 */
	public virtual void LoadGame(byte[] data)
	{
		ByteArrayInputStream bi = null;
		try
		{
			bi  = new ByteArrayInputStream(data);
			
			// Reads what WriteGame wrote: the confirm flag, an int count of id/provision pairs,
			// then a short count of game tasks.
			confirm_ = StreamUtil.ReadBoolean(bi);
			
			// Existing game tasks are discarded before the saved ones are added.
			for (int i = applyTaskList_.Size() - 1; i >= 0; i--)
			{
				ApplyTask task = (ApplyTask)applyTaskList_.ElementAt(i);
				if (!task.IsGameApply()) continue;
				applyTaskList_.RemoveElementAt(i);
			}

			int num = StreamUtil.ReadInt(bi);
			for (int i = 0; i < num; i++)
			{
				int id = StreamUtil.ReadInt(bi);
				bool provision = StreamUtil.ReadBoolean(bi);
				// Ids outside items_ or without an item are skipped, but their bytes were already
				// read, so the stream stays aligned.
				if (id >= items_.Length || items_[id] == null) continue;
				items_[id].provision_ = provision;
			}

			num = StreamUtil.ReadShort(bi);
			for (int i = 0; i < num; i++)
			{
				ApplyTask task = new ApplyTask();
				task.Deserialize(bi);
				if (task.Enable()) applyTaskList_.AddElement(task);
			}
		}
		finally
		{
			if (bi != null) bi.Close();
			bi = null;
		}
	}
	
	/**
	 * ゲーム中のライト
	 *
	 * @return	ライトデータ
	 */
	public virtual byte[] WriteGame()
	{
		ByteArrayOutputStream bo = null;
		try
		{
			bo = new ByteArrayOutputStream();
			
			StreamUtil.WriteBoolean(bo, confirm_);
			
			// Only game-only items are written, with int ids unlike the short ids in Write.
			Vector list = GetItemList(true);
			StreamUtil.WriteInt(bo, list.Size());
			for (int i = 0; i < list.Size(); i++)
			{
				BillingItem item = (BillingItem)list.ElementAt(i);
				StreamUtil.WriteInt(bo, item.id_);
				StreamUtil.WriteBoolean(bo, item.provision_);
			}

			list = GetApplyTaskList(true);
			StreamUtil.WriteShort(bo, (short)list.Size());
			for (int i = 0; i < list.Size(); i++)
			{
				ApplyTask task = (ApplyTask)list.ElementAt(i);
				task.Serialize(bo);
			}
			
			return bo.ToByteArray();
		}
		finally
		{
			if (bo != null) bo.Close();
			bo = null;
		}
	}
	

	/**
	 * ビリング管理情報の最新化
	 *
	 * @params: detail	商品詳細情報を入手するか
	 **/
	public virtual void UpdateBillingItems(bool detail)
	{
		// Defaults to also consulting the server transaction log.
		UpdateBillingItems(detail, true);
	}
	
	public virtual void UpdateBillingItems(bool detail, bool marketPHP)
	{
		// Does nothing before the store is initialized.
		if (!IsInitialized()) return ;
		
		// 起動フロー：必要なら済みの課金を確認・復元
		if (!bootCheckRestore_)
		{
			// The flag is set before Restore, so a failing restore is not retried on later calls.
			bootCheckRestore_ = true;
			if (GetRestoreRequest() == RESTORE) {
				WaitForInitialized();
				Restore();
			}
		}
		
		// 起動フロー：未完了課金があれば済み商品への対応を実施
		if (HasIncompletePayments()) detail = true;
		
		
		//データ入手
		List<String> itemIds = new List<String>();
		// Invalid items are left out of the ownership query.
		for (int i = 0; i < itemList_.Size(); i++)
		{
			BillingItem item = (BillingItem)itemList_.ElementAt(i);
			if (item.Check(Config.INVALID)) continue;
			itemIds.Add(item.GetProductId());
		}
		
		Inventory inventory = QueryInventory(false, itemIds, true);
		
		//トランザクションログから課金状態を構成
		string[][] rc = null;
		if (marketPHP)
		{
			try
			{
				// The server log is fetched only until recoveryCheck_ is set; an IOException whose
				// message starts with "404 Not Found" is tolerated and leaves rc null, any other
				// propagates.
				if (!recoveryCheck_) rc = ConnectGetMarketPurchase();
			}
			catch (System.IO.IOException e)
			{
				if (!e.Message.StartsWith("404 Not Found")) throw e;
			}
		}
		

		//課金状態を構成
		bool update = false;
		for (int i = 0; i < itemList_.Size(); i++)
		{
			BillingItem item = (BillingItem)itemList_.ElementAt(i);
			String productId = item.GetProductId();
			Purchase purchase = inventory.GetPurchase(productId);
			// A purchase in the store inventory wins: recovery_ is cleared and the purchase
			// attached; only on an actual state change is confirmation logged and a save flagged.
			if (inventory.HasPurchase(productId))
			{
				item.recovery_ = false;
				item.SetPurchase(purchase);
				if (item.GetState() != BillingItem.PURCHASED)
				{
					item.ChangeState(BillingItem.PURCHASED);
					RemoveApplyTask(item, BillingItem.PURCHASED);
					AddPurchaseLog(item.GetProductId(), BillingItem.LS_COMPLETE_CONFIRM, item.GetPurchase());
					update = true;
				}
				continue;
			}
			// Consumable items missing from the inventory can be recovered from the server log: a
			// row whose field 0 equals the product id supplies the order id from field 1, and
			// recovery_ is set so RegistApplyTask skips the store consume.
			if (rc != null && item.Check(CON))
			{
				foreach (string[] params_tmp in rc)
				{
					if (params_tmp[0] != productId) continue;
					Purchase p = new Purchase();
					p.mOrderId = params_tmp[1];
					item.recovery_ = true;
					item.SetPurchase(p);
					item.ChangeState(BillingItem.PURCHASED);
					update = true;
				}				
			}
			// An item still marked purchased with neither a store purchase nor a server recovery
			// drops back to not purchased.
			if (item.GetState() == BillingItem.PURCHASED && !item.recovery_)
			{
				item.ChangeState(BillingItem.NON_PURCHASE);
				RemoveApplyTask(item, BillingItem.NON_PURCHASE);
			}
			// A non-purchased item that still holds its provision gets a CANCEL task queued.
			if (item.GetState() == BillingItem.NON_PURCHASE && item.CheckProvision(true))
			{
				AddApplyTask(new ApplyTask(item, ApplyTask.CANCEL, false));
			}
		}
		
		
		//情報取得
		if (detail)
		{
			//詳細データ入手
			int start = 0;
			// Details are fetched for the first item of each group, 20 groups per request; a
			// failed request halves the batch and retries the same range, and the loop stops once
			// the batch size reaches zero. E.g. 45 groups take requests of 20, 20 and 5.
			int per = 20;
			Vector e_list = new Vector();
			String query = null;
			while (start < itemGroup_.Length && per > 0)
			{
				int num = per;
				if (start + num > itemGroup_.Length) num = itemGroup_.Length - start;
				itemIds = new List<String>();
				for (int j = 0; j < num; j++)
				{
					itemIds.Add(itemGroup_[start + j][0].GetProductId());
				}
				
				try
				{
					inventory = QueryInventory(true, itemIds, false);
				}
				catch (Exception)
				{
					per /= 2;
					continue;
				}

				for (int j = 0; j < num; j++)
				{
					SkuDetails details = inventory.GetSkuDetails(itemIds[j]);
					BillingItem item = itemGroup_[start + j][0];
					if (details == null)
					{
						// Valid items with no details are retried one at a time below.
						if (!item.Check(Config.INVALID)) e_list.AddElement(item);
						continue;
					}
					item.price_ = details.GetPrice();
					// Any type other than "inapp" is treated as a subscription.
					item.type_ = details.GetTypeA().Equals("inapp") ? BillingItem.INAPP : BillingItem.SUBS;
					item.explain_ = details.GetDescription();
					// Literal backslash-n sequences in the description become real line breaks.
					if (item.explain_ != null) item.explain_ = item.explain_.Replace("\\n", "\n");
				}
				
				start += num;
			}
			
			// Single-item retry: a failed request skips the item, and the first product id still
			// without details is kept for the error below.
			for (int j = 0; j < e_list.Size(); j++)
			{
				BillingItem item = (BillingItem)e_list.ElementAt(j);
				
				itemIds = new List<String>();
				itemIds.Add(item.GetProductId());
				
				try
				{
					inventory = QueryInventory(true, itemIds, false);
				}
				catch (Exception)
				{
					continue;
				}
				
				SkuDetails details = inventory.GetSkuDetails(itemIds[0]);
				if (details == null)
				{
					if (query == null) query = itemIds[0];
					continue;
				}
				item.price_ = details.GetPrice();
				item.type_ = details.GetTypeA().Equals("inapp") ? BillingItem.INAPP : BillingItem.SUBS;
				item.explain_ = details.GetDescription();
				if (item.explain_ != null) item.explain_ = item.explain_.Replace("\\n", "\n");
			}

			// Every other member of a group takes price, type and description from the group's
			// first item.
			for (int j = 0; j < itemGroup_.Length; j++)
			{
				for (int k = 1; k < itemGroup_[j].Length; k++)
				{
					itemGroup_[j][k].price_ = itemGroup_[j][0].price_;
					itemGroup_[j][k].type_ = itemGroup_[j][0].type_;
					itemGroup_[j][k].explain_ = itemGroup_[j][0].explain_;
				}
			}



			// Outside the Unity editor an unknown product id ends the call with an IOException
			// after details were applied, so recoveryCheck_ stays unset and the save below does
			// not run.
			if (query != null && !Config.UNITY_EDITOR) throw new System.IO.IOException(Language.LT("存在しないサービスID:<0>", new string[]{query}));
		}
		recoveryCheck_ = true;
		
		//保存
		if (update)
		{
			// Saves only when some item changed to purchased; a failing save is ignored.
			KairoBase kairoBase = KairoBase.GetInstance();
			try
			{
				kairoBase.Save();
			}
			catch (Exception)
			{
				//続行
			}
		}
		
		// 起動フロー：未完了課金があれば済み商品への対応を実施
		if (HasIncompletePayments()) ProcessIncompletePayments();
	}
	
	
	
	/**
	 * ビリング管理情報の最新化終了処理
	 **/
	public void Finish()
	{
	}
	
	
	/**
	 * アイテム一覧の取得
	 *
	 * @return	BillingItem配列
	 **/
	public override BillingItem[] GetItems()
	{
		// Returns the id-indexed array itself, so entries may be null and changes reach the
		// manager.
		return items_;
	}
	
	
	/**
	 * 指定アイテムの取得
	 *
	 * @return	BillingItem
	 **/
	public BillingItem GetItem(int id)
	{
		// Out-of-range ids return null instead of throwing.
		return (0 <= id && id < items_.Length) ? items_[id] : null;
	}
	
	
	/**
	 * 指定アイテムの取得
	 *
	 * @return	BillingItem
	 **/
	public BillingItem GetItem(String productId)
	{
		// Linear search by product id; the first match in data order wins, and a null productId
		// throws.
		for (int i = 0; i < itemList_.Size(); i++)
		{
			BillingItem item = (BillingItem)itemList_.ElementAt(i);
			if (productId.Equals(item.GetProductId())) return item;
		}
		return null;
	}
	
	
	public BillingItem[] GetSales()
	{
		// Builds the sale list: invalid items are dropped, game-only items appear only while a
		// game is running, and test products only in debug builds.
		bool game = CheckPlayingGame();

		Vector list = new Vector();
		for (int i = 0; i < itemList_.Size(); i++)
		{
			BillingItem item = (BillingItem)itemList_.ElementAt(i);
			if (item.Check(INVALID)) continue;
			if (item.Check(GAME) && !game) continue;
			if (item.CheckTestProduct() && !Config.DEBUG) continue;
			list.Add(item);
		}
		
		BillingItem[] items = new BillingItem[list.Size()];
		for (int i = 0; i < list.Size(); i++)
		{
			items[i] = (BillingItem)list.ElementAt(i);
		}
		
		return items;
	}
	
	
	/**
	 * 購入
	 *
	 * @params: item	課金ビリング管理オブジェクト
	 */
	public bool LaunchPurchaseFlow(BillingItem item)
	{
		KairoBase kairoBase = KairoBase.GetInstance();
		
		// 課金が発生するか
		foreach (BillingItem i in items_)
		{
			// If any valid item is a payment product, payment maintenance is checked once before
			// buying; the loop stops after the first such item.
			if (i == null || i.Check(Config.INVALID)) continue;
			// 課金商品ならば
			if (!IsPaymentProduct(i.productId_)) continue;
			// 現在メンテナンス中でないか確認
			CheckPaymentMaintenance();
			break;
		}
		
		try
		{
			// Reserved saves are disabled for the flow and re-enabled in finally, after an
			// explicit save that runs even on failure or cancellation.
			kairoBase.SetReserveSaveEnable(false);
			
			kairoBase.AccessCounter(0, "shop");
			
			// 課金処理
			item.provision_ = false;
			Purchase purchase = LaunchPurchaseFlow(item.GetProductId());
			// A null purchase means nothing was bought; the finally block still saves.
			if (purchase == null) return false;
			
			// For payment-type provisions the money is registered with the server before
			// CompletePayment; if either fails an error dialog is shown and the exception
			// rethrown, so the item is not marked purchased.
			if (IsPaymentProduct(item.GetProvisionType()))
			{
				try
				{
					KairoBase b = KairoBase.GetInstance();
					b.AddPaymentMoney(item.GetProductId(), purchase.GetOrderId(), purchase.GetToken(), item.GetProvisionValue(), 1, false);
					purchase = CompletePayment(purchase);
				}
				catch (Exception e)
				{
					// エラー表示
					string text = Language.LT("購入が正常に完了しませんでした。", "");

					// A server error text replaces the generic message; a maintenance notice is
					// swapped for a longer message on how to receive the item later.
					if (Http.GetErrorCode() != 0)
					{
						text = Http.GetErrorText();
						if (text.IndexOf(Language.LT("サーバーメンテナンス中です。", "")) != -1)
						{
							text = Language.LT("サーバーメンテナンス中です。\n\n時間を置いてから\n以下の方法で商品が届きます。\n\n・購入履歴から復元\n・アプリ再起動", "");
						}
						else if (text.IndexOf("Server is under maintenance.") != -1)
						{
							text = "The server is currently undergoing maintenance.\n\nPlease try again later and follow the steps below to receive your products.\n・Restore your purchases from the Purchase History menu.\n・Restart the app.";
						}
					}
					
					Dialog d = new Dialog(Dialog.ERROR, Language.LT("ｴﾗｰ", ""));
					d.SetText(text);
					d.Show();
					
					throw e;
				}
			}
			
			kairoBase.AccessCounter(0, "purchase");
			// Item id 0 gets an extra access counter entry.
			if (item.id_ == 0) kairoBase.AccessCounter(0, "adoff");

			item.SetPurchase(purchase);
			// Purchase marks the item; UpdateApplyTask with notice then lets consumables be
			// consumed and provided right away.
			Purchase(item);

			UpdateApplyTask(true);
		}
		finally
		{
			kairoBase.Save();
			kairoBase.SetReserveSaveEnable(true);
		}
		
		return true;
	}
	
	
	/// <summary>
	/// Marks the item purchased, logs confirmation, tries to send the log to the server with
	/// failures ignored, and sets purchaseNow_ so Provisioning sends the log again once the item is
	/// delivered.
	/// </summary>
	internal void Purchase(BillingItem item)
	{
		// 状態を更新
		item.ChangeState(BillingItem.PURCHASED);
		
		// 購入履歴
		AddPurchaseLog(item.GetProductId(), BillingItem.LS_COMPLETE_CONFIRM, item.GetPurchase());
		
		// 課金結果登録
		try
		{
			ConnectRegistMarketPurchase();
		}
		catch (Exception)
		{
		}
		
		item.purchaseNow_ = true;
	}

	/// <summary>
	/// Consumes the item's store purchase; with no purchase object it reports success only if a
	/// consume is already in progress.
	/// </summary>
	private bool Consume(BillingItem item)
	{
		if (item.GetPurchase() == null)
		{
			if (item.consuming_) return true;
			return false;
		}
		return ConsumeItem(item.GetPurchase());
	}

	
	
	
	//===========================================================
	//課金情報更新データ
	//===========================================================
	private object RegistApplyTask_lock = new object();
	
	
	/**
	 * アプリ反映タスク登録条件評価
	 **/
	private bool CheckRegistApply(BillingItem item, int type)
	{
		// Decides whether a task of the given type should be queued for an item.
		if (item == null) return false;
		// A queued task for the same item and type blocks another; game-only items qualify only
		// while a game is running.
		if (!(SearchApplyTask(item, type) == -1)) return false;
		if (item.Check(GAME) && !CheckPlayingGame()) return false;
		// PROVIDE needs a purchased item or one mid-consume; a non-consumable already provided is
		// skipped, while consumables may be provided again.
		if (type == ApplyTask.PROVIDE)
		{
			if (item.state_.Get() == BillingItem.NON_PURCHASE && !item.consuming_) return false;
			if (!item.Check(Config.CON) && item.provision_) return false;
		}
		else 
		{
			// CANCEL applies only to non-consumables that are not purchased but still provided.
			if (item.Check(Config.CON)) return false;
			if (item.state_.Get() == BillingItem.PURCHASED) return false;
			if (!item.provision_) return false;
		}
		return true;
	}
	
	
	/**
	 * 課金消費処理が必要かチェック
	 **/
	public bool CheckNextConsume()
	{
		// True if any consumable is ready to be provided, meaning RegistApplyTask with notice
		// would consume it.
		for (int i = 0; i < itemList_.Size(); i++)
		{
			BillingItem item = (BillingItem)itemList_.ElementAt(i);
			if (!CheckRegistApply(item, ApplyTask.PROVIDE)) continue;
			if (item.Check(Config.CON)) return true;
		}
		return false;
	}
	
	
	/**
	 * アプリ反映タスク更新処理
	 **/
	public bool RegistApplyTask(bool notice)
	{
		// Calls are serialized on a private lock.
		lock (RegistApplyTask_lock)
		{
			int size = applyTaskList_.Size();
			bool consume = false;
			
			bool sesSave = false;
			// With notice, a session save runs first if any game-only consumable ready to be
			// provided is not already being consumed.
			if (notice)
			{
				for (int i = 0; i < itemList_.Size(); i++)
				{
					BillingItem item = (BillingItem)itemList_.ElementAt(i);
					if (!CheckRegistApply(item, ApplyTask.PROVIDE)) continue;
					if (!item.Check(Config.CON) || !item.Check(GAME) || item.consuming_) continue;
					sesSave = true;
					break;
				}
			}
			
			bool error = false;
			if (sesSave)
			{
				try
				{
					KairoService kairoService = KairoService.GetInstance();
					kairoService.SaveAll();
				}
				catch (Exception e)
				{
					// A failed session save sets error, which leaves consumables pending instead
					// of consuming them this round.
					error = true;
					if (Config.DEBUG) Log.Info(e);
				}
			}
			
			
			for (int i = 0; i < itemList_.Size(); i++)
			{
				BillingItem item = (BillingItem)itemList_.ElementAt(i);
				
				// 課金消費
				if (CheckRegistApply(item, ApplyTask.PROVIDE)) 
				{
					if (item.Check(Config.CON)) 
					{
						// Without notice, consumables are neither consumed nor queued.
						if (!notice) continue;
						
						// consuming_ is set before the store consume so CheckRegistApply still
						// counts the item as eligible after a failed attempt; if reserving a save
						// throws, the flag is reset and the item skipped.
						if (!item.consuming_)
						{
							item.consuming_ = true;
							try 
							{
								KairoBase kairoBase = KairoBase.GetInstance();
								kairoBase.SetReserveSave(false);
							}
							catch (Exception)
							{
								item.consuming_ = false;
								continue;
							}
						}
						
						if (error) continue;
						
						// Items recovered from the server log skip the store consume; a failed
						// consume leaves the item for a later call without queuing its task.
						if (!item.recovery_)
						{
							if (!Consume(item)) continue;
						}
						item.recovery_ = false;
						
						// After consuming, the item returns to not purchased and the delivery is
						// logged; a PROVIDE task is still queued below since eligibility was
						// checked before.
						item.ChangeState(BillingItem.NON_PURCHASE);
						AddPurchaseLog(item.GetProductId(), BillingItem.LS_COMPLETE_DELIVERY, item.GetPurchase());
						
						item.consuming_ = false;
						consume = true;
						
						KairoBase kairoBase2 = KairoBase.GetInstance();
						kairoBase2.SetReserveSave(false);
					}
					
					// AddApplyTask ignores a task equal to one already queued.
					AddApplyTask(new ApplyTask(item, ApplyTask.PROVIDE, notice));
				}
				else if (CheckRegistApply(item, ApplyTask.CANCEL))
				{
					AddApplyTask(new ApplyTask(item, ApplyTask.CANCEL, notice));
				}
			}
			
			
			// The log is sent only if something was consumed; errors are ignored.
			if (consume)
			{
				try
				{
					ConnectRegistMarketPurchase();
				}
				catch (Exception)
				{
				}
			}
			
			if (sesSave && !error)
			{
				try
				{
					KairoBase kairoBase = KairoBase.GetInstance();
					kairoBase.SaveAll();
				}
				catch (Exception e)
				{
					if (Config.DEBUG) Log.Info(e);
				}
			}
			
			// Returns true when any task was added.
			return (size != applyTaskList_.Size());
		}
	}
	
	
	/**
	 * アプリ反映タスク更新処理
	 **/
	private object UpdateApplyTask_lock = new object();
	
	public void UpdateApplyTask(bool notice)
	{
		if (!IsInitialized()) return ;
		
		lock (UpdateApplyTask_lock)
		{
			// Game state is read once, before tasks are registered.
			bool game = CheckPlayingGame();
			
			RegistApplyTask(notice);
			
			// Runs each unlocked task that may run now; after a task makes progress the scan
			// restarts at index 0, since executing it removes it and shifts the rest. A task
			// reporting no progress is unlocked for a later attempt.
			for (int i = 0; i < applyTaskList_.Size(); i++)
			{
				ApplyTask task = (ApplyTask)applyTaskList_.ElementAt(i);
				if (task.lock_) continue;
				if (task.IsGameApply() && !game) continue;
				task.lock_ = true;
				bool progress = ExecuteApplyTask(task);
				if (!progress) task.lock_ = false;
				if (progress) i = -1;
			}
		}
	}
	
	
	/// <summary>
	/// Dispatches by task type and reports progress for every type; a task of another type stays
	/// queued, and its lock_ flag keeps the restarted scan from running it again.
	/// </summary>
	public virtual bool ExecuteApplyTask(ApplyTask task)
	{
		if (task.type_ == ApplyTask.PROVIDE) Provisioning(task);
		else if (task.type_ == ApplyTask.CANCEL) Cancel(task);
		return true;
	}
	
	/// <summary>
	/// Removes the task, grants the item's provision and logs completion; for a fresh purchase the
	/// log is also sent, on a new thread when called from the UI thread, with errors ignored.
	/// </summary>
	public virtual void Provisioning(ApplyTask task)
	{
		RemoveApplyTask(task);
		
		if (task.IsItem())
		{
			BillingItem item = task.item_;
			item.SetProvision(true);
			
			AddPurchaseLog(item.GetProductId(), BillingItem.LS_COMPLETE, item.GetPurchase());
			if (item.purchaseNow_) 
			{
				if (IApplication.GetCurrentApp().CheckUiThread()) {
					System.Threading.ThreadStart action = () => {
						try
						{
							ConnectRegistMarketPurchase();
						}
						catch (Exception)
						{
						}
					};
					new JThread(action).Start();
				} else {
					try
					{
						ConnectRegistMarketPurchase();
					}
					catch (Exception)
					{
					}
				}
				item.purchaseNow_ = false;
			}
		}

		KairoBase kairoBase = KairoBase.GetInstance();
		kairoBase.SetReserveSave(task.IsGameApply());
	}
	
	/// <summary>
	/// Removes the task and withdraws the provision; consumables also get a delivery record.
	/// </summary>
	public virtual void Cancel(ApplyTask task)
	{
		RemoveApplyTask(task);
		
		if (task.IsItem())
		{
			BillingItem item = task.item_;
			item.SetProvision(false);
			
			if (item.Check(Config.CON)) AddPurchaseLog(item.GetProductId(), BillingItem.LS_COMPLETE_DELIVERY, item.GetPurchase());
		}
		
		KairoBase kairoBase = KairoBase.GetInstance();
		kairoBase.SetReserveSave(task.IsGameApply());
	}

	
	//===========================================================
	//ログ
	//===========================================================
	/**
	 * 課金ログ取得
	 **/
	public Vector GetPurchaseLog()
	{
		// Returns the live list, not a copy.
		return purchaseLog_;
	}
	
	/**
	 * 課金ログクリア
	 **/
	public void ClearPurchaseLog()
	{
		purchaseLog_.RemoveAllElements();
	}
	
	//===========================================================
	//プレイ中
	//===========================================================
	/**
	 * ゲームプレイ中チェック
	 **/
	public virtual bool CheckPlayingGame()
	{
		// Base behaviour: a game counts as running only during NewGame; subclasses may override.
		if (prepareGame_) return true;
		return false;
	}
	
	
	//===========================================================
	//ログ
	//===========================================================
	/**
	 * 購入履歴記録
	 **/
	public void AddPurchaseLog(string productId, int state, Purchase purchase)
	{
		PurchaseRecord record = null;
		string orderId = null;
		
		if (purchase != null) orderId = purchase.GetOrderId();
		
		// Searches newest first for a record of this product; with an order id it must also match.
		// Without an order id the latest record of the product is updated and none is created.
		// E.g. records for orders A then B and a purchase with order A update A's record.
		for (int i = purchaseLog_.Size() - 1; i >= 0; i--)
		{
			PurchaseRecord rec = (PurchaseRecord)purchaseLog_.ElementAt(i);
			if (!rec.productId_.Equals(productId)) continue;
			if (orderId != null && !rec.orderId_.Equals(orderId)) continue;
			record = rec;
			break;
		}
		
		// A new record is created only when the order id is known.
		if (record == null && orderId != null)
		{
			record = new PurchaseRecord(productId, orderId);
			purchaseLog_.AddElement(record);
		}
		
		if (record != null) record.ChangeState(state, purchase);
	}

	
	/** 
	 * 未送信の購入履歴をサーバーに登録
	 **/
	public void ConnectRegistMarketPurchase()
	{
		KairoService kairoService = KairoService.GetInstance();
		// Nothing is sent without a user id.
		if (!kairoService.CheckUserId()) return;
		
		string reguestData = "";
		// Request body: one tab-separated entry per record with send_ set, each as
		// productId,orderId,state followed by its timestamps, e.g. "p1,o1,2,t1,t2".
		for (int i = 0; i < purchaseLog_.Size(); i++)
		{
			PurchaseRecord rec = (PurchaseRecord)purchaseLog_.ElementAt(i);
			if (!rec.send_) continue;
			if (reguestData.Length > 0) reguestData += "\t";
			reguestData += rec.productId_ + "," + rec.orderId_ + "," + rec.state_;
			for (int j = 0; j < rec.timestamp_.Length; j++)
			{
				reguestData += "," + rec.timestamp_[j];
			}
		}
		
		if (reguestData.Length == 0) return;
		
		byte[] requestBinary = StringEx.GetBytes(reguestData);
		
		String method = "regist_market_purchase.php";
		
		try
		{
			// No request is made for an illegal package or country, yet records are still marked
			// sent below.
			if (!kairoService.IsIllegalPackage() && !kairoService.IsIllegalCountry()) Http.Connect(kairoService.MakeUrl(method, requestBinary) + GetMarketPurchaseFooterParam(), requestBinary, true);
		}
		catch (Exception e)
		{
			if (Config.DEBUG) Log.Info(e);
			// A send failure is rethrown, so records keep send_ set and go again on the next call.
			throw e;
		}

		//送信済みへ変更
		for (int i = 0; i < purchaseLog_.Size(); i++)
		{
			// Every record in the log is marked sent.
			PurchaseRecord rec = (PurchaseRecord)purchaseLog_.ElementAt(i);
			rec.send_ = false;
		}
	}
	
	
	/** 
	 * トランザクションログ照会
	 **/
	public String[][] ConnectGetMarketPurchase()
	{
		KairoService kairoService = KairoService.GetInstance();
		if (!kairoService.CheckUserId()) return null;
		
		// Pending records are pushed first; a push failure aborts the query.
		ConnectRegistMarketPurchase();
		
		String q = KairoBase.MakeQuery("state", "0");
		String method = "get_market_purchase.php" + q;
		try
		{
			if (kairoService.IsIllegalPackage() || kairoService.IsIllegalCountry()) return null;
			
			byte[] responseBinary = Http.Connect(kairoService.MakeUrl(method) + GetMarketPurchaseFooterParam(), null, true);
			if (responseBinary.Length == 0) return null;

			// The response is split into lines of comma-separated fields; UpdateBillingItems reads
			// field 0 as product id and field 1 as order id.
			String[] rr = JString.New(responseBinary).Split('\n');
			string[][] list = new string[rr.Length][];
			for (int i = 0; i < list.Length; i++)
			{
				list[i] = rr[i].Split(',');
			}
			return list;
		}
		catch (Exception e)
		{
			if (Config.DEBUG) Log.Info(e);
			throw e;
		}
	}
	
	
	/// <summary>
	/// Base adds no extra parameters; the result is appended to both server URLs.
	/// </summary>
	public virtual string GetMarketPurchaseFooterParam()
	{
		//ストアよって引数が違うのでオーバーライドして
		//足りない引数を返す
		return "";
	}
	
	
	
	//===========================================================
	//アプリ反映定義
	//===========================================================
	/**
	 * アプリ反映タスク登録
	 **/
	public bool AddApplyTask(ApplyTask task, bool force = false)
	{
		// Unless forced, a task equal to a queued one is not added and false is returned.
		if (!force)
		{
			for (int i = 0; i < applyTaskList_.Size(); i++)
			{
				ApplyTask task2 = (ApplyTask)applyTaskList_.ElementAt(i);
				if (task2.Equals(task)) return false;
			}
		}
		
		applyTaskList_.AddElement(task);
		return true;
	}

	/**
	 * アプリ反映タスク検索
	 **/
	internal int SearchApplyTask(BillingItem item, int type)
	{
		for (int i = 0; i < applyTaskList_.Size(); i++)
		{
			ApplyTask task = (ApplyTask)applyTaskList_.ElementAt(i);
			// Matches by item reference and type, unlike the overload below that uses Equals.
			if (task.item_ == item && task.type_ == type) return i;
		}
		return -1;
	}
	
	
	/**
	 * アプリ反映タスク検索
	 **/
	internal int SearchApplyTask(ApplyTask task)
	{
		for (int i = 0; i < applyTaskList_.Size(); i++)
		{
			ApplyTask task2 = (ApplyTask)applyTaskList_.ElementAt(i);
			if (task2.Equals(task)) return i;
		}
		return -1;
	}
	
	
	/**
	 * アプリ反映タスク削除
	 **/
	internal bool RemoveApplyTask(BillingItem item, int type)
	{
		int pos = SearchApplyTask(item, type);
		if (pos == -1) return false;
		
		applyTaskList_.RemoveElementAt(pos);
		return true;
	}
	

	/**
	 * アプリ反映タスク削除
	 **/
	internal bool RemoveApplyTask(ApplyTask task)
	{
		int pos = SearchApplyTask(task);
		if (pos == -1) return false;
		
		applyTaskList_.RemoveElementAt(pos);
		return true;
	}

	
	/**
	 * アプリ反映タスクリスト取得
	 **/
	internal Vector GetApplyTaskList(bool game)
	{
		Vector list = new Vector();
		
		for (int i = 0; i < applyTaskList_.Size(); i++)
		{
			ApplyTask task = (ApplyTask)applyTaskList_.ElementAt(i);
			// Splits tasks by IsGameApply, matching the Write and WriteGame save split.
			if (task.IsGameApply() == game) list.AddElement(task);
		}
		
		return list;
	}
	
	
	/**
	 * アイテムリスト取得
	 **/
	internal Vector GetItemList(bool game)
	{
		Vector list = new Vector();
		
		for (int i = 0; i < itemList_.Size(); i++)
		{
			BillingItem item = (BillingItem)itemList_.ElementAt(i);
			// Selects items whose GAME flag equals the argument.
			if (item.Check(GAME) == game) list.AddElement(item);
		}
		
		return list;
	}
	
	
	internal Vector GetItemListAll()
	{
		// Returns the live list that every other member iterates.
		return itemList_;
	}

	
	/** アイテムグループ取得 **/
	public BillingItem[][] GetItemGroup()
	{
		// Returns the group array built in Init, shared rather than copied.
		return itemGroup_;
	}
}
}
