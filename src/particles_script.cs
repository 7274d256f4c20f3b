using UnityEngine;

/// <summary>
/// Keeps one ParticleSystem for each Particle_name, in the enum's order, and registers itself in
/// ProjectManager.particles so that the static particle calls reach it. Survives scene loads.
/// </summary>
public class particles_script : MonoBehaviour {

	public ParticleSystem[] particles;

	void Awake()
	{
		ProjectManager.particles = this;
		DontDestroyOnLoad (gameObject);
	}

	public void Play(Particle_name p)
	{
		particles [(int)p].Play ();
	}

	public void Stop(Particle_name p)
	{
		particles [(int)p].Stop ();
	}

	public void PlayParticleAtPos(Vector2 pos, Particle_name p)
	{
		particles [(int)p].transform.position = pos;
		Play (p);
	}
}
