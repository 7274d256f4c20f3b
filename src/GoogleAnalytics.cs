/*
 * Caches the Android UnityPlayer class and its current activity in statics when Awake runs.
 */
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {

	public static AndroidJavaClass GAClass;
	public static AndroidJavaObject GAActivity;
	
	void Awake () 
	{
		GAClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		GAActivity = GAClass.GetStatic<AndroidJavaObject> ("currentActivity");
		
	}
	
	
	void Update () {
	
	}
}
