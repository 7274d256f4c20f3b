/*
 * Fires Animator triggers by parameter name to start or stop an animation, either on Start with a
 * timed stop or on a collision with an object of a given name.
 */
using UnityEngine;
using System.Collections;

public class StartStopAnimation : MonoBehaviour {


	public string startParameterName;
	public string stopParameterName;

	[SerializeField]
	bool OnCollisionStartAnimation;
	[SerializeField]
	bool OnCollisionStopAnimation;
	[SerializeField]
	string nameCheckForCollision;

	public bool autoStopAnim;
	public float stopAutoAnimAfterTime = 5f; 

	void Start()
	{
		if (autoStopAnim) {
			StartAnimation();
			// Invoke calls StopAnimation by name after the delay, for example 5 s with the
			// default.
			Invoke("StopAnimation",stopAutoAnimAfterTime);		
		}
	}
	
	public void StartAnimation()
	{
		this.gameObject.GetComponent<Animator>().SetTrigger(startParameterName);
	}

	public void StopAnimation()
	{
		this.gameObject.GetComponent<Animator>().SetTrigger(stopParameterName);
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.name == nameCheckForCollision) {
			// Start takes priority when both flags are set.
			if (OnCollisionStartAnimation) {
				StartAnimation ();
			}
			else if (OnCollisionStopAnimation) {
				StopAnimation ();
			}
		}
	}

	/// <summary>
	/// Waits a second, activates the next icon, then flips the flags so the next matching collision
	/// stops the animation instead of starting it.
	/// </summary>
	IEnumerator ActivateNextIcon()
	{		
		yield return new WaitForSeconds(1f);
		ProjectManager.activateNextIcon.Activate ();
		OnCollisionStopAnimation = true;
		OnCollisionStartAnimation = false;
	}
	IEnumerator ActivateNextIcon2()
	{		
		yield return new WaitForSeconds(1f);
		ProjectManager.activateNextIcon.Activate ();
		Destroy (this.gameObject);
	}

	void StartDepthMask() {
		GameObject.Find ("DepthMask").GetComponent<iTweenMoveHelper> ().enabled = true;
	}

	void OnDisable()
	{
	}
}
