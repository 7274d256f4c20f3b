/*
 * Loads build index levelnumber through SceneLoader after loadAfterTime seconds. The wait starts
 * at Start when changeOnStart is set, or from ChangeLevelOnClick; each call starts its own
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class WaitAndChangeLevel : MonoBehaviour {

    public int levelnumber;
    public bool changeOnStart;
    public float loadAfterTime;
    void Start()
    {
        if (changeOnStart)
        {
            StartCoroutine(ChangeLevel());   
        }
    }

    public IEnumerator ChangeLevel()
    {
        yield return new WaitForSeconds(loadAfterTime);
        SceneLoader.LoadScene(levelnumber);
    }
    void ChangeLevelOnClick()
    {
        StartCoroutine(ChangeLevel());
    }
}
