/*
 * Marker sprite that registers in ProjectManager.indicator at Start; callers show it at a point or
 * hide it by toggling only the SpriteRenderer, so the object stays active.
 */
using UnityEngine;

public class Indicator : MonoBehaviour {

	// Use this for initialization
	void Start () {

		ProjectManager.indicator = this; 
	}

	public void SetActiveAtPos(Vector2 pos)
	{
		SetActive(true);
		gameObject.transform.position = pos;
	}

	public void SetActive(bool value)
	{
		gameObject.GetComponent<SpriteRenderer>().enabled= value;
	}

	public void OnIndicator()
	{

		gameObject.GetComponent<SpriteRenderer>().enabled= true;

	}

	public void OffIndicator()
	{

		gameObject.GetComponent<SpriteRenderer>().enabled= false;

	}
}
