/*
 * Swaps this object's sprite to spriteToChange and back to the sprite captured in Start. The
 * variants also switch other visuals: the collider shape with one indicator, only that indicator,
 * or the Indicators array together with the LaserAnimation renderer or sprayParticle. Start must
 * run before any restoring method, because it records the values they put back.
 */
using UnityEngine;

public class ChangeIcon : MonoBehaviour {

	public Sprite spriteToChange;
	/// <summary>
	/// The original sprite, collider size and collider offset are captured in Start and restored by
	/// the Retain and Off methods.
	/// </summary>
	private Sprite currentSprite;
	private Vector2 currentSize;
	private Vector2 currentOffset;
	public GameObject indicator;
	void Start () {
		currentSprite=this.gameObject.GetComponent<SpriteRenderer>().sprite;
		currentSize=this.gameObject.GetComponent<BoxCollider2D>().size;
		currentOffset=this.gameObject.GetComponent<BoxCollider2D>().offset;
	}

	void ChangeSprite(){
		CSprite();
		// While the alternate sprite shows, the collider becomes 1 by 5 units, shifted 0.18 right
		// and 1.65 up.
		this.gameObject.GetComponent<BoxCollider2D>().size=new Vector2(1f,5f);
		this.gameObject.GetComponent<BoxCollider2D>().offset=new Vector2(0.18f,1.65f);
		indicator.GetComponent<SpriteRenderer>().enabled=true;
	}
	
	void RetainSprite(){
		RSprite();
		indicator.GetComponent<SpriteRenderer>().enabled=false;
        this.gameObject.GetComponent<BoxCollider2D>().size=currentSize;
		this.gameObject.GetComponent<BoxCollider2D>().offset=currentOffset;
	}

	public bool indicators;
	/// <summary>
	/// Switched together by OnIndicators. Null entries are skipped.
	/// </summary>
	public GameObject[] Indicators;
	/// <summary>
	/// Like ChangeSprite but leaves the collider untouched, so RetainSpriteCotton restores only the
	/// sprite and the indicator.
	/// </summary>
	void ChangeSpriteCotton(){
		CSprite();
	
		indicator.GetComponent<SpriteRenderer>().enabled=true;

	}

	
	void RetainSpriteCotton(){
		RSprite();
		indicator.GetComponent<SpriteRenderer>().enabled=false;
		
	}



	void OnLaserAnimation()
	{
		CSprite();
		OnIndicators(true);
		// Looked up by name on each call, so the LaserAnimation object must be active to be found.
		GameObject.Find("LaserAnimation").GetComponent<SpriteRenderer>().enabled=true;
	}
	
	void OffLaserAnimation()
	{
		RSprite();
		OnIndicators(false);
		GameObject.Find("LaserAnimation").GetComponent<SpriteRenderer>().enabled=false;
	}
	
	public GameObject sprayParticle;
	void OnSprayParticle(){
		CSprite();
		OnIndicators(true);
		sprayParticle.SetActive(true);
	}
	
	void OffSprayParticle(){
		RSprite();
		OnIndicators(false);
		sprayParticle.SetActive(false);
	}
	void CSprite(){
		this.gameObject.GetComponent<SpriteRenderer>().sprite=spriteToChange;
	}
	void RSprite(){
		this.gameObject.GetComponent<SpriteRenderer>().sprite=currentSprite;
	}

	void OnIndicators(bool value)
	{
		// The loop variable has the same name as the bool field and hides it inside the loop.
		foreach (GameObject indicators in Indicators) {
			if(indicators!=null){
				indicators.GetComponent<SpriteRenderer>().enabled=value;
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
