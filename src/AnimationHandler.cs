/*
 * Handles a click on this object by sending the chosen lip animation and change time to
 * ProjectManager, playing the optional animation and hiding the indicator.
 */
using UnityEngine;
using System.Collections;

public class AnimationHandler : MonoBehaviour
{
	public GameObject TubeParent;
	public Animation myAnimations;
	public float animationDelayTime;
	public LipAnim selectAnimation;
	public float expressionChangeTime;
    
    public GameObject indicator;

    void OnMouseDown()
    {
        ProjectManager.LipsChanges(selectAnimation , expressionChangeTime);

        if (myAnimations != null)
        myAnimations.Play();

        StartCoroutine(Delay());
        if (indicator != null)
        {
            indicator .SetActive(false);
        }

    }

    IEnumerator Delay()
	{
		// After animationDelayTime seconds, turns off the tube's renderer and collider so it stops
		// drawing and taking clicks.
		yield return new WaitForSeconds(animationDelayTime);
		if (TubeParent != null)
		{
			TubeParent.GetComponent<SpriteRenderer>().enabled = false;
			TubeParent.GetComponent<BoxCollider2D>().enabled = false;
		}
	}
}
