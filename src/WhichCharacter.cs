/*
 * On Awake, hides every object in setOfCharacters and shows the one at
 * ProjectManager.characterIndex, which must be a valid index.
 */
using UnityEngine;

public class WhichCharacter : MonoBehaviour {
	public GameObject[] setOfCharacters;
	// Use this for initialization
	void Awake () {
		SetCharacter();
	}

	public void SetCharacter()
	{
		foreach(GameObject a in setOfCharacters)
		{
			a.SetActive(false);
		}
		setOfCharacters[ProjectManager.characterIndex].SetActive(true);
	}
}
