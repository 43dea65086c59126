/*
 * Wraps Unity IAP as the store listener. Init registers products from a data table, and the store
 * callbacks later supply the controller. Purchases and restores block the caller by yielding until
 * a store callback sets a shared result, and purchase receipts are collected in a list. Receipts
 * are later found by JSON or order id to be consumed, marked paid, or moved to the illegal list.
 * ProcessIncompletePayments replays unpaid payment-product receipts through KairoBase and the
 * BillingManager subclass. A PlayerPrefs flag records whether the last request was a purchase or a
 * restore, while Save and Load persist both receipt lists.
 */
using kairo.common.cfg;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.system;
using kairo.unity.system.payment;
using java.lang;
using System;
using System.Collections.Generic;	
using java.io;
using java.util;
using system.billing.util;
using Object = System.Object;
using UnityEngine.Purchasing;
using System.Text.RegularExpressions;
using UnityEngine;

namespace system.billing.ui {
	public abstract class StoreBase : IStoreListener {
		//バージョン定義
		public const int VERSION = 103;
		private const string RESTORE_KEY = "_restore_transactions";

		/// <summary>
		/// InitializePurchasing casts these values straight to Unity's ProductType, so they must
		/// stay in its Consumable, NonConsumable, Subscription order.
		/// </summary>
		protected const int TYPE_CONSUMABLE				=0;	//消耗品
		protected const int TYPE_NON_CONSUMABLE			=1;	//非消耗品
		protected const int TYPE_SUBSCRIPTION			=2;	//定期購読品
		private static KairoService ks_;
		
		private IStoreController storeController_;
		private IExtensionProvider storeExtensionProvider_;

		/// <summary>
		/// Static so IsPaymentProduct works without an instance; each entry is matched as a regex
		/// segment bounded by '_' or the id's ends.
		/// </summary>
		internal static string[] PAYMENT_PRODUCTS;

		/// <summary>
		/// Receipts seen this session or loaded; lookups go by exact JSON text or by order id.
		/// </summary>
		private List<Receipt> receipts_ = new List<Receipt>();
		/// <summary>
		/// Receipts the payment server rejected; they are saved and loaded but never replayed.
		/// </summary>
		private List<Receipt> illegalReceipts_ = new List<Receipt>();

		public abstract BillingItem[] GetItems();

		
		public List<Receipt> GetReceipts(){
			return receipts_;
		}
		
		
		/// <summary>
		/// The payment list is rebuilt on every call, and an empty paymentProduct leaves it empty
		/// so no product counts as a payment product; product registration runs only while no
		/// controller has arrived.
		/// </summary>
		public virtual void Init(string[][] data, string paymentProduct, params string[] subscription) {

			ks_ = KairoService.GetInstance();
			PAYMENT_PRODUCTS = new string[0];

			if(paymentProduct.Length > 0) PAYMENT_PRODUCTS = paymentProduct.Split(new char[]{','});
			
			if (storeController_ == null) {
				InitializePurchasing(data, paymentProduct, subscription);
			}

		}
		
		
		private void InitializePurchasing(string[][] data, string paymentProduct, string[] subscriptions) {
			// The product type by the row's flags: the first bit marks a consumable.
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			// Each row uses row[1] as a flag string and row[2] as the product id; e.g. "10" gives
			// consumable, "01" non-consumable, and a listed subscription id overrides both.
			foreach (string[] row in data) {
				int type = row[1].StartsWith("1") ? TYPE_CONSUMABLE : TYPE_NON_CONSUMABLE;
				if (Array.IndexOf(subscriptions, row[2]) >= 0) type = TYPE_SUBSCRIPTION;
				builder.AddProduct(row[2], (ProductType)type);
			}
			// Initialization completes later through OnInitialized or OnInitializeFailed.
			UnityPurchasing.Initialize(this, builder);
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
			storeController_ = controller;
			storeExtensionProvider_ = extensions;
		}

		public void OnInitializeFailed(InitializationFailureReason error) {
			// After failure the controller stays null, so IsInitialized stays false and
			// WaitForInitialized keeps spinning.
			Log.Info("OnInitializeFailed " + error, null);
		}

		// The store hands over a purchase: its receipt, with the purchase time, is kept once.
		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
			string id = e.purchasedProduct.definition.id;
			// Whether the product is a payment product is fixed into the receipt here as its
			// ticket flag.
			Receipt r = new Receipt(id, Json.AdjustJson(e.purchasedProduct.receipt, id), IsPaymentProduct(id));
			Purchase timed = SetTime(r);
			// When the store receipt yields a purchase time, the receipt is rebuilt from that
			// timed JSON, keeping the ticket flag.
			if (timed != null) r = new Receipt(id, timed.GetOriginalJson(), r.IsTicketProduct());
			// Duplicates are detected by identical JSON text, so a redelivered purchase is stored
			// once.
			if (SearchReceipt(r.GetJson()) == null) receipts_.Add(r);
			// purchased_ is written before the volatile flag so LaunchPurchaseFlow reads this
			// result once it sees the flag flip.
			purchased_ = r.GetPurchase();
			purchaseAnswered_ = true;
			// Complete tells Unity IAP the transaction needs no further confirmation.
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) {
			Log.Info("OnPurchaseFailed " + product.definition.id + " " + reason, null);
			purchased_ = null;
			purchaseAnswered_ = true;
		}

		/// <summary>
		/// Unlike IsPaymentProduct, this is a plain substring test and also accepts subscriptions.
		/// </summary>
		public virtual bool CheckPaymentProduct_NonConsumable(int productType, string productID, string paymentProduct) {
			if(productType != TYPE_CONSUMABLE && productID.Contains(paymentProduct))
				return true;
			else return false;
		}
		public bool IsInitialized() {
			return storeController_ != null && storeExtensionProvider_ != null;
		}

		/// <summary>
		/// Spins with JThread.Yield until OnInitialized has stored both objects, with no timeout.
		/// </summary>
		protected void WaitForInitialized() {
			while (!IsInitialized()) JThread.Yield();
			
		}

		/// <summary>
		/// Set by ProcessPurchase or OnPurchaseFailed and polled in a loop by LaunchPurchaseFlow.
		/// </summary>
		private volatile bool purchaseAnswered_;
		private Purchase purchased_;

		// Null when the store does not sell it or the purchase failed.
		public system.billing.util.Purchase LaunchPurchaseFlow(string productId){
			WaitForInitialized();
			Product product = storeController_.products.WithID(productId);
			if (product == null) return null;
			// Records a purchase request (0) in PlayerPrefs; Restore records 1.
			SetRestoreRequest(0);
			// Cleared before starting so an earlier answer cannot end the wait.
			purchaseAnswered_ = false;
			storeController_.InitiatePurchase(product);
			while (!purchaseAnswered_) JThread.Yield();
			return purchased_;
		}
		
		public enum RestoreResult{
			Complete,
			Faild
		}
		
		private RestoreResult restoreResult_;
		private bool isRestoreProcessed_;
		
		/// <summary>
		/// Without a store controller it fails at once; otherwise it blocks until Google Play's
		/// restore callback reports success or failure.
		/// </summary>
		public RestoreResult Restore(){
			
			if (!IsInitialized()) {
				Log.Info("RestorePurchases FAIL. Not initialized." , null);
				restoreResult_ = RestoreResult.Faild;
			}else{
				// While set, HasIncompletePayments reports false.
				isRestoreProcessed_ = true;
				SetRestoreRequest(1);
				bool? restored = null;
				// The lambda assigns the captured nullable, which ends the wait loop below.
				storeExtensionProvider_.GetExtension<IGooglePlayStoreExtensions>().RestoreTransactions(result => restored = result);
				while (restored == null) JThread.Yield();
				restoreResult_ = restored.Value ? RestoreResult.Complete : RestoreResult.Faild;
				isRestoreProcessed_ = false;
			}
			return restoreResult_;
		}

		/// <summary>
		/// Only moreItemSkus are looked up; null or empty yields an empty Inventory, and ids the
		/// store lacks are skipped.
		/// </summary>
		public system.billing.util.Inventory QueryInventory(bool querySkuDetails, List<String> moreItemSkus, bool checkSubscription=false) {
			
			List<string> moreSkus = new List<string>();
			foreach (var l in new List<String>[]{moreItemSkus}) {
				if(l==null){continue;}
				for(int i=0;i<l.Count;i++){
					moreSkus.Add(l[i]);
				}
			}
			
			if(moreSkus.Count<=0){
				
				return new Inventory();
			}
			
			Inventory inv = new Inventory();
			foreach (string sku in moreSkus) {
				Product p = storeController_.products.WithID(sku);
				if (p == null) continue;
				// Details carry "subs" for subscriptions and "inapp" otherwise, plus localized
				// price and description.
				if (querySkuDetails) inv.AddSkuDetails(sku, new SkuDetails(p.definition.type == ProductType.Subscription ? "subs" : "inapp", p.metadata.localizedPriceString, p.metadata.localizedDescription));
				if (p.hasReceipt) inv.AddPurchase(sku, new Purchase(Json.AdjustJson(p.receipt, sku)));
			}
			return inv;
		}

		/// <summary>
		/// Converts milliseconds to local time; the calendar month is zero-based, hence +1, and day
		/// through second are zero-padded to two digits, e.g. hour 9 gives "09", while year and
		/// month are not.
		/// </summary>
		public static string GetRealTimeStr(long timeMillis){
			JCalendar cal = JCalendar.GetInstance();
			cal.SetTimeZone (JTimeZone.GetDefault());
			JDate date = new JDate ();
			date.SetTime (timeMillis);
			
			cal.SetTime (date);
			int year = cal.Get (JCalendar.YEAR);
			int month = cal.Get (JCalendar.MONTH) + 1;
			int day = cal.Get (JCalendar.DAY_OF_MONTH);
			int hour = cal.Get (JCalendar.HOUR_OF_DAY);
			int minute = cal.Get (JCalendar.MINUTE);
			int second = cal.Get (JCalendar.SECOND);
			
			return 
				year+"年"
				+month+"月"
				+StringUtil.FormatString (day + "", 2, '0')+"日"
					+StringUtil.FormatString (hour + "", 2, '0')+"時"
					+StringUtil.FormatString (minute + "", 2, '0')+"分"
					+StringUtil.FormatString (second + "", 2, '0')+"秒"
					;
		}

		/// <summary>
		/// Consumption is only a local mark: false when no receipt has the exact JSON or it is
		/// already consumed.
		/// </summary>
		public bool ConsumeItem(system.billing.util.Purchase purchase){
			Receipt r = SearchReceipt(purchase.GetOriginalJson());
			if (r == null)
				return false;
			if (r.IsConsume ())
				return false;
			r.Consume ();
			return true;
		}
		public Receipt SearchReceipt(string json){
			foreach(Receipt r in receipts_){
				if(r.GetJson() == json)
					return r;
			}
			return null;
		}

		public ProductType GetProductType(string productID){
			Product p = storeController_.products.WithID(productID);
			if (p != null) return p.definition.type;
			// Unknown ids throw instead of returning a default type.
			throw new Exception("[ 存在しないproductID : " + productID + " ]");
		}

		/// <summary>
		/// A receipt counts as incomplete when it is a payment (ticket) product whose payment is
		/// not yet marked complete.
		/// </summary>
		public List<Receipt> GetIncompletePayments(){

			List<Receipt> ret = new List<Receipt>();
			foreach(Receipt r in receipts_) {
				if(r.paymentComplete_)
					continue;
				if (!r.IsTicketProduct())
					continue;
				
				ret.Add(r);
			}
			return ret;
		}

		public bool HasIncompletePayments() {
			//ゲーム側から購入リクエストしてから2.3分はスマホ側の処理が真偽関わらず行われないため、
			//リストア確認中は常にfalseを返すようにしてある
			if (isRestoreProcessed_)
				return false;
			foreach(Receipt r in receipts_) {
				if(r.paymentComplete_)
					continue;
				if (!r.IsTicketProduct())
					continue;
				return true;
				
			}
			return false;
		}
		

		/// <summary>
		/// Marks every receipt with the order id complete; if the purchase has no time, the first
		/// match's time is reread from the store receipt and the flag is undone with a throw when
		/// none is found.
		/// </summary>
		protected Purchase CompletePayment(Purchase purchase) {
			foreach(Receipt r in receipts_) {
				if(r.GetOrderId() != purchase.GetOrderId())
					continue;
				r.paymentComplete_ = true;
				
				if (purchase.GetPurchaseTime () == 0) {
					Purchase p = SetTime (r);
					if (p == null || p.GetPurchaseTime () <= 0) {
						r.paymentComplete_ = false;
						throw new Exception ();
					}
					return p;
				}
			}
			
			return purchase;
		}
		
		protected void IllegalPayment (Purchase purchase) {
			// Walks backwards so removing a receipt does not skip the next one; every receipt with
			// the order id is moved.
			for(int i = receipts_.Count-1; i >= 0; i--) {
				Receipt r = receipts_[i];
				if(r.GetOrderId() != purchase.GetOrderId())
					continue;
				
				if(Config.DEBUG) Log.Info("IllegalPayment["+r.GetProductID()+"]["+r.GetOrderId()+"]");
				
				illegalReceipts_.Add(r);
				receipts_.Remove(r);
			}
		}
		/// <summary>
		/// The first ticket receipt with the matching order id decides the answer.
		/// </summary>
		public bool IsCompletePayment(Purchase purchase) {
			if (purchase == null)
				return false;
			foreach(Receipt r in receipts_) {
				
				if(r.GetOrderId() != purchase.GetOrderId())
					continue;
				
				if(!r.IsTicketProduct())
					continue;
				
				return r.paymentComplete_;
			}
			return false;
		}
		
		public void ProcessIncompletePayment(BillingItem item, Purchase purchase) {
			// The payment-product test is applied to the provision type, not the product id.
			if(!IsPaymentProduct(item.GetProvisionType())) return;

			KairoBase k = KairoBase.GetInstance();
			// The cast requires the runtime object to be a BillingManager.
			BillingManager bm = (BillingManager)this;
			
			try {
				
				// Automatic saves stay off until the finally block, which saves once and
				// re-enables them even after an early return.
				k.SetReserveSaveEnable(false);
				item.provision_ = false; // 決済データの反映だけで、アイテムの付与は行わないようにする
				try{
					KairoBase kairob = KairoBase.GetInstance();
					// The server call comes before CompletePayment, so a rejection never marks the
					// receipt complete.
					kairob.AddPaymentMoney(item.GetProductId (), purchase.GetOrderId(), purchase.GetToken(), item.GetProvisionValue());
					
					purchase = CompletePayment(purchase);
				}catch(IllegalPurchaseException) {
					// AddPaymentの応答にエラーが発生した場合
					//	- すでに同じトランザクションIDで購入処理済み
					//	- 正しくないレシート
					IllegalPayment(purchase);
					// Rejected receipts move to the illegal list and the item is not applied.
					return;
					
				}catch(Exception e) {
					throw e;
				}
				
				k.AccessCounter(0, "purchase");
				
				item.SetPurchase(purchase);
				bm.Purchase(item);
				
				//タスク反映
				bm.UpdateApplyTask(true);
				
			}finally {
				k.Save();
				k.SetReserveSaveEnable(true);
			}
		}
		
		protected void ProcessIncompletePayments() {
			
			if(!HasIncompletePayments())
				return;

			// A copy is iterated because IllegalPayment can remove entries from receipts_ during
			// processing.
			List<Receipt> incompletePayments = GetIncompletePayments();
			//ローカルに残っているReceiptのリストをコピーしてあげて
			
			while(incompletePayments.Count > 0) {
				// Items are fetched again for each receipt; a receipt with no matching item is
				// dropped from this pass but stays incomplete in receipts_.
				BillingItem[] billingItems = GetItems();
				//購入した商品情報取得
				Receipt r = incompletePayments[0];
				BillingItem item = null;
				foreach(BillingItem billingItem in billingItems) {
					//購入した商品と同じBillongItem(商品情報)を抜き出して
					if(billingItem==null){
						continue;
					}
					if(billingItem.GetProductId() == r.GetProductID()) {
						item = billingItem;
						break;
					}
				}
				if(item != null)
					ProcessIncompletePayment(item, r.GetPurchase());
				
				//残りの処理するべき決済リストを消費
				incompletePayments.RemoveAt(0);
			}
			
		}

		// The purchase time from the store's receipt of the product (its in_app entry).
		private Purchase SetTime (Receipt receipt)
		{
			Product p = storeController_.products.WithID(receipt.GetProductID());
			if (p == null || p.receipt == null) return null;
			// Backslashes are stripped so the escaped inner receipt can be scanned; the time comes
			// from the in_app entry whose transaction_id equals the order id.
			String time = GetUnityJson(p.receipt.Replace("\\", ""), receipt.GetOrderId(), "purchase_date_ms");
			if (time == null) return null;
			// The adjusted JSON is built from the unstripped receipt together with the found time.
			return new Purchase(Json.AdjustJson(p.receipt, receipt.GetProductID(), time));
		}

		private String GetUnityJson(String json, String orderId, String key)
		{
			// Returns null when the receipt has no in_app key or no entry matches the order id.
			List<String> list = GetSplitReceipt(json, "in_app");
			
			if (list == null) return null;
			
			for (int i = 0; i < list.Count; i++){
				String transaction_id = Json.ReadJSon(list[i], "transaction_id");
				if(transaction_id != orderId) continue;
				
				return Json.ReadJSon(list[i], key);
			}
			
			return null;
		}

		/// <summary>
		/// Parse failures are logged and give null; on success, index 0 is the start and index 1
		/// the expiry.
		/// </summary>
		public static long[] GetSubscriptionTime(String json, String productID)
		{
			
			if(json == null) return null;
			try {
				long startTimeMillis = long.Parse(Json.ReadJSon(json, "startTimeMillis"));
				long expiryTimeMillis = long.Parse(Json.ReadJSon(json, "expiryTimeMillis"));
				return new long[]{startTimeMillis, expiryTimeMillis};

			}catch(Exception e) {
				Log.Info(e);

			}
			
			return null;
		}



		/// <summary>
		/// Flat scan: takes text between the first '[' after the key and the next ']', then each
		/// brace pair's contents without braces, e.g. [{"a":1},{"b":2}] gives "a":1 and "b":2;
		/// nested brackets or braces break the split.
		/// </summary>
		private static List<String> GetSplitReceipt(String json, String key)
		{
			if (!json.Contains (key)) return null;
			
			int index = json.IndexOf (key);
			
			bool check = false;
			String subject = "";
			
			for (int i = index; i < json.Length; i++) {
				if (json [i] == '[') {
					check = true;
					continue;
				} else if (json [i] == ']') {
					
					break;
				}
				if (!check)
					continue;
				subject += json [i];
			}
			
			List<String> list = new List<String>();
			
			check = false;
			String sub = "";
			for (int i = 0; i < subject.Length; i++) {
				
				if (subject [i] == '{') {
					
					check = true;
					sub = "";
					
				} else if (subject [i] == '}') {
					
					check = false;
					list.Add (sub);
					sub = "";
				} else if (check && (!(sub.Length == 0 && subject [i] == ','))) {
					
					sub += subject [i];
				} else {
					continue;
				}
				
			}
			
			return list;
		}
		
		/// <summary>
		/// Either returns false or throws: a -1 amount or any error shows a dialog, with the HTTP
		/// error text when an error code is set, and rethrows.
		/// </summary>
		public bool CheckPaymentMaintenance() {
			bool p = true;
			try{
				
				KairoBase kairob = KairoBase.GetInstance();
				int money = kairob.GetPaymentMoney();
				if (money == -1) throw new Exception();
				p = false;
				
				
			}catch(Exception e) {
				
				string errorText = "通信に失敗しました";
				if(Http.GetErrorCode()!=0)errorText = Http.GetErrorText();
				Dialog dialog = new Dialog(2, "ｴﾗｰ");
				dialog.SetText(errorText);
				
				dialog.Show();
				throw e;
				
			}
			return p;
			
		}
		
		/// <summary>
		/// Layout: version, receipt count and receipts, illegal count and illegal receipts; the
		/// restore flag lives only in PlayerPrefs.
		/// </summary>
		public void Save(OutputStream stream){
			StreamUtil.WriteInt(stream, VERSION);
			StreamUtil.WriteInt(stream, receipts_.Count);
			for(int i = 0; i < receipts_.Count; i++) {
				receipts_[i].Save(stream);
			}
			
			StreamUtil.WriteInt(stream, illegalReceipts_.Count);
			for(int i = 0; i < illegalReceipts_.Count; i++) {
				illegalReceipts_[i].Save(stream);
			}
		}
		
		public void Load(InputStream stream){
			//ロードする必要がない場合は、不正なデータが残る可能性があるため、ロードをスキップ
			if(stream.Available() > 0) {
				int version = StreamUtil.ReadInt(stream);
				//バージョン101のリストア処理対応
				if(version == 100 && GetRestoreRequest() == -1) {
					SetRestoreRequest(1);
				}
				
				receipts_=new List<Receipt>();
				int size = StreamUtil.ReadInt(stream);

				for(int i = 0; i < size; i++) {
					receipts_.Add(Receipt.Load(stream));
				}
				
				if (version == 101) {
					// Version-101 streams hold a restore flag after the receipts, used only when
					// PlayerPrefs has none.
					int restoreRequest = StreamUtil.ReadInt (stream);
					if(GetRestoreRequest() == -1)
						SetRestoreRequest (restoreRequest == 1 ? 1 : 0);
				}

				// The illegal list is read only when bytes remain, so streams without it still
				// load.
				if (stream.Available () > 0) {
					illegalReceipts_ = new List<Receipt> ();
					int illegalSize = StreamUtil.ReadInt (stream);
					
					for (int i = 0; i < illegalSize; i++) {
						illegalReceipts_.Add (Receipt.Load (stream));
					}
					
					if(Config.DEBUG) {
						Log.Info("--- illegalReceipts_.Count(" + illegalReceipts_.Count + ") ---");

						for(int i = 0; i < illegalReceipts_.Count; i++) {
							Log.Info("    illegalReceipts_["+i+"]"+illegalReceipts_[i].GetProductID());
						}
					}
						
				}
			}
		}
		
		// RESTORE_KEYの値は、以下の通り(0:購入, 1:復元)
		//  -1: 初期状態(起動直後は必ずこの値になる)
		protected static int GetRestoreRequest() {
			return (int)IApplication.GetCurrentApp().RunOnUiThread (delegate {
				
				// Returns -1 when the key has never been written.
				return PlayerPrefs.GetInt (RESTORE_KEY, -1);
				
			}, true);
		}
		
		protected static void SetRestoreRequest(int request) {
			IApplication.GetCurrentApp().RunOnUiThread(delegate{
				PlayerPrefs.SetInt (RESTORE_KEY, request);
				PlayerPrefs.Save ();
			}, true);
		}

		/// <summary>
		/// Uses the BillingManager singleton rather than this instance; the message is localized,
		/// and on an exception it becomes the HTTP error text.
		/// </summary>
		public bool CallRestoreFlow(out string message) {
			try {
				
				KairoService ks = KairoService.GetInstance();
				BillingManager billing = BillingManager.GetInstance();
				
				RestoreResult result = billing.Restore();
				if(result != RestoreResult.Complete) {
					message = Language.Japanese() ? "復元エラー" : "Error";
					return false;
				}
				
				billing.UpdateBillingItems(false);
				//タスク反映
				billing.UpdateApplyTask(false);
				message = Language.Japanese() ? "課金情報の復元が完了しました。" : "Purchase info restored.";
				
				return true;
			} catch(Exception e) {
				Log.Info(e);
				message = Http.GetErrorText();
				return false;
			}
		}

		internal static bool IsPaymentProduct(string productId)
		{
			if (PAYMENT_PRODUCTS == null)
				return false;
			for(int i=0;i<PAYMENT_PRODUCTS.Length;i++){
				// Entries are inserted unescaped into the regex; e.g. "ticket" matches "ticket"
				// and "pack_ticket_10" but not "tickets_1".
				if(System.Text.RegularExpressions.Regex.IsMatch(productId, "(_|^)" + PAYMENT_PRODUCTS[i] + "(_|$)"))return true;
			}
			
			return false;
		}
	}
}
