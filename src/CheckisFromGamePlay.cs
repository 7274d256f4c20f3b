/*
 * Picks the opening panel: after a finished scene, where SceneEnded_Asf sets isFromGamePlay, it
 * goes straight to scene selection; otherwise it starts at mom selection.
 */
using UnityEngine;

public class CheckisFromGamePlay : MonoBehaviour
{
    public GameObject BabySelection;
    public GameObject SceneSelection;
    public GameObject MomSelection;
    void Start()
    {
        if (ProjectManager.isFromGamePlay)
        {
            SceneSelection.SetActive(true);
            BabySelection.SetActive(false);
            MomSelection.SetActive(false);
            // Cleared so that only one return per finished scene skips ahead.
            ProjectManager.isFromGamePlay = false;
        }
        else {
            SceneSelection.SetActive(false);
            BabySelection.SetActive(false);
            MomSelection.SetActive(true);
        }
    }
    void Update()
    {

    }
}
