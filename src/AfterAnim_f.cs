using UnityEngine;

public class AfterAnim_f : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void AfterAnim()
	
	{

	}

	/// <summary>
	/// Hooks called by animation events to play tool sounds without looping.
	/// </summary>
	public void After_AnimSpray(){
		ProjectManager.PlaySound (SoundName.spray,false);
	}

	public void After_Animbandage(){
		
		ProjectManager.PlaySound (SoundName.bandage,false);
	}
}
