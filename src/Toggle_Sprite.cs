/*
 * Flips an Image or SpriteRenderer to spritesToToggle[1] and back to [0] in an endless loop. Each
 * change waits onOffAfterTime, and an AudioSource, if present, plays after each return to [0].
 * With a delay of 1, each cycle takes 2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Toggle_Sprite : MonoBehaviour {

public Sprite[] spritesToToggle;
public bool onOffRandomly=false;
[Range(0f,5f)]public float onOffAfterTime=1f;
public float minRange=1f,maxRange =3f;
void OnEnable(){
	// When onOffRandomly is set, each enable overwrites the delay with a random value between
	// minRange and maxRange. The Range attribute limits only the inspector slider.
	if(onOffRandomly)
	onOffAfterTime=Random.Range(minRange,maxRange);
	StartCoroutine(Toggle());
}

public IEnumerator Toggle () {
	while(true){
		yield return new WaitForSeconds(onOffAfterTime);
	// Checked every cycle. The Image path runs when there is no SpriteRenderer.
	if(this.gameObject.GetComponent<SpriteRenderer>()==null){
		this.gameObject.GetComponent<Image>().sprite=spritesToToggle[1];
		yield return new WaitForSeconds(onOffAfterTime);
		this.gameObject.GetComponent<Image>().sprite=spritesToToggle[0];
		if(this.gameObject.GetComponent<AudioSource>()!=null){
			this.gameObject.GetComponent<AudioSource>().Play();
		}
	}
	else{
		this.gameObject.GetComponent<SpriteRenderer>().sprite=spritesToToggle[1];
		yield return new WaitForSeconds(onOffAfterTime);
		this.gameObject.GetComponent<SpriteRenderer>().sprite=spritesToToggle[0];
		if(this.gameObject.GetComponent<AudioSource>()!=null){
			this.gameObject.GetComponent<AudioSource>().Play();
		}
	}
	}
}

}
