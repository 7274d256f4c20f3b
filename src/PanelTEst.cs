using UnityEngine;

public class PanelTEst : MonoBehaviour {
    public static PanelTEst instance;
    public bool isChildActive;
	// Use this for initialization
	void Start () {
        // Set in Start, not Awake; the last PanelTEst to start wins.
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
