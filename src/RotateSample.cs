/*
 * Endlessly rocks the object around x by xAngle turns (0.25 is 90 degrees), using iTween.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour
{
	[Range(0f, 1f)]
	public float xAngle = 0.25f;

	void Start ()
	{
		iTween.RotateBy(gameObject, iTween.Hash("x", xAngle, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}
