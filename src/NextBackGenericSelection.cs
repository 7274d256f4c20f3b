/*
 * Pages through the item objects with Next and Back buttons, showing one item at a time and hiding
 * the button at either end. Clicking an item either swaps a placed sprite or shows a single hair
 * object, then messages the target. Place and CloseDialog hide the dialog, and CloseDialog can
 * also send a configured message.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NextBackGenericSelection : MonoBehaviour {

	public GameObject[] items;
	public GameObject NextBtn;
	public GameObject BackBtn;
	public GameObject DialogBox;
	public bool onCloseSendMessage;
	public string message;
	public GameObject target;
	public Sprite[] sprites;
	public string messageOnItemClicked;

	public string toFindPlacedObject;
	public GameObject[] hairs;

	/// <summary>
	/// Starts at 1, so the first Next shows items[2] and the first Back shows items[0]; reaching
	/// index 0 or items.Length-1 hides the matching button.
	/// </summary>
	int index = 1 ;

	void Start () {	
	}

	IEnumerator WaitVO()
	{
		yield return new WaitForSeconds(2f);
		yield return new WaitForSeconds(10f);
		StartCoroutine (WaitVO ());
	}

	void Place()
	{
		ProjectManager.packetParticle.PlayParticle ();
		SceneLoader.SceneCompletedUpdateSelectionScene ();
		SetAllFalsePlaced ();
		// Cleared first so that CloseDialog below skips sending its message.
		onCloseSendMessage = false;
		CloseDialog ();
	}
	void CloseDialog()
	{
		DialogBox.SetActive (false);
		if (onCloseSendMessage) {
			target.SendMessage (message);
		}
	}
	void Next()
	{
		BackBtn.SetActive (true);
		index++;
		SetAllFalse ();
		items [index].SetActive (true);
		if (index == items.Length-1) {
			NextBtn.SetActive(false);
		}
	}
	
	void Back()
	{
		NextBtn.SetActive (true);
		index--;
		SetAllFalse ();
		items [index].SetActive (true);
		if (index == 0) {
			BackBtn.SetActive(false);
		}
	}
	
	void SetAllFalse()
	{
		foreach (GameObject g in items) {
			g.SetActive (false);
		}
	}
	void SetAllFalsePlaced()
	{
	}

	void SetAllFalsePlacedHairs()
	{
		foreach (GameObject g in hairs) {
			g.SetActive(false);
		}
	}
	
	void ItemClicked(int Index)
	{
		ProjectManager.packetParticle.PlayParticle ();
		GameObject.Find (toFindPlacedObject).GetComponent<SpriteRenderer> ().sprite = sprites [Index];
		target.SendMessage (messageOnItemClicked);
	}
	
	void HairItemClicked(int Index)
	{
		ProjectManager.complParticle.PlayParticle ();
		SetAllFalsePlacedHairs ();
		hairs [Index].SetActive (true);
		target.SendMessage (message);
	}
}
