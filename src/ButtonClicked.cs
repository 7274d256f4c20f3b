/*
 * Turns a 2D collider into a button: a touch that begins over it plays the press sound and, if
 * TragetObject is set, sends it SendMessageToTraget as a message name.
 */
using UnityEngine;
 
public class ButtonClicked : MonoBehaviour {
	
	public GameObject TragetObject;
	public string SendMessageToTraget;
	
	void Start () {
		Camera.main.transform.position = new Vector3 (0, 0, -10);

		LoadMainMenuAfterTime.purchasingAtMainMenu = true;

	}
	
	// Update is called once per frame
	void Update () {
		
		if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D(this.GetComponent<BoxCollider2D>()))
			
		{
			ProjectManager.PlaySound (SoundName.buttonpress, false, 0f);

			if (TragetObject != null) {
				TragetObject.SendMessage(SendMessageToTraget);
			}
			
		}
		
	}
	
}
