/*
 * Reveals the tray heart, removes the cut animation, slides this object away over two seconds,
 * then activates the next icon.
 */
using UnityEngine;

public class HeartBack : MonoBehaviour {

	void NextIcon()
	{
		ProjectManager.activateNextIcon.Activate();
	}
	
	void MovePlateActivateHeartDestroyHeartCutAnim()
	{
		GameObject.Find ("tray heart").GetComponent <SpriteRenderer> ().enabled = true;
		Destroy (GameObject.Find ("HeartCutAnim"));
		iTween.MoveTo (gameObject, new Vector2 (-11f, -3.39f), 2.0f);
		Invoke ("NextIcon", 2.0f);

	}
}
