/*
 * When any 2D trigger enters, plays the drop sound and sets a lip expression chosen by msg. It
 * then deactivates the entering object and this one, activates ObjectToBeActivate, and hides the
 * sugar indicator sprite if assigned.
 */
using UnityEngine;

public class collisionDetector_Asf : MonoBehaviour {
	public GameObject ObjectToBeActivate;
	public GameObject SugarIndiactor;
	public string msg;
	void OnTriggerEnter2D (Collider2D other)
	{
		ProjectManager.PlaySound (SoundName.dragdrop, false, 0f);
		if (msg == "ouch") {
			ProjectManager.LipsChanges (LipAnim.Ouch,2);

		} else if (msg == "temp") {
			ProjectManager.LipsChanges (LipAnim.MouthOpen, 12);
	
		} else if (msg == "sad") {
			ProjectManager.LipsChanges (LipAnim.Sad, 14);


		}else {
			ProjectManager.LipsChanges (LipAnim.Smile,2);
		}
		other.gameObject.SetActive (false);
		if (ObjectToBeActivate != null) {
			ObjectToBeActivate.SetActive (true);
		}

		if (SugarIndiactor != null) {
			SugarIndiactor.GetComponent<SpriteRenderer> ().enabled = false;
		}
		this.gameObject.SetActive (false);

	}
}
