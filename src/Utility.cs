using UnityEngine;

/// <summary>
/// Touch helpers for the drag and tap scripts; positions are world points through Camera.main.
/// </summary>
public class Utility {

	public static bool isTouched()
	{
		return Input.touchCount > 0;
	}

	/// <summary>
	/// With no touch i, gives Canceled, which is neither Began, Moved nor Ended.
	/// </summary>
	public static TouchPhase getTouched_Phase2D(int i)
	{
		if (Input.touchCount > i) {
			return Input.GetTouch (i).phase;
		}
		return TouchPhase.Canceled;
	}

	/// <summary>
	/// A tool whose collider is not there yet is not touched.
	/// </summary>
	public static bool isClicked_2D(BoxCollider2D collider)
	{
		return isTouched () && collider != null && collider.OverlapPoint (getPositionVector2 ());
	}

	/// <summary>
	/// Uses mousePosition, which keeps the last touch's place between touches.
	/// </summary>
	public static Vector2 getPositionVector2()
	{
		return Camera.main.ScreenToWorldPoint (Input.mousePosition);
	}
}
