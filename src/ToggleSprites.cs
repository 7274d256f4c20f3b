/*
 * Swaps the sprite on a SpriteRenderer or UI Image to a random entry from spritesToToggle on a
 * timer, or, when OnOffOnClick is set, toggles the renderer on click instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ToggleSprites : MonoBehaviour {


	public Sprite[] spritesToToggle;


	public bool onOffRandomly;
	public bool OnOffOnClick;
	[Range(0,5)]
	public float toggleAfterTime = 1f;
	public float minRange = 0.2f;
	public float maxRange = 0.8f;

	void OnEnable()
	{
		if(onOffRandomly)
		{
			// Picks one delay per enable between minRange and maxRange, for example 0.2 to 0.8 s
			// by default; that delay then stays fixed for the loop.
			toggleAfterTime = UnityEngine.Random.Range(minRange,maxRange);
		}
		if(!OnOffOnClick)
		{
			StartCoroutine(ChangeSprite());
		}
	}

	public IEnumerator ChangeSprite()
	{

		while(true)
		{
			if(this.gameObject.GetComponent<SpriteRenderer>() != null)
			{
				this.gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[UnityEngine.Random.Range(0,spritesToToggle.Length)];			
				yield return new WaitForSeconds(toggleAfterTime);
				
			}
			else
			{
				this.gameObject.GetComponent<Image>().sprite = spritesToToggle[UnityEngine.Random.Range(0,spritesToToggle.Length)];			
				yield return new WaitForSeconds(toggleAfterTime);
			}
			// Each cycle therefore lasts toggleAfterTime plus 0.3 s, for example 1.3 s with the
			// default.
			yield return new WaitForSeconds(0.3f);
		}
	}
	
	public void OnClickSpriteOnOff()
	{
		if(this.gameObject.GetComponent<SpriteRenderer>() != null)
		{
			if(!this.gameObject.GetComponent<SpriteRenderer>().enabled)
			{
				this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
			}
			else
			{
				this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			}
		}
		
	}


}
