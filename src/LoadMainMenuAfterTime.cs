/*
 * On Start sets purchasingAtMainMenu, optionally wipes all PlayerPrefs, then loads
 * nameOfSceneToLoad through SceneLoader after afterTime seconds, five by default.
 */
using UnityEngine;
using System.Collections;



public class LoadMainMenuAfterTime : MonoBehaviour {
	
	public bool clearPref;
	public string nameOfSceneToLoad;
	public float afterTime = 5.0f;
	public static bool purchasingAtMainMenu = false;

	// Use this for initialization
	void Start () {
		purchasingAtMainMenu = true;

		if (clearPref) {
			PlayerPrefs.DeleteAll();}

		
		StartCoroutine(WaitAndLoad());
	}
	
	IEnumerator WaitAndLoad()
	{
		yield return new WaitForSeconds(afterTime);
		SceneLoader.LoadScene(nameOfSceneToLoad);
	}
}
