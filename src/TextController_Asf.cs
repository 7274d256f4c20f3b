/*
 * Counts a label up every 0.1 s, then hides TextOn and shows it again 0.5 s later. After 1 s more,
 * it ends the scene when msg is "sugar" or otherwise advances to the next object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextController_Asf: MonoBehaviour {
	public int limit;
	public int start;
	public string msg;
	public GameObject TextOn;
	public Text text; 

	void Start()
	{
		TextOn.SetActive (true);
		CallToShowText ();
	}

	public void CallToShowText()
	{
		StartCoroutine ("WaitForText");
	}



	IEnumerator WaitForText ()
	{
		// For example, start 0 and limit 3 show 0, 1 and 2. Because start itself is incremented, a
		// second call finds start equal to limit and does nothing.
		while (start<limit) {
			
			text.text = start.ToString();	
			start++;
			yield return new WaitForSeconds (0.1f);
			if (start == limit) {
				TextOn.SetActive (false);
				Invoke ("LastTextOnOff", 0.5f);
			}


		}	
	}

	private void LastTextOnOff()
	{
		TextOn.SetActive (true);
		Invoke ("CallNextObject", 1f);

	}
		
		
			
	private void CallNextObject()
	{
		if (msg == "sugar") {
			GetComponent<PlaySoundofObject> ().StopSound ();
			GetComponent<SceneEnded_Asf> ().SceneEnd ();
		} else {
			GetComponent<NexTObjectToActivate> ().NextObjectActivateCall ();
			TextOn.SetActive (false);
		}
	}
}
