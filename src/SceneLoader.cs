/*
 * Wraps Unity scene loading and keeps scene progress in PlayerPrefs. The string overload is the
 * one with side effects: unless the back-button flag is set, it unlocks the next area for the
 * scene being left; it always clears that flag; and it marks coming from gameplay when the current
 * build index is above 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class SceneLoader {

	public SceneToLoad sceneToLoad;
	public SceneToLoad currentScene;
	public SceneToLoad lastScene;

	public static void LoadScene (SceneToLoad loadThisScene)
	{
		SceneManager.LoadScene (loadThisScene.ToString ());
	}
	
	public static void LoadScene (int sceneNumber)
	{
		SceneManager.LoadScene (sceneNumber);
	}
	
	public static void LoadSceneByName (string sceneName)
	{		
		SceneManager.LoadScene (sceneName);
	}

	public static void LoadScene (string sceneName)
	{
		if(!ProjectManager.BackButton)
		{
			UpdateLocks();
		}

		if(ProjectManager.BackButton)
		{
			ProjectManager.BackButton = false;			
		}

		if(Application.loadedLevel > 2)
		{
			ProjectManager.isFromGamePlay = true;
		}

		SceneManager.LoadScene (sceneName);
	}

	/// <summary>
	/// Counts each scene only once: the first completion stores the scene name as 1 and increments
	/// NumberOfUnlockScenes, and later completions change nothing.
	/// </summary>
	public static void SceneCompletedUpdateSelectionScene()
	{
		//if play was not completed once
		if(PlayerPrefs.GetInt(Application.loadedLevelName) != 1)
		{
			//increase scene counter and save it in prefs
			PlayerPrefs.SetInt(("NumberOfUnlockScenes"),(PlayerPrefs.GetInt("NumberOfUnlockScenes")+1));
			//save the scene as done
			PlayerPrefs.SetInt(Application.loadedLevelName,1);		
		}
	}

	/// <summary>
	/// Maps the currently loaded scene to the next LockID and stores None under that id's key;
	/// scenes not listed leave prefs unchanged.
	/// </summary>
	public static void UpdateLocks()
	{
		switch( Application.loadedLevelName)
		{		
		case "CheckUp":
			PlayerPrefs.SetString(LockID.ultrasound.ToString(),LockID.None.ToString());
			break;

		case "UltraSoundHa":
			PlayerPrefs.SetString(LockID.labour_room.ToString(),LockID.None.ToString());
			break;

		case "LabourRoom":
			PlayerPrefs.SetString(LockID.operation_thaeter.ToString(),LockID.None.ToString());		
			break;

		case "OperationTherater":
			PlayerPrefs.SetString(LockID.spinal_injection.ToString(),LockID.None.ToString());				
			break;

		case "Spinal_Injection_scene":
			PlayerPrefs.SetString(LockID.surgery.ToString(),LockID.None.ToString());							
			break;

		case "Surgery_Scene":
			PlayerPrefs.SetString(LockID.baby_cleaning.ToString(),LockID.None.ToString()); 				
			break;			
		}
	}	
}
