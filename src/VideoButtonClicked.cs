/*
 * Opens and closes the watch-video dialog by moving the main camera. ShowDialgoueBox raises the
 * camera to the dialog area, activates WatchVideoOrBuy and points its watch video button at this
 * object's parent; CloseDialgoueBox reverses the camera move and hides that parent.
 */
using UnityEngine;

public class VideoButtonClicked : MonoBehaviour {
	/// <summary>
	/// Matches the camera position Data.PremiumPurchased restores.
	/// </summary>
	Vector3 cameraHomePosition = new Vector3(0f,0f,-10f);

	public void ShowDialgoueBox()
	{
		Camera.main.transform.position = new Vector3 (0, 19.81f, -10f);
		if(Application.loadedLevelName == "CharacterSelection")
		{
			// The CharacterSelection home button stops taking taps while the dialog is up;
			// CloseDialgoueBox turns it back on.
			GameObject.Find("home").GetComponent<BoxCollider2D>().enabled = false;
		}
		// GameObject.Find returns only active objects, so an inactive handler skips this.
		if (GameObject.Find ("WatchVideoHandler") != null) {
			// The dialog is activated first, because the following GameObject.Find calls see only
			// active objects.
			GameObject.Find ("WatchVideoHandler").transform.Find("WatchVideoOrBuy").gameObject .SetActive (true);
			GameObject.Find ("WatchVideoOrBuy").transform.Find("watch video button").GetComponent<tk2dButton>().targetObject = transform.parent.gameObject;
			GameObject.Find ("WatchVideoOrBuy").transform.Find("watch video button").GetComponent<tk2dButton>().viewCamera = Camera.main;
				}
	}
	public void CloseDialgoueBox()
	{
		if(Application.loadedLevelName == "CharacterSelection")
		{
			GameObject.Find("home").GetComponent<BoxCollider2D>().enabled = true;
		}
		Camera.main.transform.position = cameraHomePosition;
		gameObject.transform.parent.gameObject.SetActive (false);
	}
}
