/*
 * On click, hides this sprite and steps through three gel sprites, showing each of the first two
 * for two seconds before the third.
 */
using UnityEngine;
using System.Collections;

public class OnclickSpriteChanger : MonoBehaviour {

	public GameObject[] gellSprites;
	
	IEnumerator OnMouseDown() {
		
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		
		gellSprites[0].SetActive(true);
		yield return StartCoroutine(Delay());
		gellSprites[0].SetActive(false);

		gellSprites[1].SetActive(true);
		yield return StartCoroutine(Delay());
		gellSprites[1].SetActive(false);

		gellSprites[2].SetActive(true);
		

	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(2.0f);
	}
	
}
