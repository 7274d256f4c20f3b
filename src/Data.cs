/*
 * Grants the premium pack: closes both WatchVieo panels, returns the camera to its home position,
 * sets RemoveAds to 1, reloads the current scene and writes the LockID.None name under each of six
 * LockID names.
 */
using UnityEngine;

public class Data : MonoBehaviour {

	void Start () 
	{
	}

	public static void PremiumPurchased()
	{
		WatchVieo._instance.CloseNoAdsAvailablePanel ();
		WatchVieo._instance.CloseNoInternetAvaiable ();
		Camera.main.transform.position = new Vector3 (0, 0, -10f);
		Debug.LogError("Target Purchased Succefully of ID  ");
		// The same flag ChartBoostGeneric and the watch-video lockers check before showing ads or
		// locking.
		PlayerPrefs.SetInt ("RemoveAds", 1);
		Application.LoadLevel (Application.loadedLevel );
		PlayerPrefs.SetString (LockID.ultrasound .ToString() , LockID.None .ToString());
		PlayerPrefs.SetString (LockID.labour_room .ToString() , LockID.None .ToString());
		PlayerPrefs.SetString (LockID.operation_thaeter .ToString() , LockID.None .ToString());
		PlayerPrefs.SetString (LockID.spinal_injection .ToString() , LockID.None .ToString());
		PlayerPrefs.SetString (LockID.surgery .ToString() , LockID.None .ToString());
		PlayerPrefs.SetString (LockID.baby_cleaning.ToString(), LockID.None.ToString());
	}
}
