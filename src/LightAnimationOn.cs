/*
 * Sets the video button preference, enables a tk2d button one second after start, and provides
 * handlers that start the animator, hide an indicator, and stop breath or ECG sounds.
 */
using UnityEngine;

public class LightAnimationOn : MonoBehaviour {
    public GameObject LightClick;
	public GameObject indicator;

	void Start () {
        PlayerPrefs.SetInt("VideoButton", 1);
        Invoke("OnLight", 1);

    }

    void OnLight()
    {
        if (LightClick != null)
        {
            LightClick.GetComponent<tk2dButton>().enabled = true;

        }
    }

    void AnimationOn()
    {
        GetComponent<Animator>().enabled = true;
		indicator.SetActive(false);
	}

    void breathsoundoff()
    {
        ProjectManager.StopSound(SoundName.breath);
    }
    void SoundOffEcg()
    {
        ProjectManager.StopSound(SoundName.ecg);
    }
}
