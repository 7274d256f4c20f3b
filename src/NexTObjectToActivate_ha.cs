/*
 * When nextObjectCallOnCollider is set, waits invokeTime seconds after start and plays the
 * task-completion particle at (-2.5, 0). It then switches off the current object and switches on
 * the next object, indicator and collider, skipping any that are unassigned.
 */
using UnityEngine;

public class NexTObjectToActivate_ha : MonoBehaviour {

  public  GameObject NextObject;
  public GameObject NextIndicator;
	public GameObject NextCollider;
    public GameObject CurrentObjectOff;
	public bool nextObjectCallOnCollider;
	public float invokeTime;

	void Start () {
		if(nextObjectCallOnCollider)
		{
			Invoke ("NextObjectActivateCall" , invokeTime);
		}
	}
	
	void NextObjectActivateCall () {
		
        ProjectManager.play_at_pos(Particle_name.Task_Complition, new Vector2(-2.5f, 0f));

        if (CurrentObjectOff != null)
        {
            CurrentObjectOff.SetActive(false);
        }

        if (NextObject != null)
		{
			NextObject .SetActive (true);                        
		}
		
		if (NextIndicator != null)              
		{
			NextIndicator .SetActive (true);
		}
		
		if(NextCollider != null)
		{
			NextCollider .SetActive (true);
		}
	}

	public void Activate()
	{
		
	}
}
