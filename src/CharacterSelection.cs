/*
 * Stores the chosen character index in ProjectManager, plays the ending celebration particles, and
 * loads the FirstAid scene three seconds later.
 */
using UnityEngine;
using System.Collections;

public class CharacterSelection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void Selected(int Index)
	{		
		Debug.Log(Index);
		ProjectManager.characterIndex=Index;
		StartCoroutine(WaitAndLoadScenePlayCompletionParticle(3,"FirstAid"));

	}

	IEnumerator WaitAndLoadScenePlayCompletionParticle(float waitTime, string nameOfScene)
	{
		ProjectManager.playparticles(Particle_name.Ending_celebrations);
		yield return new WaitForSeconds(waitTime);
		SceneLoader.LoadScene(nameOfScene);
	}

	public void StopAnim ()
	{
		// Removing the Animator stops its animation and leaves the object as last posed.
		Destroy (this.gameObject.GetComponent<Animator> ());
	}
}
