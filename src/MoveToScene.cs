/*
 * At Awake, unlocks scene buttons on a menu. Without remove-ads it unlocks Scene_2 through
 * Scene_(1+NumberOfUnlockScenes); otherwise it unlocks Scene_2 through Scene_8. Unlocking enables
 * the collider, routes the tk2dButton to MoveToSceneFunc and destroys the button's second child.
 * The other handlers load build index 1 or a given index, or show and hide a dialog while toggling
 * the other buttons' colliders.
 */
using UnityEngine;


public class MoveToScene : MonoBehaviour {

	public GameObject dialogPreviousLevel;
	// Use this for initialization
	void Awake()
	{
		Debug.Log("NumberOfUnlockScenes Are : " + PlayerPrefs.GetInt("NumberOfUnlockScenes"));
		
		
		if (PlayerPrefs.GetInt("RemoveAds")==0){
			// Example: NumberOfUnlockScenes = 3 unlocks Scene_2, Scene_3 and Scene_4; a missing
			// key reads 0 and unlocks none.
			for(int a =1; a<=PlayerPrefs.GetInt("NumberOfUnlockScenes");a++)
			{
				Debug.Log("Searching Scene Number : "+ "Scene_"+(a+1));
				GameObject.Find("Scene_"+(a+1)).transform.GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find("Scene_"+(a+1)).transform.GetComponent<tk2dButton>().messageName = ("MoveToSceneFunc");
				if (GameObject.Find("Scene_"+(a+1)).transform.GetChild(1).transform.gameObject != null) {
					Destroy(GameObject.Find("Scene_"+(a+1)).transform.GetChild(1).transform.gameObject);
				}
			}
		}else{
			for(int a =1; a<=7; a++){
				GameObject.Find("Scene_"+(a+1)).transform.GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find("Scene_"+(a+1)).transform.GetComponent<tk2dButton>().messageName = ("MoveToSceneFunc");
				if (GameObject.Find("Scene_"+(a+1)).transform.GetChild(1).transform.gameObject != null) {
					Destroy(GameObject.Find("Scene_"+(a+1)).transform.GetChild(1).transform.gameObject);
				}
			}
		}
	}
	
	void MoveToSceneFunc(int sceneNumber)
	{
		Application.LoadLevel(sceneNumber);
	}

	void GoToMainMenu(){

		Application.LoadLevel(1);
	}

	void ShowDialog()
	{
		dialogPreviousLevel.SetActive(true);
		S_H__BackButtons(false);
	}
	
	void HideDialog()
	{
		dialogPreviousLevel.SetActive(false);
		S_H__BackButtons(true);
	}
	
	void S_H__BackButtons(bool value)
	{
		// Covers Scene_1 through Scene_8, one button more than the unlock loops reach.
		for(int a =1; a<=8; a++){
			GameObject.Find("Scene_"+a).GetComponent <BoxCollider>().enabled = value;
		}
		GameObject.Find("home-button").GetComponent <BoxCollider>().enabled = value;
		GameObject.Find("sound-button").GetComponent <BoxCollider>().enabled = value;
	}
}
