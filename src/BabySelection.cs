/*
 * Saves msg as the "baby" preference, then hides the baby and mom panels and shows scene
 * selection; Awake resets timeScale to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BabySelection : MonoBehaviour
{
	public string msg;
	public GameObject SelectionScene;
	public GameObject BabyObject;
	public GameObject MomSelection; 

	public void BabySelected()
	{
		PlayerPrefs.SetString ("baby", msg);
		SelectionScene.SetActive (true);
		BabyObject.SetActive (false);
		MomSelection.SetActive (false);
	}

	private void Awake(){
		Time.timeScale = 1;
	}
}
