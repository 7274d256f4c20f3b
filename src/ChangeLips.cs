/*
 * Sets this object's sprite to either the laugh or the cry sprite on request.
 */
using UnityEngine;

public class ChangeLips : MonoBehaviour {
	public Sprite laugh;
	public Sprite cry;
	// Use this for initialization
	void Awake () {
	
	}
	public void Laugh()
	{
		this.gameObject.GetComponent<SpriteRenderer>().sprite= laugh;
	}
	public void Cry()
	{
		this.gameObject.GetComponent<SpriteRenderer>().sprite=cry;
	}
	
}
