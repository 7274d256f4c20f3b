/*
 * Shows the baby variant that matches the saved MomSelected index.
 */
using UnityEngine;

public class BABYSpriteChanger : MonoBehaviour
{
    public GameObject[] BabyChanger;

    void Start()
    {
        // The preference is 1-based: a value of 1 activates element 0.
        BabyChanger[PlayerPrefs.GetInt("MomSelected") - 1].SetActive(true);
    }
    void Update()
    {

    }
}
