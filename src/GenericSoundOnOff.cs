/*
 * Applies and toggles the saved sound setting. IsSoundOn holds 1 when muted and 0, or nothing,
 * when sound plays. Start applies the volume, the button sprite and the music; SoundOnOff flips
 * the setting and saves it.
 */
using UnityEngine;

public class GenericSoundOnOff : MonoBehaviour {
	public Sprite[] OnOffSprites;

	void Start () {
    if(PlayerPrefs.GetInt("IsSoundOn")!= 1){
			AudioListener.volume = 1;
			this.gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites[0];
			PlayAudio();
		}
	 else{
			AudioListener.volume = 0;
			this.gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites[1];			
			if(ProjectManager.MFX != null){ProjectManager.MFX.StopAll();}
		}
	}


	void PlayAudio(){

		// Main menu music plays only in the scene named MainMenu, and gameplay music plays in
		// scene index 2 or later.
		if(Application.loadedLevelName == "MainMenu" && ProjectManager.MFX != null){
		ProjectManager.MFX.Play(SoundName.mainmenu,true);
		}
		if(Application.loadedLevel>=2 && ProjectManager.MFX != null){
			ProjectManager.MFX.Play(SoundName.gameplay,true);
		}
	}

	public void SoundOnOff(){		
		Debug.Log("SoundOnOff Clicked");
		// A missing key reads as 0, so the first press mutes.
		if(PlayerPrefs.GetInt("IsSoundOn")==0){			
			AudioListener.volume = 0;
			this.gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites[1];	
			if(ProjectManager.MFX != null){ProjectManager.MFX.StopAll();}
			PlayerPrefs.SetInt("IsSoundOn",1);
		}else{
			AudioListener.volume = 1;			
			PlayerPrefs.SetInt("IsSoundOn",0);
			this.gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites[0];	
			PlayAudio();
		}
		// Writes the setting to disk at once instead of waiting for a normal quit.
		PlayerPrefs.Save();
	}
}
