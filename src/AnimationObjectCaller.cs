/*
 * Toggles scene objects during a treatment sequence: showing or hiding the injection, enabling
 * iTweenMoveHelper on the injection and both chords, and on sheet close swapping both children for
 * the folded baby before the scene ends. Its private methods can be reached by name, as
 * ButtonClicked does with SendMessage.
 */
using UnityEngine;

public class AnimationObjectCaller : MonoBehaviour {

	public GameObject Boy;
	public GameObject Girl;
	public GameObject injection;
	public GameObject chord1;
	public GameObject chord2;
	public GameObject sheetindicator;
	public GameObject FoldedBaby;


	private void InjectionCaller()
	{
		injection.SetActive (true);
	}

	private void MedicineOff(){
		injection.SetActive (false);
	}

	private void SheetClose()
	{
		injection.SetActive (true);
		Boy.SetActive (false);
		Girl.SetActive (false);
		FoldedBaby.SetActive (true);

		GetComponent<Renderer> ().enabled = false;
		GetComponent<BoxCollider2D> ().enabled = false;

		sheetindicator.SetActive (false);
		GetComponent<SceneEnded_Asf> ().SceneEnd ();

	}

	private void ItweenOfChords()
	{
		injection.GetComponent<iTweenMoveHelper> ().enabled = true;
		chord1.GetComponent<iTweenMoveHelper> ().enabled = true;
		chord2.GetComponent<iTweenMoveHelper> ().enabled = true;
	}

}
