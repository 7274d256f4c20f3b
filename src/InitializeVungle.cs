/*
 * Initializes the Vungle SDK on an object kept across scene loads and reacts when an ad ends.
 * Callers set the static simpleAd or rewardedAd flag before playing an ad. When a fully watched
 * rewarded ad finishes, the handler resets the camera, sends VideoWatched to the object named by
 * the ObjectToFind preference and hides the WatchVideoOrBuy child. Both flags are cleared after
 * every finish, whether or not the view completed.
 */
using UnityEngine;

public class InitializeVungle : MonoBehaviour {
    
    public static bool simpleAd;
    public static bool rewardedAd;
	void Start()
    {
		DontDestroyOnLoad(this.gameObject);
		Vungle.init( "YOUR_VUNGLE_APP_ID", "iosKey", "vungleTest" );

	}


void OnEnable()
		{
				// Subscribe to events
				Vungle.onAdStartedEvent += onAdStartedEvent;
				Vungle.onAdFinishedEvent += onAdFinishedEvent;
				Vungle.adPlayableEvent += adPlayableEvent;
		}

void OnDisable()
		{
				// Unsubscribe to events for cleaning
				Vungle.onAdStartedEvent -= onAdStartedEvent;
				Vungle.onAdFinishedEvent -= onAdFinishedEvent;
				Vungle.adPlayableEvent -= adPlayableEvent;
		}


    void onAdStartedEvent()
    {
        Debug.Log( "onAdStartedEvent" );
    }
    
    
    void onAdFinishedEvent( AdFinishedEventArgs arg) 
    {
        if(arg.IsCompletedView){
            if (rewardedAd){
                Debug.Log("It was a rewarded Ad");
                Camera.main.transform.position = new Vector3(0f,0f,-10f);
                // ObjectToFind must name an object in the loaded scene; otherwise Find returns
                // null and this call throws.
                GameObject.Find(PlayerPrefs.GetString("ObjectToFind")).SendMessage("VideoWatched");
                transform.Find("WatchVideoOrBuy").gameObject.SetActive(false);

                if (Application.loadedLevelName == "CharacterSelection"){
                    GameObject.Find("home").GetComponent<BoxCollider2D>().enabled = true;
                }


            }
            if (simpleAd){
                Debug.Log("It was a simple Ad");
            }
        }
        
        simpleAd = false;
        rewardedAd = false;
        
        Debug.Log ("onAdFinishedEvent. watched: " + arg.TimeWatched + ", length: " + arg.TotalDuration + ", isCompletedView: " + arg.IsCompletedView);
    }


    void adPlayableEvent( bool playable )
    {
        Debug.Log( "adPlayableEvent: " + playable );
    }
	
	void Update()
    {
	
	}
}
