using UnityEngine;

/// <summary>
/// Plays this step's sound when the step starts; the step chain stops it when the step ends.
/// </summary>
public class PlaySoundofObject : MonoBehaviour {

	public SoundName soundName;
	public bool loop;

	void Start () {
		ProjectManager.PlaySound (soundName, loop);
	}

	public void StopSound()
	{
		ProjectManager.StopSound (soundName);
	}
}
