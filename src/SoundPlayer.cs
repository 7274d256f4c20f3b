/*
 * On Start it stops all managed sounds, then plays soundToPlay only when the stored IsSoundOn
 * value is not 1; in build index 1 it also starts a coroutine that restarts itself every 10
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class SoundPlayer : MonoBehaviour {

	public SoundName soundToPlay = SoundName.mainmenu;
	public bool loop;

	void Start () {
		if(ProjectManager.MFX != null)
			ProjectManager.MFX.StopAll ();
		if(PlayerPrefs.GetInt("IsSoundOn")!=1)
		{
			if (ProjectManager.MFX != null) {
				ProjectManager.MFX.Play (soundToPlay, loop);
			}
			if(Application.loadedLevel == 1)
			{				
				StartCoroutine(PlayMamaVOs());
			}
		}	
	}

	IEnumerator PlayMamaVOs()
	{		
		yield return new WaitForSeconds(10f);
		StartCoroutine(PlayMamaVOs());
	}
}
