/*
 * Moves a pupil each frame toward the object held by ProjectManager.drag. The offset from the
 * eye's centre is capped at radius, and the resulting world position is clamped to fixed X and Y
 * ranges.
 */
using UnityEngine;

public class EyeMovement : MonoBehaviour {

   private GameObject target;
   public GameObject eye;
   public float radius = 0.15f;

   void UpdateDragRef()
	{
		if (ProjectManager.drag != null)
		{
			if (ProjectManager.drag.gameObject != null)
			{
				// target keeps its last value if drag later becomes null, so the pupil keeps
				// following that object.
				target=ProjectManager.drag.gameObject;
			}
		}
	}

   private Vector3 distanceToTarget;
   private Vector3 finalPupilPosition;
public float XminClampValue=0.1f, XmaxClampValue=0.5f,YminClampValue=0.1f,YmaxClampValue=0.5f;
   void Update(){
	UpdateDragRef();
         // Until a drag object is set, the pupil stays where it is.
         if (target == null) return;
         distanceToTarget = target.transform.position - eye.transform.position;
         // With radius 0.15, a target 1 unit to the right gives an offset of (0.15, 0, 0).
         distanceToTarget = Vector3.ClampMagnitude(distanceToTarget,radius);
		 finalPupilPosition = eye.transform.position + distanceToTarget;
         gameObject.transform.position = finalPupilPosition; 
		float x=Mathf.Clamp(transform.position.x, XminClampValue, XmaxClampValue);
		float y=Mathf.Clamp(transform.position.y, YminClampValue, YmaxClampValue);

		// Assigning a Vector2 sets z to 0.
		gameObject.transform.position=new Vector2(x,y);

         }


		 
		
	
}
