/*
 * Drives a blood pressure cuff and a blood sample step. Each cuff press plays a sound and the ouch
 * lips, shows frame 1 for 0.2 s, and runs the needle animator for 0.2 s. Once four presses are
 * counted, frame 2's collider is disabled and NexTObjectToActivate advances the sequence. The
 * blood sample shows for 5 s, then the sequence advances and this object hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickEvents_Asf : MonoBehaviour
{
	public GameObject niddle;
	public GameObject Bpframe1;
	public GameObject Bpframe2;
	public GameObject bloodsample;
	/// <summary>
	/// Presses of this cuff; a new visit starts again from zero.
	/// </summary>
	int counter = 0;


	private void BpClicked()
	{
		counter++;
		ProjectManager.PlaySound (SoundName.B_P, false, 0f);
		ProjectManager.LipsChanges (LipAnim.Ouch, 0.5f);
		Bpframe1.SetActive (true);
		Bpframe2.SetActive (false);
		BpNiddleAnimationOn ();
		Invoke ("BpFrameOnOff", 0.2f);
	}

	private void BpNiddleAnimationOn()
	{
		niddle.GetComponent<Animator> ().enabled = true;
		Invoke ("BpNiddleAnimationOff",0.2f);
	}

	private void BpNiddleAnimationOff()
	{
		niddle.GetComponent<Animator> ().enabled = false;
		// Checked 0.2 s after each press; at 4 the count resets and the collider is switched off,
		// so further presses stop.
		if (counter == 4) {
			counter = 0;
			Bpframe2.GetComponent<BoxCollider2D> ().enabled = false;
			Invoke ("CallNextItem", 0.5f);
		}
	}

	private void BpFrameOnOff()
	{
		Bpframe1.SetActive (false);
		Bpframe2.SetActive (true);
	}

	private void CallNextItem()
	{
		GetComponent<NexTObjectToActivate> ().NextObjectActivateCall ();
	}

	private void BloodSampleOn()
	{
		bloodsample.SetActive (true);
		Invoke ("BloodSampleOff", 5f);
	}

	private void BloodSampleOff()
	{
		GetComponent<NexTObjectToActivate> ().NextObjectActivateCall ();
		gameObject.SetActive (false);
	}
}
