using UnityEngine;

public class MomSpriteChanger : MonoBehaviour {

    public Sprite[] MomSprites;
	// Use this for initialization
	void Start () {
        // Same 1-based index as MomSelector; a saved 2 picks MomSprites[1].
        this.GetComponent<SpriteRenderer>().sprite = MomSprites[PlayerPrefs.GetInt("MomSelected")-1];		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
