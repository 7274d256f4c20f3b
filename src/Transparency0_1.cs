/*
 * Fades a sprite's alpha in fixed steps, taking one step per call to ZeroToOne or OneToZero or per
 * collision with a named object; a collision also destroys any OnIndicators object. Each step can
 * grow a bar's y scale by increaseAlphaBy while it is below 1. Reaching full opacity removes the
 * collider and rigidbody, and reaching zero destroys the object. Either end can send a message to
 * a target after a delay, and each frame it checks the Laser_Dust and Spray_Dust groups to
 * activate the next icon.
 */
using UnityEngine;
using System.Collections;

public class Transparency0_1 : MonoBehaviour {

	public Transparency transparencyFrom ;
	public float increaseAlphaBy = 0.2f;
	public float decreaseAlphaBy = 0.2f;
	float r,g,b;
	float a;
	public bool sendMessageOnCompletion;
	public float sendMessageAftertime = 0.5f;
	public GameObject target;
	public string message;	

	public bool hasBarController;
	public GameObject barController;

	public  bool checkCollision;
	public string checkCollisionWith;

	void Start () {
		r = this.gameObject.GetComponent<SpriteRenderer> ().color.r;
		g = this.gameObject.GetComponent<SpriteRenderer> ().color.g;
		b = this.gameObject.GetComponent<SpriteRenderer> ().color.b;
		a = this.gameObject.GetComponent<SpriteRenderer> ().color.a;
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (checkCollision) {
			if(col.gameObject.name == checkCollisionWith)
			{
				if(GameObject.Find("OnIndicators")!=null)
				{
					Destroy(GameObject.Find("OnIndicators"));
				}
				SetAlpha();
			}
		}
	}

	void SetAlpha()
	{
		if (transparencyFrom == Transparency.ZeroTo1) {
			ZeroToOne ();
		} else {
			OneToZero ();
		}
	}
	public void OneToZero()
	{
		HasBar ();	
		// Alpha is reread from the renderer before stepping, so colour changes made elsewhere
		// carry through; for example, 1.0 becomes 0.8 with the default step.
		a = this.gameObject.GetComponent<SpriteRenderer> ().color.a;
		this.gameObject.GetComponent<SpriteRenderer> ().color = new Color (r,g,b,a-decreaseAlphaBy);

		if (this.gameObject.GetComponent<SpriteRenderer> ().color.a <= 0f) {

			CheckAndActivateNextIxon();
			Destroy (this.gameObject);
			if (sendMessageOnCompletion) {
				// Run on the target, since this object's coroutines end with it.
				target.GetComponent<MonoBehaviour> ().StartCoroutine (OnCompletion ());		
			}
		}
	}
	public void CheckAndActivateNextIxon()
	{

		if (GameObject.Find ("Laser_Dust") != null) {
			// When the group is down to one child, the next icon is activated and the group
			// destroyed, so this branch cannot fire again.
			if(GameObject.Find("Laser_Dust").transform.childCount == 1)
			{
				ProjectManager.activateNextIcon.Activate();
				Destroy(GameObject.Find("Laser_Dust"));
			}
		}

		if (GameObject.Find ("Spray_Dust") != null) {
			if(GameObject.Find("Spray_Dust").transform.childCount == 1)
			{
				ProjectManager.StopSound(SoundName.spray);
				ProjectManager.activateNextIcon.Activate();
				Destroy(GameObject.Find("Spray_Dust"));
			}
		}
	}

	public void ZeroToOne()
	{			
		HasBar ();
		// Steps from the cached alpha rather than the renderer's current alpha, then stores the
		// result back into the cache.
		this.gameObject.GetComponent<SpriteRenderer> ().color = new Color (r,g,b,a+increaseAlphaBy);
		a = this.gameObject.GetComponent<SpriteRenderer> ().color.a;
		if (this.gameObject.GetComponent<SpriteRenderer> ().color.a >= 1f) {
			Destroy(this.gameObject.GetComponent<BoxCollider2D>());
			Destroy(this.gameObject.GetComponent<Rigidbody2D>());
			if (sendMessageOnCompletion) {
				StartCoroutine (OnCompletion ());		
			}
		}		
	}

	public void HasBar()
	{
		if (hasBarController) {
			if(barController.transform.localScale.y < 1f)
			{
				barController.transform.localScale = new Vector2(barController.transform.localScale.x,barController.transform.localScale.y + increaseAlphaBy) ;
			}
		}
	}

	IEnumerator OnCompletion()
	{
		yield return new WaitForSeconds (sendMessageAftertime);
			target.SendMessage (message);
			ResetValues ();
	}

	/// <summary>
	/// Resets the cached alpha to the fade's starting value, so a later pass starts over.
	/// </summary>
	void ResetValues()
	{
		if (transparencyFrom == Transparency.ZeroTo1) {
			a = 0f;
		} else {
			a = 1f;
		} 
	}


	void Update()
	{
		CheckAndActivateNextIxon ();
	}
}
