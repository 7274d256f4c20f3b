/*
 * Lets a 2D object be dragged by touch and snaps it back to where the drag began when the touch
 * ends. Starting a drag hides the indicator, switches to sprite 1 and shows the sugar item;
 * release restores sprite 0.
 */
using UnityEngine;

public class Drag_Asf : MonoBehaviour
{
	Vector3 Initial_posoition;
	Vector2  offset;
	public float moveAway;
	private bool check;
	public GameObject sugaritem;
	public GameObject indicator;
	public Sprite[] spriteToChange;

	void Update()
	{
		if(Utility.getTouched_Phase2D(0) == TouchPhase.Began)
		{
			ProjectManager.PlaySound (SoundName.buttonpress, false, 0f);
			if(Utility.isClicked_2D(this.GetComponent<BoxCollider2D>()))
			{
				// Keeps the grab point under the finger, raised by moveAway: with the object and
				// touch both at y 0 and moveAway 1, offset y is 1.
				offset = new Vector2(this.gameObject.transform.position.x-Utility.getPositionVector2().x,this.gameObject.transform.position.y + moveAway-Utility.getPositionVector2().y);
				check = true;
				Initial_posoition = this.transform.position;
				if (indicator != null) {
					indicator.SetActive (false);
				}

				// A non-empty spriteToChange needs at least two sprites, because index 1 is read
				// here.
				if (spriteToChange.Length != 0) {
					GetComponent<SpriteRenderer> ().sprite = spriteToChange [1];
				}

				if (sugaritem != null) {
					sugaritem.SetActive (true);
				}
			}

		}
		if (check)
			this.transform.position = new Vector3 (Utility.getPositionVector2().x+offset.x , Utility.getPositionVector2().y+offset.y,this.transform.position.z);
		if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && check)
		{
			check = false;
			this.transform.position = Initial_posoition;

			if (spriteToChange.Length != 0) {
				GetComponent<SpriteRenderer> ().sprite = spriteToChange [0];
			}
		}}}
