/*
 * Sets one of three triggers on this object's Animator: StartTransparency255, StartTransparency0
 * or DefaultState.
 */
using UnityEngine;

public class ColorController : MonoBehaviour {

	public void StartTransparency()
	{
		this.gameObject.GetComponent<Animator>().SetTrigger("StartTransparency255");
	}

	public void StopTransparency()
	{
		print ("Triggered");
		this.gameObject.GetComponent<Animator>().SetTrigger("StartTransparency0");
	}

	public void SetDefault()
	{
		this.gameObject.GetComponent<Animator>().SetTrigger("DefaultState");
	}

}
