using UnityEngine;

public class MomSelector : MonoBehaviour {

    public GameObject[] momArray;
	// Use this for initialization
	void Awake () {
        // MomSelected is 1-based; a saved 1 activates momArray[0].
        int i = PlayerPrefs.GetInt("MomSelected") - 1;
        Debug.Log(i);
        momArray[i].SetActive(true);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
