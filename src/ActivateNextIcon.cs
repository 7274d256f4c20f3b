/*
 * Registers itself with ProjectManager on each enable. Activate hides this icon and shows
 * NextIcon, unless isLastIcon is set.
 */
using UnityEngine;

public class ActivateNextIcon : MonoBehaviour {

	public GameObject NextIcon;
	public bool isLastIcon;
  // Use this for initialization
	void OnEnable () {
		ProjectManager.activateNextIcon = this;
	}

	public void Activate()
	{
		if (!isLastIcon) {
			NextIcon.SetActive (true);
			this.gameObject.SetActive (false);
		} else {
			this.gameObject.SetActive(false);
		}
		
	}
}
