/*
 * Once this sprite becomes visible, plays the ending particles and loads SceneSelection three
 * seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckAndGo : MonoBehaviour {

	private bool forOnce = true;

	void Update () {
		if (gameObject.GetComponent<SpriteRenderer> ().enabled) {
			StartCoroutine (WaitAndLoadScenePlayCompletionParticle (3f,"SceneSelection"));
		}			
	}

	private IEnumerator WaitAndLoadScenePlayCompletionParticle(float waitTime,string nameOfScene)
	{
		// Update starts this coroutine every frame while the sprite shows, and the flag lets only
		// the first run act.
		if (forOnce) {
			forOnce = false;

			ProjectManager.playparticles (Particle_name.Ending_celebrations);
			yield return new WaitForSeconds (waitTime);
			SceneLoader.LoadScene (nameOfScene);
		}
	}

}
