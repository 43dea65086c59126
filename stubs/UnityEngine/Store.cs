// Stand-in for Unity's in-app purchasing (UnityEngine.Purchasing): the store's types the billing
// code names, and the store itself, FakeStore, which answers unpaid: it has sold nothing until a
// test's own call marks a product bought (MarkBought). The local payment server asks it whether
// an order was sold (IsSold), as a real server asks the store.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public interface IStoreListener { }
	public interface IStoreController { }
	public interface IExtensionProvider { }

	public enum ProductType { Consumable, NonConsumable, Subscription }

	public static partial class FakeStore
	{
		private static readonly HashSet<string> sold_ = new HashSet<string>();

		// Test hook: the store sells productId; returns the purchase JSON it hands over.
		public static string MarkBought(string productId)
		{
			string orderId = "fake." + Guid.NewGuid().ToString("N");
			lock (sold_) sold_.Add(productId + "\n" + orderId);
			return "{\"orderId\":\"" + orderId + "\",\"productId\":\"" + productId + "\",\"purchaseTime\":"
				+ DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ",\"purchaseToken\":\"" + orderId + "\"}";
		}

		public static bool IsSold(string productId, string orderId)
		{
			lock (sold_) return sold_.Contains(productId + "\n" + orderId);
		}
	}
}
