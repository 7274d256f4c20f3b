/*
 * Ends a scene: saves playerPrefsvalue as sceneIndex, plays the ending celebrations, and after
 * dealyTime seconds loads CharacterSelection with isFromGamePlay set, so that scene opens at scene
 * selection.
 */
using UnityEngine;
using System.Collections;

public class SceneEnded_Asf : MonoBehaviour {
    public bool CallNextSceneOnStart;
    public bool backButtonCall;
    public int playerPrefsvalue;
    public float dealyTime = 2f;
	
	void Start () {
        if (CallNextSceneOnStart)
        {
            SceneEnd();
        }
    }
    public void SceneEnd()
    {
        PlayerPrefs.SetInt("sceneIndex", playerPrefsvalue);   
        ProjectManager.playparticles(Particle_name.Ending_celebrations);

        Play();
    }
    public void Play()
    {
        // A back-button exit shortens the wait to 0.1 s, which also persists for later calls, and
        // calls MFX.StopAll when MFX exists.
        if (backButtonCall)
        {
            dealyTime = 0.1f;
            ProjectManager.BackButton = true;
            if (ProjectManager.MFX != null) ProjectManager.MFX.StopAll();
        }
    
        StartCoroutine(WaitAndLoad());
    }

    IEnumerator WaitAndLoad()
    {
        ProjectManager.isFromGamePlay = true;
        yield return new WaitForSeconds(dealyTime);

        SceneLoader.LoadScene("CharacterSelection");
    }
}
