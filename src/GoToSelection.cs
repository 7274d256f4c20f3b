using UnityEngine;

public class GoToSelection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	
	void GoToSelectionScene()
	{
		// Loads build index 2, the selection scene, so this depends on the build scene order.
		Application.LoadLevel(2);
	}
}
