/*
 * Advances a sequence step: plays a completion particle at (-3, 0) and the sprinkle sound, stops
 * this object's PlaySoundofObject if it has one, hides CurrentObjectOff, and shows the next
 * object, indicator and collider, each only if assigned. With nextobjectcallonstart set, Start
 * runs this after 1.5 s.
 */
using UnityEngine;

public class NexTObjectToActivate : MonoBehaviour
{
	public GameObject NextObject;
	public GameObject NextIndicator;
	public GameObject NextCollider;
	public GameObject CurrentObjectOff;
	public bool nextobjectcallonstart;
	// Use this for initialization
	void Start ()
	{
		if (nextobjectcallonstart) {
			Invoke ("NextObjectActivateCall", 1.5f);
		}
	}
	
	public void NextObjectActivateCall ()
	{
			

		ProjectManager.play_at_pos (Particle_name.Task_Complition, new Vector2 (-3, 0));
		if (GetComponent<PlaySoundofObject> () != null) {
			GetComponent<PlaySoundofObject> ().StopSound ();
		}
		ProjectManager.PlaySound (SoundName.sprinkle, false, 0f);

		if (CurrentObjectOff != null) {
			CurrentObjectOff.SetActive (false);
		}

		if (NextObject != null) {
			NextObject.SetActive (true);
		}

		if (NextIndicator != null) {
			NextIndicator.SetActive (true);
		}

		if (NextCollider != null) {
			NextCollider.SetActive (true);
		}

	}
}
