/*
 * On any 2D trigger entry, plays the dragdrop sound, deactivates this object and activates every
 * object in ObjectToBeActivate.
 */
using UnityEngine;

public class collisionDetectorHa : MonoBehaviour {

	public GameObject[] ObjectToBeActivate;
	void OnTriggerEnter2D(Collider2D other)
	{
			ProjectManager.PlaySound (SoundName.dragdrop);
			gameObject.SetActive(false);
			if(ObjectToBeActivate!=null)
			{
				for(int i=0;i<ObjectToBeActivate.Length;i++)
				{
					ObjectToBeActivate[i].SetActive(true);
				}
			}
	}
}
