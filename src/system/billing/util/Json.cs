/*
 * Turns a store purchase receipt into a small flat JSON object string. AdjustJson strips
 * backslashes from the receipt and pulls the transaction ID out with ReadJSon, a regex lookup. It
 * then fills a fixed list of field names with that ID, the app package name, the product ID, the
 * purchase time and a state of "0", and drops any field left empty. Record formats each remaining
 * pair, and MakeJson joins them into braces.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using kairo.unity.util;
using kairo.unity.ui;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace system.billing.util
{
		internal class Json
		{
				private const string FORMAT_KEY = "<key>";
				/// <summary>
				/// Group 1 captures either a double-quoted run without inner quotes or a run of
				/// digits and dots; the second pattern accepts "=" in place of ":".
				/// </summary>
				private const string REG_FORMAT = "\"<key>\"\\s*:\\s*(\"[^\"]*\"|[0-9.]*)";
				private const string REG_FORMAT2 = "\"<key>\"\\s*=\\s*(\"[^\"]*\"|[0-9.]*)";
				private const char QUOTE = '"';

				public static string ReadJSon (string json, string key)
				{
						if (null == key || null == json) {
								return null;
						}
	
						// Example: for {"TransactionID" : "abc"} group 1 is "abc" with its quotes,
						// and Trim leaves abc. Since [0-9.]* may match nothing, a key followed by
						// true yields "" rather than null.
						Match m = Regex.Match (json, REG_FORMAT.Replace (FORMAT_KEY, key));
						if (m.Success) {
								return m.Groups [1].Value.Trim (new char[]{QUOTE});
						}
						m = Regex.Match (json, REG_FORMAT2.Replace (FORMAT_KEY, key));
						if (m.Success) {
								return m.Groups [1].Value.Trim (new char[]{QUOTE});
						}
						return null;	
				}

				public static string GetDetailJson (Product p)
				{
						return null;
				}
	
				/// <summary>
				/// Null or empty values are logged and written as "". A value that parses as a
				/// decimal is written bare: purchaseState "0" gives "purchaseState":0, while abc
				/// gives "orderId":"abc".
				/// </summary>
				private static string Record (string type, string value, string tag = "")
				{
						if (null  == value || value.Length <= 0) {
								if (0 < tag.Length) {
										Log.Info ("--- " + tag + " に未設定の項目があります ---");
								}
								Log.Info ("type:" + type);
						}
						var sval = (null != value && value.Length > 0) ? value.Escape () : "";
						decimal d = 0;
						if (decimal.TryParse (sval, out d)) {
								return "\"" + type + "\":" + d;
						} else {
								return "\"" + type + "\":\"" + sval + "\"";
						}
				}

	
				/// <summary>
				/// Puts a comma between records but not after the last one, so an empty array gives
				/// {}.
				/// </summary>
				private static string MakeJson (string[] records)
				{
						string json = "{";
						for (int i = 0; i < records.Length; i++) {
								json = json + records [i];
								if (i != records.Length - 1) {
										json = json + ",";
								}
						}
						json = json + "}";
						return json;
				}

				public static string AdjustJson (Product p)
				{
						return null;
				}

				public static string AdjustJson (string receipt, string productID, string iOSPurchaseTime = "0")
				{
						// Removing every backslash turns escaped quotes into plain ones, so
						// ReadJSon's patterns can match inside a receipt nested as a string.
						string adjustJson = receipt.Replace ("\\", "");

						// Only the first five names are filled below; the others keep "" and are
						// skipped when the output is built.
						string[][] records = {
								new string[] { JsonParam.ORDER_ID, "" },  							// 特定のトランザクションの一意のID
								new string[] { JsonParam.PACKAGE_NAME, "" },  						// Google plus パッケージネーム
								new string[] { JsonParam.PRODUCT_ID, "" },  						// アイテムのID                        
								new string[] { JsonParam.PURCHASE_TIME, "" },  						// Android: ユーザーがアイテムを購入した時刻。エポックからのミリ秒で指定。
								new string[] { JsonParam.PURCHASE_STATE, "" },  					// Android: 購入ステータスが購入済みであった場合は 0
								new string[] { JsonParam.DEVELOPER_PAYLOAD, "" }, 					// Android: 注文に関する追加情報を含む文字列
								new string[] { JsonParam.TOKEN, "" }, 								// Android
								new string[] { JsonParam.PURCHASE_TOKEN, "" }, 						// Android
								new string[] { JsonParam.SIGNATURE, "" },  							// Android: アプリのプライベート機能とメッセージのデータのシグネチャ
						};

						foreach (var record in records) {
								if (record [0] == JsonParam.ORDER_ID) {
										record [1] = Json.ReadJSon (adjustJson, "TransactionID");
								}
								if (record [0] == JsonParam.PACKAGE_NAME) {
										record [1] = IApplication.GetCurrentApp ().GetPackageName ();
								}
								if (record [0] == JsonParam.PRODUCT_ID) {
										record [1] = productID;
								}
								if (record [0] == JsonParam.PURCHASE_TIME) {
										// With the default "0", Record emits "purchaseTime":0.
										record [1] = iOSPurchaseTime;
								}
								if (record [0] == JsonParam.PURCHASE_STATE) {
										record [1] = "0";
								}
						}

						var jsonlist = new List<string> ();
						for (int i = 0; i < records.Length; i++) {
								// A null from ReadJSon, when the receipt has no TransactionID,
								// leaves orderId out of the result.
								if (null == records [i] [1] || records [i] [1].Length <= 0) {
										continue;
								}
								jsonlist.Add (Record (records [i] [0], records [i] [1]));
						}

						return MakeJson (jsonlist.ToArray ());

				}

				public static string[] GetSendTapJoy (string receipt, Product[] products)
				{

						return null;
				}

				internal static class JsonParam
				{
						public const string ORDER_ID = "orderId";
						public const string PACKAGE_NAME = "packageName";
						public const string PRODUCT_ID = "productId";
						public const string PURCHASE_TIME = "purchaseTime";
						public const string PURCHASE_STATE = "purchaseState";
						public const string DEVELOPER_PAYLOAD = "developerPayload";
						public const string TOKEN = "token";
						public const string PURCHASE_TOKEN = "purchaseToken";
						public const string SIGNATURE = "signature";
				}
		}
}
