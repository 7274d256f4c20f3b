/*
 * At Start, shakes this object with iTween by up to floatUpto along the axis key held in axis, "x"
 * by default.
 */
using UnityEngine;

public class Shaky : MonoBehaviour {

	public iTween.LoopType loopType;
	public iTween.EaseType EaseType = iTween.EaseType.linear;
	public float time = 1f;
	public float delay;
	public string axis = "x";
	public float floatUpto;
	// Use this for initialization
	void Start () {
		Shake ();
	}

	void Shake()
	{
		iTween.ShakePosition(gameObject, iTween.Hash("time", time, axis, floatUpto, "easeType", EaseType, "loopType", loopType, "delay", delay));
	}

}
