using UnityEngine;

/// <summary>
/// The click handler is empty, so a click logs nothing.
/// </summary>
public class GAMoreGames : MonoBehaviour {
	GoogleAnalyticsV4 obj;
	public string callName;
	// Use this for initialization
	void Start () {
	
	}
	
	public void OnClickedShowLog(){
	}
}
