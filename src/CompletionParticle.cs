/*
 * Persists across scenes, registers with ProjectManager, and plays every child's ParticleSystem,
 * optionally after moving to a given position. When treatmentCompleted is set, it also updates the
 * selection scene via SceneLoader and shows that object. After 0.5 seconds it sets
 * ProjectManager.isFromGamePlay, and after 3 more seconds it hides the object and loads scene 2.
 */
using UnityEngine;
using System.Collections;

public class CompletionParticle : MonoBehaviour {
	public GameObject treatmentCompleted;
	// Use this for initialization
	void Start () {
		ProjectManager.complParticle = this;
		DontDestroyOnLoad(this.gameObject);
	}

	public void PlayParticleAtPos(Vector2 pos){
		this.gameObject.transform.position=pos;
		PlayParticle();
	}

	public void PlayParticle(){
		for(int i=0;i<this.gameObject.transform.childCount;i++){
			// Every child needs a ParticleSystem; otherwise GetComponent returns null and Play
			// throws.
			this.gameObject.transform.GetChild(i).transform.GetComponent<ParticleSystem>().Play();
		}
		StartCoroutine(Wait());
	}

	IEnumerator Wait()
	{
		if(treatmentCompleted!=null)
		{
			SceneLoader.SceneCompletedUpdateSelectionScene();
			treatmentCompleted.SetActive(true);
			yield return new WaitForSeconds(0.5f);	
			ProjectManager.isFromGamePlay=true;
			yield return new WaitForSeconds(3f);
			treatmentCompleted.SetActive(false);
			SceneLoader.LoadScene(2);		
		}
	}
}
