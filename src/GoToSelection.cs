using UnityEngine;

public class GoToSelection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	
	void GoToSelectionScene()
	{
		// Loads build index 3, so this depends on the build scene order.
		Application.LoadLevel(3);
	}
}
