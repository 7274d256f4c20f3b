/*
 * Sets this object's sprite to sp, or to the next entry of setOfSprites.
 */
using UnityEngine;

public class ChangeSprite : MonoBehaviour {
	public Sprite sp;
	public Sprite[] setOfSprites;

	private int current;
	// Use this for initialization
	void Start () {
	
	}
	public void Change()
	{
		this.gameObject.GetComponent<SpriteRenderer>().sprite=sp;
	}

	public void ChangeNextSprite()
	{
		// Starts at index 0 and advances one per call without wrapping, so a call past the last
		// entry throws IndexOutOfRangeException.
		this.gameObject.GetComponent<SpriteRenderer>().sprite = setOfSprites[current];
		current ++;
	}
	
}
