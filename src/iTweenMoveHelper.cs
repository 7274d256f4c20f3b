using UnityEngine;

/// <summary>
/// Left disabled in the scene; once a script enables it, it moves its object to position.
/// </summary>
public class iTweenMoveHelper : MonoBehaviour {

	public Vector3 position;
	public float time = 1f;
	public float delay;
	public iTween.LoopType loopType;

	void Start () {
		iTween.MoveTo (gameObject, iTween.Hash ("position", position, "time", time, "delay", delay, "looptype", loopType));
	}
}
