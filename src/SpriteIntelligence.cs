/*
 * Each frame copies this object's SpriteRenderer state onto the child objects: when it is enabled
 * each child's renderer takes ifParentSpriteisTrue, otherwise ifParentSpriteisFalse.
 */
using UnityEngine;

public class SpriteIntelligence : MonoBehaviour {
	
	public GameObject[] childs;
	public bool ifParentSpriteisTrue;
	public bool ifParentSpriteisFalse;

	void Start () {
	
	}

	void Update () {
		if(this.gameObject != null)
		{
			if (this.gameObject.GetComponent<SpriteRenderer> ().enabled) {
			
				foreach (GameObject g in childs) {
					g.GetComponent<SpriteRenderer> ().enabled = ifParentSpriteisTrue;	
				}
			} else {
				foreach (GameObject g in childs) {
					g.GetComponent<SpriteRenderer> ().enabled = ifParentSpriteisFalse;	
				}
			}
		}

	}
}
