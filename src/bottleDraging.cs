/*
 * Touch-drag handler: a touch that begins on this collider starts a drag that follows the finger
 * at a fixed offset and can be clamped to a box. Touching the target collider ends the drag at
 * once and sends the collision message, leaving the object where it is. Releasing anywhere else
 * also ends the drag. In both cases the end message is sent and the particles stop. A release also
 * moves the object back to its start position or to mouseUpPos. Each instance registers as
 * ProjectManager.drag at Start, so the last one to start wins.
 */
using UnityEngine;

public class bottleDraging : MonoBehaviour {

    public float moveAway;//away from finger 

    public bool detected;
    public bool dontMoveToInitialPos;
    public bool moveToMyPosition;

    Vector3 initialPosition;
	Vector2 offset;
    public bool dontDetectCollision;
    public GameObject detectCollisionWithThisObject;
    public string messageNameOnCollision;
    public ParticleSystem particle;
	public AudioSource particleSound;

    public bool isColide;

	public bool SendMessageOnMouseUp;
	public bool SendMessageOnMouseDown;

    public GameObject targetMouseUpDown;
    public string messageNameUp;
    public string messageNameDown;
	public Vector3 mouseUpPos;


	public bool clampValues;

	public float XminClampValue = 0.1f;
	public float XmaxClampValue = 0.5f;
	public float YminClampValue = 0.1f;
	public float YmaxClampValue = 0.5f;

	void Start () {
		ProjectManager.drag = this;
		initialPosition = transform.position;
	}

	// Update is called once per frame
	void Update () {



		if(Utility.isTouched())
		{

			if(Utility.getTouched_Phase2D(0)==TouchPhase.Began )
			{

				// Starts the drag only when the collider that OverlapPoint reports at the touch is
				// this one; if another overlapping collider is reported there, the touch is
				// ignored.
				if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
				{
					// The offset keeps the grab point and moveAway adds height. Example: object at
					// (2, 1), touch at (1.5, 0.5), moveAway 1 gives offset (0.5, 1.5), so while
					// dragging the object sits 1 unit above where it was grabbed.
					offset = new Vector2(this.gameObject.transform.position.x - Utility.getPositionVector2().x,this.gameObject.transform.position.y+moveAway - Utility.getPositionVector2().y);
					detected = true;
					SendMessageOnDown();
					if(particle!=null)
					{
						particle.Play();
						if(particleSound!=null)
						{
							particleSound.Play();
						}
					}
				}
			}

            if(detected)
			{
			
				this.gameObject.transform.position = new Vector3(Utility.getPositionVector2().x+offset.x,Utility.getPositionVector2().y+offset.y, transform.position.z);

				if (clampValues) {
					Clamp();
				}

				if(!dontDetectCollision)
				{
					if(detectCollisionWithThisObject.GetComponent<Collider2D>().bounds.Intersects(gameObject.GetComponent<Collider2D>().bounds))
					{
						// With detected cleared, the Ended branch below is skipped for this touch,
						// so the drag's end is sent here; isColide stays true until a later drag ends.
						detected = false;
						isColide = true;
						detectCollisionWithThisObject.SendMessage(messageNameOnCollision);
						SendMessageOnUp();
						if(particle!=null) particle.Stop();
						if(particleSound!=null) particleSound.Stop();
					}
				}
            }
  

			if(Utility.getTouched_Phase2D(0)==(TouchPhase.Ended) &&detected==true )
			{

				SendMessageOnUp();
				if(particle!=null)
				{
					particle.Stop();
					if(particleSound!=null)
					{
						particleSound.Stop();
					}
				}
	
				
				// Reached only on a later drag, because the collision path clears detected. Both
				// branches reset the position the same way, and this one also clears isColide.
				if(isColide)
				{
					if (!dontMoveToInitialPos) {
						gameObject.transform.position = initialPosition;
						if (clampValues) {
							Clamp();
						}
					}
					if(moveToMyPosition)
					{
						SetThisPosition();
					}
					
					detected = false;
					isColide = false;
				}// Reset Position On Cllision Detect
				else
				{
					if (!dontMoveToInitialPos) {
						gameObject.transform.position = initialPosition;
						if (clampValues) {
							Clamp();
						}
					}
					if(moveToMyPosition)
					{
						SetThisPosition();
					}
					detected = false;
				} // Just reset position.
			}
		}
	}

	void SendMessageOnUp()
	{
		if(SendMessageOnMouseUp)
		{
			targetMouseUpDown.SendMessage(messageNameUp);
		}
	}

	void SendMessageOnDown()
	{
		if(SendMessageOnMouseDown)
		{
			targetMouseUpDown.SendMessage(messageNameDown);
		}
	}

	void SetThisPosition()
	{
		gameObject.transform.position = mouseUpPos;
	}

	void Clamp()
	{
		float clampX = Mathf.Clamp (transform.position.x, XminClampValue, XmaxClampValue);
		float clampY = Mathf.Clamp (transform.position.y, YminClampValue, YmaxClampValue);
		// Assigning a Vector2 sets z to 0, so clamping drops the z that dragging keeps.
		gameObject.transform.position = new Vector2 (clampX, clampY);
	}
}
