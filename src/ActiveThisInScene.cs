/*
 * Registers with ProjectManager at Start. Unless ads were removed, false hides this object and
 * true asks the Check Links object to run CheckNow.
 */
using UnityEngine;

public class ActiveThisInScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ProjectManager.activeInScene=this;
	}
	
	public void ActivateThisObject(bool value)
	{
		if (!ProjectManager.isRemoveAdsPurchased())
		{
			if(!value){
				this.gameObject.SetActive(false);
			}
			else
			{
				GameObject.Find("Check Links").GetComponent<CheckLink>().SendMessage("CheckNow");
			}			
		}

	}

	void Update(){

			// Checked every frame, so in any scene other than index 1 the object hides itself.
			if(Application.loadedLevel!=1){
				ActivateThisObject(false);
			}
	}
	
}
