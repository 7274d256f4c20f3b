/*
 * Blinks this object by toggling its SpriteRenderer, or its UI Image when there is no
 * SpriteRenderer, in an endless coroutine. The object stays hidden for 1 to 2 seconds and shown
 * for 0.4 to 0.6 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Eye_Blinking : MonoBehaviour {
	void OnEnable(){
		
		// Deactivating a GameObject stops its coroutines, so each enable starts a fresh loop.
		StartCoroutine(Eye_Blink());
	}
	
	
	public IEnumerator Eye_Blink()
	{ 
		while(true){			
			if(this.gameObject.GetComponent<SpriteRenderer>()!=null){
				if(this.gameObject.GetComponent<SpriteRenderer>().enabled==false){
					yield return new WaitForSeconds(Random.Range(1f,2f));
					this.gameObject.GetComponent<SpriteRenderer>().enabled=true;
				}
				else{
					yield return new WaitForSeconds(Random.Range(0.4f,0.6f));
					this.gameObject.GetComponent<SpriteRenderer>().enabled=false;
				}
			}
			else{
				// With neither component present, GetComponent returns null and this throws.
				if(this.gameObject.GetComponent<Image>().enabled==false){
					yield return new WaitForSeconds(Random.Range(1f,2f));
					this.gameObject.GetComponent<Image>().enabled=true;
				}else{
					yield return new WaitForSeconds(Random.Range(0.4f,0.6f));
					this.gameObject.GetComponent<Image>().enabled=false;
				}
			}
		}
	}
}
