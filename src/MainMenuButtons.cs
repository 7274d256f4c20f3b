/*
 * Drives the main menu: on wake it clears the mini-game flag and removes hundredVideos when
 * RemoveAds is stored as 1, repeats the logo sound, and handles buttons that play a click before
 * loading character selection or opening an external page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MainMenuButtons : MonoBehaviour {

	public GameObject hundredVideos;

	void Awake()
	{
		ProjectManager.isFromMiniGame = false;
		//Destroy hundred
		if(PlayerPrefs.GetInt("RemoveAds") == 1)
		{
			Destroy(hundredVideos);
		}
	}
	
	void Start()
	{			
		StartCoroutine (Wait ());
	}
	
	/// <summary>
	/// Restarts itself after each pass, so the logo sound plays every 7 seconds (2 s wait, play, 5
	/// s wait) for as long as this object lives.
	/// </summary>
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(2f);
		ProjectManager.PlaySound (SoundName.logo);
		yield return new WaitForSeconds(5f);
		StartCoroutine (Wait ());
	}
	
	public void Play()
	{
		LoadMainMenuAfterTime.purchasingAtMainMenu = false;
		PlayerPrefs.SetInt ("sceneIndex", 0);
		ProjectManager.PlaySound (SoundName.buttonpress);
		StartCoroutine (WaitAndLoad ());
	}
	
	IEnumerator WaitAndLoad()
	{
		yield return new WaitForSeconds(0f);
		SceneLoader.LoadScene("CharacterSelection");
	}

	public void PrivacyPolicy()
	{
		ProjectManager.PlaySound (SoundName.buttonpress);
		Application.OpenURL ("https://privacy.example/game-privacy-policy/");
	}

	void GoingToStore()
	{
		ProjectManager.PlaySound (SoundName.buttonpress);
		Application.OpenURL ("market://details?id=com.example.game");
	}
}
