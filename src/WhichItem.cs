/*
 * At Start, hides every item, then shows the item and plate for the AsfKey preference: circle 0,
 * heart 1, star 2. Any other value leaves all items hidden.
 */
using UnityEngine;

public class WhichItem : MonoBehaviour {

	public GameObject[] items;
	public GameObject[] plates;


	void Start () {

		ActivateItem();
	}

	void ActivateItem()
	{

		foreach(GameObject a in items)
		{
			a.SetActive(false);
		}

		switch (PlayerPrefs.GetString("AsfKey")) {

		case "circle":

			items[0].SetActive(true);
			plates[0].SetActive(true);
			break;
		case "heart":
			
			items[1].SetActive(true);
			plates[1].SetActive(true);
			break;
		case "star":
			items[2].SetActive(true);
			plates[2].SetActive(true);
			break;
		default:
			break;

		}
	}
}
