/*
 * While this object is enabled, the back button's tk2dButton and BoxCollider are off, and so are
 * the tk2dButtons on the objects named chosni icon and toys basket. Disabling this object turns
 * them back on.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

	public GameObject backButton;
	void OnEnable () {
		Debug.Log("Inside OnEnable");
		backButton.GetComponent<tk2dButton>().enabled = false;
		backButton.GetComponent<BoxCollider>().enabled=false;
		// GameObject.Find returns only active objects, so both named objects must be active at
		// this point.
		GameObject.Find("chosni icon").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("toys basket").GetComponent<tk2dButton>().enabled = false;
	}
	
	void OnDisable(){
		Debug.Log("Inside OnEnable");
		backButton.GetComponent<tk2dButton>().enabled = true;
		backButton.GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("chosni icon").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("toys basket").GetComponent<tk2dButton>().enabled = true;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
