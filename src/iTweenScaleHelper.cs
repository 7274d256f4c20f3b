using UnityEngine;

/// <summary>
/// Left disabled in the scene while its item is locked; once enabled, it scales its object to scale.
/// </summary>
public class iTweenScaleHelper : MonoBehaviour {

	public Vector3 scale = Vector3.one;
	public float time = 1f;
	public float delay;
	public iTween.LoopType loopType;

	void Start () {
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", scale, "time", time, "delay", delay, "looptype", loopType));
	}
}
