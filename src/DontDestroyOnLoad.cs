using UnityEngine;

/// <summary>
/// Keeps this object alive across scenes. The check is "more than 2" because FindObjectsOfType
/// counts every instance, including this one.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour {
	// Use this for initialization
	void Awake() {
		DontDestroyOnLoad(this.gameObject);
		if (FindObjectsOfType(typeof(DontDestroyOnLoad)).Length > 2) {
			Debug.Log("More than 1");
			Destroy(this.gameObject);
		}
	}
	// Update is called once per frame
	void Update() {
		
	}
}
