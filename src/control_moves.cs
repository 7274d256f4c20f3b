/*
 * Acts as a hold-to-move pad: while a touch that began on this collider lasts, moves moving_obj
 * each frame in the direction named by msg ("right", "left", "up" or "down") at speed units per
 * second; any other msg moves nothing.
 */
using UnityEngine;

public class control_moves : MonoBehaviour {
	public GameObject moving_obj;
	public float speed = 5;
	public string msg;
	bool check;


	

	void right()
	{
		moving_obj.transform.position +=  Vector3.right * speed * Time.deltaTime;
	}

	void left()
	{ 
		moving_obj.transform.position +=  Vector3.left * speed * Time.deltaTime;
		
	}
	void up()
	{
		moving_obj.transform.position +=  Vector3.up * speed * Time.deltaTime;
	
	}

	void down()
	{
		moving_obj.transform.position += Vector3.down * speed * Time.deltaTime;
		
	}


	// Update is called once per frame
	void Update () {
		if (Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D(this.GetComponent<BoxCollider2D>())) {
			ProjectManager.PlaySound (SoundName.buttonpress, false, 0f);
			check = true;
		}
		if (check) {
		if (msg == "right")
			right ();
		if (msg == "left")
			left ();
		if (msg == "up")
			up ();
		if (msg == "down")	
				down();
			}
	// Releasing touch 0 anywhere ends the movement.
	if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended&&check) {
			check = false;
		}
				
	}

}
