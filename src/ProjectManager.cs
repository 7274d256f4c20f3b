using UnityEngine;

/// <summary>
/// Static hub shared across scenes. Components register themselves here (MFX from SoundManager,
/// packetParticle from Packet_Particle). Calls made before registration do nothing.
/// </summary>
public class ProjectManager  {

	public static bool collided = false;
	public static bool isFromGamePlay = false;
	public static bool isFromMiniGame = false;
	public static bool BackButton = false;

	public static int itemIndex = 0;

	public static bool wiresClickable = false;

	public static AfterAnimOnIndicator4 ind;

	public static particles_script particles;

	public static SceneLoader sceneLoader;

	public static SoundManager MFX;

	public static ActivateNextIcon activateNextIcon;

	public static CompletionParticle complParticle;

	public static Packet_Particle packetParticle;

	public static Indicator indicator;

	public static bottleDraging drag;

	public static ActiveThisInScene activeInScene;

	public static MomyAnimationController LipsChange;

	/// <summary>
	/// Defaults to 1, not 0.
	/// </summary>
	public static int characterIndex = 1;


	/// <summary>
	/// Has no effect while no MomyAnimationController is registered in LipsChange.
	/// </summary>
	public static void LipsChanges(LipAnim lips,float delay)
	{
		if (LipsChange != null) {
			LipsChange.MommyChangeExpression(lips,delay);
		}
	}

	/// <summary>
	/// This function is for playing Particle Effects in Scene
	/// </summary>
	/// <param name="p">P is Particle name provided in Particles names class</param>
	public static void playparticles(Particle_name p )
	{
		if( particles != null) 
			particles.Play(p);
	}

	/// <summary>
	/// For stoping particle play atr run time
	/// </summary>
	/// <param name="p">P is the name of the particle you want to stop</param>
	public static void stopparticles(Particle_name p)
	{
		if( particles != null) 
			particles.Stop(p);
	}

	/// <summary>
	/// Play particles at specified position
	/// </summary>
	/// <param name="p">P is the name of the particle you want to play</param>
	/// <param name="pos">position is in Vector2 form type</param>
	public static void play_at_pos(Particle_name p , Vector2 pos)
	{
		if(particles != null)
			particles.PlayParticleAtPos(pos , p);
	}

	/// <summary>
	/// Plays BGM or any other SFX
	/// </summary>
	/// <param name="nameOfSound">Name of sound we are playing after entering name in the enum using its name</param>
	/// <param name="loop">if loop = true  the enabled sound will play in loop</param>
	public static void PlaySound(SoundName nameOfSound, bool loop = false, float delay = 0)
	{
		// Only loop reaches the manager, through its Play(SoundName, bool) overload.
		if(MFX != null)
		{
			MFX.Play (nameOfSound, loop);
		}
	}

	/// <summary>
	/// Stops the specified sound 
	/// </summary>
	/// <param name="nameOfSound">name of sound is the enum option from SoundName Class</param>
	public static void StopSound(SoundName nameOfSound)
	{
		if(MFX != null)
		{
			MFX.Stop(nameOfSound);
		}
	}

	/// <summary>
	/// Enables or disables the button click and the box collider attached to this gameObject
	/// </summary>
	/// <param name="obj">Obj name is normal gameObject first find the gameObject and then use it to call this method</param>
	/// <param name="value">it will enable or disable based on the value</param>
	public static void EnableDisableButtonFunctionality(GameObject obj, bool value)
	{	
		//if the game Object contains button
		if(obj != null && obj.GetComponent<tk2dButton>() != null)
		{
			// Only the tk2dButton component is toggled. The GameObject stays active.
			obj.GetComponent<tk2dButton>().enabled = value;
		}

		//if gameObject has the Box collider
		if(obj != null) EnableDisableBoxCollider(obj ,value);


	}

	/// <summary>
	/// Enables the disable drag.
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="value">If set to <c>true</c> value.</param>
	public static void EnableDisableDrag(GameObject obj, bool value)
	{	
		if(obj!=null)
		{
			if(obj.GetComponent<bottleDraging>()!=null)
			{
				obj.GetComponent<bottleDraging>().enabled=value;
			}

			// The 2D collider is toggled together with the drag script, so a disabled object also
			// stops receiving 2D hits.
			EnableDisableBoxCollider2D(obj ,value);
		}
	}


	/// <summary>
	/// The helpers below need a non-null obj and change only components that already exist. Missing
	/// ones are skipped.
	/// </summary>
	public static void EnableDisableBoxCollider(GameObject obj, bool value)
	{
		if(obj.GetComponent<BoxCollider>() != null)
		{
			obj.GetComponent<BoxCollider>().enabled = value;
		}
	}
	
	public static void EnableDisableBoxCollider2D(GameObject obj, bool value)
	{
		if (obj.GetComponent<BoxCollider2D>() != null)
		{
			obj.GetComponent<BoxCollider2D>().enabled = value;
		}
	}
	public static void EnableDisableSpriteRenderer(GameObject obj, bool value)
	{
		if(obj.GetComponent<SpriteRenderer>() != null)
		{
			obj.GetComponent<SpriteRenderer>().enabled = value;
		}
	}
	
	public static void EnableDisableMeshRenderer(GameObject obj, bool value)
	{
		if(obj.GetComponent<MeshRenderer>() != null)
		{
			obj.GetComponent<MeshRenderer>().enabled = value;
		}
	}

	public static void EnableDisableAnimator(GameObject obj, bool value)
	{
		if(obj.GetComponent<Animator>() != null)
		{
			obj.GetComponent<Animator>().enabled = value;
		}
	}

	/// <summary>
	/// A missing key reads as 0, meaning not purchased. Any non-zero value counts as purchased.
	/// </summary>
	public static bool isRemoveAdsPurchased()
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			return false;
				} else {
			return true;
				}
	}
}
