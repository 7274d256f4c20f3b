/*
 * Changes the mom's lip sprite by LipAnim value, either permanently or for a set time before
 * returning to lips[0]. Start registers this instance as ProjectManager.LipsChange.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MomyAnimationController : MonoBehaviour
{
    public GameObject lipExpression;
    public Sprite[] lips;

    void Start()
    {
        ProjectManager.LipsChange = this;
    }
  
    public IEnumerator ChangeExpression(LipAnim lipAnim, float animtime)
    {
        // The enum value indexes lips directly, so lips needs eight sprites in LipAnim declaration
        // order, with Smile at index 0 as the resting lips.
        lipExpression.GetComponent<SpriteRenderer>().sprite = lips[(int)lipAnim];
        yield return new WaitForSeconds(animtime);
        lipExpression.GetComponent<SpriteRenderer>().sprite = lips[0];
    }

    public void MommyChangeExpression(LipAnim lipAnim, float animtime)
    {
        StartCoroutine(ChangeExpression(lipAnim,animtime));
    }

    public void ChangeLipAnim(LipAnim lipAnim)
    {
        lipExpression.GetComponent<SpriteRenderer>().sprite = lips[(int)lipAnim];

    }
}

public enum LipAnim
{
    Smile,
    Where,
    Hungry,
    Sleep,
    OuchAfterCrying,
    Ouch,
    Sad,
    MouthOpen
}
