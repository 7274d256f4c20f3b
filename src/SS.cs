/*
 * Scene loader for menu buttons: it shows the loading panel, then loads the named scene after half
 * a second. While ads are still on (RemoveAds 0), three listed scenes instead store their name in
 * DProjectManager.loadSceneName and load CMainScene at once. A RemoveAds value other than 0 or 1
 * shows nothing and loads nothing.
 */
using UnityEngine;
using System.Collections;

public class SS : MonoBehaviour {

	public GameObject loadingScenePanel;
	// Use this for initialization
	void Start () {
	
	}
	public void LoadScene(string nameOfScene){

		if(PlayerPrefs.GetInt("RemoveAds")==0)
		{
			if (nameOfScene == "BabyCleaning" || nameOfScene == "Surgery_Scene" || nameOfScene == "Spinal_Injection_scene") {
			loadingScenePanel.SetActive (true);
			DProjectManager.loadSceneName = nameOfScene;
			Application.LoadLevel ("CMainScene");
		} else 
		{		
			loadingScenePanel.SetActive (true);
			StartCoroutine (WaitAndLoadScenePlayCompletionParticle (0.5f, nameOfScene));
			}

		}
		else if(PlayerPrefs.GetInt("RemoveAds")==1)
		{
			loadingScenePanel.SetActive(true);
			StartCoroutine(WaitAndLoadScenePlayCompletionParticle(0.5f,nameOfScene));
		}
		}
	
	
	IEnumerator WaitAndLoadScenePlayCompletionParticle(float waitTime,string nameOfScene)
	{
		yield return new WaitForSeconds(waitTime);
		SceneLoader.LoadScene(nameOfScene);
	}

	public void Home()
	{
		SceneLoader.LoadScene(1);
	}

	public void LoadingTime()
	{
	}	
}
