using UnityEngine;

public class NoVideoAvailable : MonoBehaviour
{
    public static bool videoNotAvailable;
    public GameObject noVideoPanael;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowNoVideoPanel()
    {
        // Shows only once the flag is set; closing clears it, so it must be set again.
        if (videoNotAvailable)
        {
            noVideoPanael.SetActive(true);
        }
    }

    public void CloseNoVideoPanel()
    {
        noVideoPanael.SetActive(false);
        videoNotAvailable = false;
    }
}
