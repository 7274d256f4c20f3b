using UnityEngine;

/// <summary>
/// Keeps this object alive across scenes. FindObjectsOfType counts every instance, including this
/// one, so more than 1 means a copy is already kept and this one goes.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour {
	// Use this for initialization
	void Awake() {
		DontDestroyOnLoad(this.gameObject);
		if (FindObjectsOfType(typeof(DontDestroyOnLoad)).Length > 1) {
			Debug.Log("More than 1");
			Destroy(this.gameObject);
		}
	}
	// Update is called once per frame
	void Update() {
		
	}
}
