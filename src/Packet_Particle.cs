/*
 * Registers itself with ProjectManager on Start and, when asked to play, moves under the Main
 * Camera and plays every listed particle system.
 */
using UnityEngine;

public class Packet_Particle : MonoBehaviour {

	public ParticleSystem[] particles;

	void Start () {
		ProjectManager.packetParticle = this;
	}

	public void PlayParticle()
	{
		Debug.Log ("PlayParticle");
		gameObject.transform.SetParent (GameObject.Find ("Main Camera").transform);
		foreach (ParticleSystem p in particles) {
			p.Play ();
		}
	}
}
