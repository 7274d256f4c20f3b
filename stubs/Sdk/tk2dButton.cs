// Stand-in for the 2D Toolkit's tk2dButton: a touch that begins on the object's BoxCollider while the
// button is enabled sends messageName to targetObject.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";
	public Camera viewCamera;

	void Update()
	{
		if (Input.touchCount == 0 || Input.GetTouch(0).phase != TouchPhase.Began) return;
		Camera cam = viewCamera != null ? viewCamera : Camera.main;
		BoxCollider box = GetComponent<BoxCollider>();
		if (box != null && box.Holds(cam.ScreenToWorldPoint(Input.GetTouch(0).position)) && targetObject != null)
			targetObject.SendMessage(messageName);
	}
}
