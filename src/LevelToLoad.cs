using UnityEngine;

public class LevelToLoad : MonoBehaviour
{
	public float delayBeforeSceneLoad;
	//declaration of variable which stores custom scene loading no.
	public int desiredSceneNumber;

	void Start ()
	{
		// Fires after delayBeforeSceneLoad seconds; SceneEnded_Asf must be on this same
		// GameObject.
		Invoke("LoadLevel",delayBeforeSceneLoad);
	}
	public void LoadLevel ()
	{   
		//calling function at which next level loading is pending
		GetComponent<SceneEnded_Asf>().SceneEnd();
	}
}
