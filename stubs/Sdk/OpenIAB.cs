// Stand-in for OnePF's OpenIAB billing plug-in. It answers unpaid: billing is supported, the inventory
// owns nothing and every purchase fails. Only a test's own call to OpenIAB.Own puts a product in the
// inventory. Answers come through OpenIABEventManager at the start of the next frame.
using System;
using System.Collections.Generic;
using EngineHost;
using UnityEngine;

namespace OnePF
{
	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_SKU_DETAILS, VERIFY_ONLY_KNOWN }

	public enum SearchStrategy { INSTALLER, BEST_FIT, INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames;
		public string[] availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public class Purchase
	{
		public string Sku { get; internal set; }

		public override string ToString() { return "Purchase " + Sku; }
	}

	public class Inventory
	{
		internal readonly Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();

		public Purchase GetPurchase(string sku) { return purchases.TryGetValue(sku, out Purchase p) ? p : null; }

		public override string ToString() { return "Inventory [" + string.Join(", ", purchases.Keys) + "]"; }
	}

	public static class OpenIABEventManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void Reset()
		{
			billingSupportedEvent = null; billingNotSupportedEvent = null;
			queryInventorySucceededEvent = null; queryInventoryFailedEvent = null;
			purchaseSucceededEvent = null; purchaseFailedEvent = null;
			consumePurchaseSucceededEvent = null; consumePurchaseFailedEvent = null;
		}

		internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
		internal static void Queried(Inventory inventory) { queryInventorySucceededEvent?.Invoke(inventory); }
		internal static void PurchaseFailed(int code, string message) { purchaseFailedEvent?.Invoke(code, message); }
		internal static void Consumed(Purchase purchase) { consumePurchaseSucceededEvent?.Invoke(purchase); }
		internal static void ConsumeFailed(string message) { consumePurchaseFailedEvent?.Invoke(message); }
	}

	public static class OpenIAB
	{
		static readonly HashSet<string> owned = new HashSet<string>();

		internal static void Reset()
		{
			owned.Clear();
			OpenIABEventManager.Reset();
		}

		/// <summary>Test side only: the store account owns the product.</summary>
		public static void Own(string sku) { owned.Add(sku); }

		/// <summary>Test side: whether the store account still owns the product.</summary>
		public static bool Owns(string sku) { return owned.Contains(sku); }

		/// <summary>
		/// Only logs the mapping; the real call registers the store SKU so that later calls can use
		/// the app's own SKU.
		/// </summary>
		public static void mapSku(string sku, string storeName, string storeSku)
		{
			Debug.Log("OpenIAB map " + sku + " -> " + storeName + ":" + storeSku);
		}

		/// <summary>
		/// This stub always reports billing as supported; the real plug-in raises
		/// billingNotSupportedEvent when no store can be set up.
		/// </summary>
		public static void init(Options options)
		{
			Debug.Log("OpenIAB init");
			Host.Later(OpenIABEventManager.BillingSupported);
		}

		/// <summary>The inventory holds every owned product.</summary>
		public static void queryInventory(string[] skus)
		{
			Inventory inventory = new Inventory();
			foreach (string sku in owned) inventory.purchases[sku] = new Purchase { Sku = sku };
			Host.Later(() => OpenIABEventManager.Queried(inventory));
		}

		/// <summary>
		/// Every purchase fails here with code -1005 and purchaseSucceededEvent is never raised,
		/// unlike the real plug-in, which opens the store's purchase flow.
		/// </summary>
		public static void purchaseProduct(string sku)
		{
			Debug.Log("OpenIAB purchase " + sku);
			Host.Later(() => OpenIABEventManager.PurchaseFailed(-1005, "Purchase of " + sku + " was not paid"));
		}

		public static void consumeProduct(Purchase purchase)
		{
			bool had = owned.Remove(purchase.Sku);
			Host.Later(() =>
			{
				if (had) OpenIABEventManager.Consumed(purchase);
				else OpenIABEventManager.ConsumeFailed(purchase.Sku + " is not owned");
			});
		}
	}
}
