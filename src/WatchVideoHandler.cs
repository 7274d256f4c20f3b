/*
 * Gates a tk2dButton behind a rewarded video unless the "RemoveAds" preference is nonzero. Awake
 * saves the button's target and message and disables it; WatchVideoCaller records this object's
 * name under "ObjectToFind" and sends "ShowRewardedAd" to the WatchVideoHandler object.
 * VideoWatched stores a flag of 1 under this object's name, restores the button or swaps in a 2D
 * collider, and removes the video children, so later loads skip the gate.
 */
using UnityEngine;
using System.Collections;

public class WatchVideoHandler : MonoBehaviour {
    GameObject currTargetObject;
    string currMessageName;
    BoxCollider2D coll;

	void Awake() {

        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            if (!hasVideoWatched())
            {
                PlayerPrefs.SetString("ObjectToFind", gameObject.name);
                currTargetObject = gameObject.GetComponent<tk2dButton>().targetObject;
                currMessageName = gameObject.GetComponent<tk2dButton>().messageName;
                gameObject.GetComponent<tk2dButton>().enabled = false;
            }
            else
            {
                DestroyVideoButton();
            }
        }
        else
        {
            DestroyVideoButton();
        }
	}

    void ResetPlayerPrefs() {
        PlayerPrefs.SetInt(gameObject.name, 0);
    }

    public bool hasVideoWatched() {
        // GetInt returns 0 for an unset key, so unwatched is the default; objects sharing a name
        // share one flag.
        if (PlayerPrefs.GetInt(gameObject.name) == 1)
            return true;
        else
            return false;
    }

    public void WatchVideoCaller() {
        if (GameObject.Find("WatchVideoHandler") != null)
        {
            PlayerPrefs.SetString("ObjectToFind", gameObject.name);
            GameObject.Find("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");
        }
    }

    public void VideoWatched()
    {
        PlayerPrefs.SetInt(gameObject.name, 1);
        // For these messages the saved target is not restored; the button is destroyed and
        // replaced by a 2D collider.
        if (!currMessageName.Contains("EnableDragableCollider")) {
            gameObject.GetComponent<tk2dButton>().targetObject = currTargetObject;
            gameObject.GetComponent<tk2dButton>().messageName = currMessageName;
        }
        else
        {
            StartCoroutine(EnableDragableCollider());
        }
        DestroyVideoButton();
    }

    void DestroyVideoButton() {
        GameObject.Find("WatchVideoHandler").transform.Find("WatchVideoOrBuy").gameObject.SetActive(false);
        gameObject.GetComponent<tk2dButton>().enabled = true;
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            Debug.LogError(gameObject.transform.GetChild(i).name);
            // The match is case-sensitive, so only children whose names contain lowercase "video"
            // are removed.
            if (gameObject.transform.GetChild(i).transform.name.Contains("video"))
            {
                Destroy(gameObject.transform.GetChild(i).transform.gameObject);
            }
        }
    }

    IEnumerator EnableDragableCollider() {
        Destroy(gameObject.GetComponent<tk2dButton>());
        Destroy(gameObject.GetComponent<BoxCollider>());
        // Unity defers Destroy to the end of the frame, so the wait lets the old components go
        // before the new collider is added.
        yield return new WaitForSeconds(1f);
        gameObject.AddComponent<BoxCollider2D>();
        gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.81f, 0.83f);
    }
}
