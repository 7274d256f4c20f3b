/*
 * Drives in-app purchases through OpenIAB for Google Play. Start maps the SKUs and starts the
 * service; billingSupportedEvent marks the object ready and queries inventory, and the inventory
 * and purchase handlers grant the premium pack through Data.PremiumPurchased, turn off ads for the
 * pro SKU, and consume coin purchases. Event handlers are attached in OnEnable and removed in
 * OnDisable, and the object survives scene loads so they stay attached.
 */
using OnePF;
using UnityEngine;
using System.Collections.Generic;

public class InAppBtn : MonoBehaviour
{
		private const string SKU = "sku";
		public const string SKU_100_COINS = "buy_100_coins_1";
		public const string SKU_150_COINS = "buy_150_coins_2";
		public const string SKU_200_COINS = "buy_200_coins_3";
		public const string SKU_250_COINS = "buy_2500_coins_4";
		public const string SKU_PREMIUM_PACK = "thispremium_pack";
		public const string SKU_BUY_PRO = "thisbuy_pro";
		private string _label = string.Empty;
		/// <summary>
		/// Set true only by billingSupportedEvent and cleared by billingNotSupportedEvent;
		/// PurchaseCall does nothing until it is true.
		/// </summary>
		private bool _isInitialized;
		private Inventory _inventory;
	
		void OnEnable ()
		{
				// Listen to all events for illustration purposes
				OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
				OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
				OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
				OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
				OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
				OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
				OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
				OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		}
	
		void OnDisable ()
		{
				OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
				OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
				OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
				OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
				OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
				OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
				OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
				OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    
		}
	
		void Awake ()
		{
				// Keeps the billing listeners alive across scene loads, including the reload that
				// Data.PremiumPurchased triggers.
				DontDestroyOnLoad(gameObject);
		}

		/// <summary>
		/// SKU mappings are registered before OpenIAB.init so the service starts with them in
		/// place.
		/// </summary>
		void Start ()
		{
		// Map SKU for different stores
		OpenIAB.mapSku(SKU_100_COINS,OpenIAB_Android.STORE_GOOGLE, SKU_100_COINS);
		OpenIAB.mapSku(SKU_150_COINS, OpenIAB_Android.STORE_GOOGLE,SKU_150_COINS );
		OpenIAB.mapSku(SKU_200_COINS, OpenIAB_Android.STORE_GOOGLE, SKU_200_COINS);
		OpenIAB.mapSku(SKU_250_COINS, OpenIAB_Android.STORE_GOOGLE,"buy_250_coins_4");
		OpenIAB.mapSku(SKU_PREMIUM_PACK, OpenIAB_Android.STORE_GOOGLE,SKU_PREMIUM_PACK);
		OpenIAB.mapSku(SKU_BUY_PRO, OpenIAB_Android.STORE_GOOGLE, SKU_BUY_PRO);
								
			string storeKey3 = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
			// Google Play is the only preferred and available store, and the inventory check at
			// startup is turned off.
			var options = new Options 
			{
				checkInventory = false,
				verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING,
				prefferedStoreNames = new [] { OpenIAB_Android.STORE_GOOGLE },
				availableStoreNames = new [] { OpenIAB_Android.STORE_GOOGLE },
				storeKeys = new Dictionary<string, string> { { OpenIAB_Android.STORE_GOOGLE, storeKey3 } },
				storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT
			};
		
			//		 Transmit options and start the service
			OpenIAB.init(options);
		}
	
		/// <summary>
		/// Requests made before billing is reported as supported are dropped, not queued.
		/// </summary>
		public void PurchaseCall(string productType)
		{
			if (_isInitialized)
				OpenIAB.purchaseProduct(productType);
		}
	
	
	
	
	
	
	
		/// <summary>
		/// The query names only the pro SKU; the success handler looks up every other SKU in
		/// whatever inventory comes back.
		/// </summary>
		private void billingSupportedEvent ()
		{
				_isInitialized = true;
		
				Debug.Log ("billingSupportedEvent");
				// Query inventory as soon as the plugin indicates that billing is supported.
				OpenIAB.queryInventory (new string[] {SKU_BUY_PRO });
		}

		private void billingNotSupportedEvent (string error)
		{
				_isInitialized = false;
				Debug.Log ("billingNotSupportedEvent: " + error);
		}

		/// <summary>
		/// Restores what the store reports as owned, so it runs again on every successful query; a
		/// null inventory changes nothing.
		/// </summary>
		private void queryInventorySucceededEvent (Inventory inventory)
		{

				Debug.Log ("queryInventorySucceededEvent: " + inventory);
				if (inventory != null) {
						_label = inventory.ToString ();
						_inventory = inventory;



						var premiumPurchase = inventory.GetPurchase (SKU_PREMIUM_PACK);
						var isProductPremiumPurchased = (premiumPurchase != null);
						Debug.Log ("User " + (isProductPremiumPurchased ? "HAS" : "HAS NOT") + " purchased premium pack");
			
						// Data.PremiumPurchased reloads the current scene each time the inventory
						// reports the premium pack.
						if (isProductPremiumPurchased) {
								Data.PremiumPurchased ();
						} else {
						}
			
			
			
						var purchase = inventory.GetPurchase (SKU_BUY_PRO);
						var isProductBuyProPurchased = (purchase != null);
						Debug.Log ("User " + (isProductBuyProPurchased ? "HAS" : "HAS NOT") + " purchased pro");
						
						if (isProductBuyProPurchased) {
								// Save writes the flag to disk right away so ads stay off on the
								// next launch.
								PlayerPrefs.SetInt("RemoveAds",1);
								PlayerPrefs.Save();
								GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().DestroyBanner ();
				
						}
						// A coin purchase still in the inventory is consumed here, because Google
						// Play will not sell a consumable again until it is consumed.
						var orangePurchase = inventory.GetPurchase (SKU_100_COINS);
						if (orangePurchase != null) {
								OpenIAB.consumeProduct (inventory.GetPurchase (SKU_100_COINS));
						}
						var bananaPurchase = inventory.GetPurchase (SKU_150_COINS);
						if (bananaPurchase != null) {
								OpenIAB.consumeProduct (inventory.GetPurchase (SKU_150_COINS));
						}
						var bluePurchase = inventory.GetPurchase (SKU_200_COINS);
						if (bluePurchase != null) {
								OpenIAB.consumeProduct (inventory.GetPurchase (SKU_200_COINS));
						}
						var hZbluePurchase = inventory.GetPurchase (SKU_250_COINS);
						if (hZbluePurchase != null) {
								OpenIAB.consumeProduct (inventory.GetPurchase (SKU_250_COINS));
						}
				}
		}

		private void queryInventoryFailedEvent (string error)
		{
				Debug.Log ("queryInventoryFailedEvent: " + error);
				_label = error;
		}

		private void purchaseSucceededEvent (Purchase purchase)
		{
				Debug.Log ("purchaseSucceededEvent: " + purchase);
				_label = "PURCHASED:" + purchase.ToString ();
				// Coin SKUs are consumed at once; premium and pro get the same grants as the
				// inventory restore path.
				switch (purchase.Sku) {
				case SKU_100_COINS:
					       OpenIAB.consumeProduct (purchase);
                           break;
				case SKU_150_COINS:
					      OpenIAB.consumeProduct (purchase);
						  break;
				case SKU_200_COINS:
					      OpenIAB.consumeProduct (purchase);
                          break;
				case SKU_250_COINS:
					     OpenIAB.consumeProduct (purchase);
						break;
				case SKU_PREMIUM_PACK:
						Data.PremiumPurchased ();
						break;
				case SKU_BUY_PRO:
						PlayerPrefs.SetInt("RemoveAds",1);
						PlayerPrefs.Save();
						GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().DestroyBanner ();
						break;
				default:
						Debug.LogWarning ("Unknown SKU: " + purchase.Sku);
						break;
				}
		}

		private void purchaseFailedEvent (int errorCode, string errorMessage)
		{
				Debug.Log ("purchaseFailedEvent: " + errorMessage);
				_label = "Purchase Failed: " + errorMessage;
		}

		private void consumePurchaseSucceededEvent (Purchase purchase)
		{
				Debug.Log ("consumePurchaseSucceededEvent: " + purchase);
				_label = "CONSUMED: " + purchase.ToString ();
		}

		private void consumePurchaseFailedEvent (string error)
		{
				Debug.Log ("consumePurchaseFailedEvent: " + error);
				_label = "Consume Failed: " + error;
		}
}
