/*
 * Drags this object with the first touch: a touch that begins on its collider starts the drag,
 * each frame the object follows the touch, and when the touch ends it snaps back to where it
 * started.
 */
using UnityEngine;

public class DragHh : MonoBehaviour
{
	private Vector3 Initial_posoition;
	
	private Vector2 offset;
	
	public float moveAway;
	
	private bool check;
	
    public GameObject indicator;
	
	public Sprite[] spriteToChange;

	// Update is called once per frame
	void Update()
	{		
		if (Utility.getTouched_Phase2D(0) == TouchPhase.Began)
		{
			if (Utility.isClicked_2D(gameObject.GetComponent<BoxCollider2D>()))
			{
                ProjectManager.PlaySound(SoundName.buttonpress, false , 0f);

                // Keeps the object at its gap from the touch, raised by moveAway, so it does not
                // jump onto the finger. With moveAway 1, it sits one unit above its start.
                offset =new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x, gameObject.transform.position.y + moveAway - Utility.getPositionVector2().y);

                check = true;
				Initial_posoition = transform.position;
				 
				if(indicator != null)
				{
					indicator .SetActive(false);
				}
			
				if(spriteToChange .Length != 0)
				{
					// Element 1 is the sprite shown while dragging, and element 0 is restored on
					// release.
					GetComponent<SpriteRenderer>().sprite = spriteToChange [1];
				}
			}
		}
		
		if (check)
		{
			transform.position = new Vector3(Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);
		}
		
		if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && check == true)
		{
			check = false;
			transform.position = Initial_posoition;
			
			if(spriteToChange .Length != 0)
			{
				GetComponent<SpriteRenderer>().sprite = spriteToChange [0];
			}
		}
	}
}
