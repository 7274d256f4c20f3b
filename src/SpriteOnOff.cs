/*
 * Blinks the SpriteRenderer, or the UI Image when there is no SpriteRenderer, from each enable
 * onward. When OnOffOnClick is set it does not blink and instead toggles the sprite on each click.
 * With onOffRandomly, the off time is drawn once per enable, between minRange and maxRange.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpriteOnOff : MonoBehaviour {

    public bool onOffRandomly;
    public bool OnOffOnClick;
    [Range(0,5)]
    public float onOffAfterTime = 1f;
    public float minRange = 0.2f;
    public float maxRange = 0.8f;
    void OnEnable()
    {
        if (onOffRandomly)
            onOffAfterTime = Random.Range(minRange,maxRange);
        if (!OnOffOnClick)
            StartCoroutine (ChangeSprite ());
    }
    /// <summary>
    /// Each pass shows a hidden renderer and then waits 0.3 s, or hides a visible one and waits
    /// onOffAfterTime plus 0.3 s. With onOffAfterTime 1, the object is visible for 0.3 s and hidden
    /// for 1.3 s in each cycle.
    /// </summary>
    public IEnumerator ChangeSprite()
    {
        while (true){
            if (gameObject.GetComponent<SpriteRenderer>() != null){
                    if(!gameObject.GetComponent<SpriteRenderer>().enabled){
                        gameObject.GetComponent<SpriteRenderer>().enabled = true;
                    }else{
                        gameObject.GetComponent<SpriteRenderer>().enabled = false;  
                        yield return new WaitForSeconds(onOffAfterTime);
                    }
            }else{
                if(!gameObject.GetComponent<Image>().enabled){
                    gameObject.GetComponent<Image>().enabled = true;
                }else{
                    gameObject.GetComponent<Image>().enabled = false;  
                    yield return new WaitForSeconds(onOffAfterTime);
                }
            }
            yield return new WaitForSeconds (0.3f);
        }

    }

    public void OnClickSpriteOnOff()
    {
        ProjectManager.PlaySound(SoundName.flashlightSwitch, false, 0f);

        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            if (!gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = true; 
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = false; 
            }
        }
       
    }

}
