/*
 * Registers with ProjectManager at Start and shows or hides Indicator, both the object and its
 * SpriteRenderer. A null Indicator is ignored.
 */
using UnityEngine;

public class AfterAnimOnIndicator4 : MonoBehaviour {
	   public GameObject Indicator;
	// Use this for initialization
	void Start () {
		ProjectManager.ind = this;

			

	}

	public void OnIndicator()
	{
		if (Indicator != null) {
			Indicator.SetActive (true);
			Indicator.GetComponent<SpriteRenderer> ().enabled = true;
		}

	}
	public void OffIndicator()
	{
		if (Indicator != null) {
			Indicator.SetActive (false);
			Indicator.GetComponent<SpriteRenderer> ().enabled = false;}
	}
}
