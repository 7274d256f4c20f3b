/*
 * Keeps an inspector-filled list pairing SoundName ids with AudioSources, and plays or stops them
 * by looking up the matching entry. On Awake it registers itself as ProjectManager.MFX and
 * survives scene loads, so ProjectManager.PlaySound and StopSound route through it; PlaySound uses
 * the SoundName plus bool overload.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class SoundClass{
	public AudioSource soundClip;
	public SoundName id;
}

public class SoundManager : MonoBehaviour {

	[SerializeField]
	private List<SoundClass> Sounds;	

	void Awake()
	{
		ProjectManager.MFX = this;
		DontDestroyOnLoad (gameObject);
	}

	public void Play(SoundName n, float delayTime, bool isLoop)
	{
		SoundClass SC = Sounds.Find (s => s.id == n);
		SC.soundClip.PlayDelayed (delayTime);
		if (isLoop) {
			SC.soundClip.loop = true;		
		}
	}

	public void Play(SoundName n)
	{
		SoundClass SC = Sounds.Find (s => s.id == n);
		SC.soundClip.Play ();

	}

	public void Play(SoundName n, float delayTime)
	{
		SoundClass SC = Sounds.Find (s => s.id == n);
		SC.soundClip.PlayDelayed (delayTime);
	}

	/// <summary>
	/// The only overload that checks for a missing AudioSource on the found entry; loop is set to
	/// true when requested and otherwise left as it was.
	/// </summary>
	public void Play(SoundName n, bool isLoop)
	{
		SoundClass SC = Sounds.Find (s => s.id == n);
		if (SC.soundClip != null) {
			SC.soundClip.Play ();
		}
		if (isLoop && SC.soundClip != null) {
			SC.soundClip.loop = true;		
		}
	}

	public void Play(SoundName[] soundNames,bool isLoop, float delayTime)
	{
		foreach(SoundName sn in soundNames)
		{
			SoundClass SC = Sounds.Find (s => s.id == sn);
			SC.soundClip.PlayDelayed ( delayTime);
			if (isLoop) {
				SC.soundClip.loop = true;		
			}
		}
	}

	public void Play(SoundName[] soundNames, float delayTime)
	{
		foreach(SoundName sn in soundNames)
		{
			SoundClass SC = Sounds.Find (s => s.id == sn);
			SC.soundClip.PlayDelayed ( delayTime);				
		}
	}

	/// <summary>
	/// Unlike the other overloads, this one assigns loop directly, so passing false turns looping
	/// off for each listed sound.
	/// </summary>
	public void Play(SoundName[] soundNames, bool isLoop = false)
	{
		foreach(SoundName sn in soundNames)
		{
			SoundClass SC = Sounds.Find (s => s.id == sn);
			SC.soundClip.Play ();
			SC.soundClip.loop = isLoop;
		}
	}

	public void Play(SoundName[] soundNames)
	{
		foreach(SoundName sn in soundNames)
		{
			SoundClass SC = Sounds.Find (s => s.id == sn);
			SC.soundClip.Play ();			
		}
	}


	/// <summary>
	/// Restarts the sound only when it is not already playing, so repeated per-frame calls do not
	/// retrigger it.
	/// </summary>
	public void PlayInUpdate(SoundName n)
	{
		SoundClass SC = Sounds.Find (s => s.id == n);
		if (!SC.soundClip.isPlaying) {
			SC.soundClip.Play ();
		}

	}



	public void Stop(SoundName n)
	{
		SoundClass SC = Sounds.Find (s => s.id == n);
		SC.soundClip.Stop ();

	}

	public void Stop(SoundName[] n)
	{
		foreach (SoundName sn in n) {
			SoundClass SC = Sounds.Find (s => s.id == sn);
			SC.soundClip.Stop ();
				}
	}

	public void StopExcept(SoundName n)
	{
		List<SoundClass> sc = Sounds.FindAll (s => s.id != n);
		foreach (SoundClass s in sc) {
			if(s.id == n)
			{
				continue;
			}
			else
			{
				s.soundClip.Stop ();
			}
		}
	}

	/// <summary>
	/// Builds a keep-list from the first matching entry for each id, then stops every entry not in
	/// it.
	/// </summary>
	public void StopExcept(SoundName[] soundNames)
	{
		List<SoundClass> sounds = new List<SoundClass>();
		foreach(SoundName sn in soundNames)
		{
			SoundClass SC = Sounds.Find (s => s.id == sn);
			sounds.Add(SC);
		}

		foreach(SoundClass s in Sounds)
		{
			if(!sounds.Contains(s))
			{
				s.soundClip.Stop();
			}
		}
	}

	public void StopAll()
	{
		foreach(SoundClass sc in Sounds)
		{
			sc.soundClip.Stop();
		}
	}


	public AudioSource GetSound(SoundName n)
	{
		SoundClass SC = Sounds.Find (s => s.id == n);
		return SC.soundClip;
	}


}
