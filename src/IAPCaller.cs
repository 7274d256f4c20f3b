/*
 * Starts the premium-pack purchase: closes both video-ad panels, sets Time.timeScale back to 1,
 * and passes the product ID to InAppBtn.
 */
using UnityEngine;


public class IAPCaller : MonoBehaviour {

	GoogleAnalyticsV4 obj;
	void Start () {

	}	
	
	public void CallUnityIAP () {

		WatchVieo._instance.CloseNoAdsAvailablePanel ();
		WatchVieo._instance.CloseNoInternetAvaiable ();

		Time.timeScale = 1;

		OnClickedShowLog();
		
		Debug.LogError ("UIAPCaller");
		GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall("thispremium_pack");
	}

	public void OnClickedShowLog()
	{
	}
}
