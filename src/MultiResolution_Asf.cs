using UnityEngine;

public class MultiResolution_Asf : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Forces a 9:16 portrait ratio whatever the screen is.
		Camera.main.aspect = 0.5625f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
