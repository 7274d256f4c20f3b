/*
 * On a touch that begins on this object's BoxCollider2D, shows and animates Baby, hides indicator,
 * and activates ultraSoundResult after waitTime seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UltraSoundResult : MonoBehaviour
{
	public GameObject indicator;
	public GameObject Baby;
	public GameObject ultraSoundResult;
	public float waitTime;
	// Update is called once per frame
	void Update ()
	{

		// Checked every frame, so each new tap on the collider starts another delayed activation.
		if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D (GetComponent<BoxCollider2D> ())) {
						print ("Dragging Started");
						Baby.GetComponent<SpriteRenderer> ().enabled = true;
						Baby.GetComponent<Animator> ().enabled = true;
						
						indicator.SetActive(false);
				
						StartCoroutine (StartUltraSoundResultObject ());
	
				}
	
	}
	IEnumerator StartUltraSoundResultObject(){
		yield return new WaitForSeconds (waitTime);
		ultraSoundResult.SetActive (true);
	}
}
