/*
 * Drives a mini game's start, replay and rewarded-video flow. Start resets the shared score flags,
 * registers itself with DProjectManager, and picks the opening panels from two checks: whether a
 * replay was requested, and whether the loaded scene equals lastScene. StartMiniGame opens one of
 * two game panels based on that same scene check. Replay shows the replay dialog, and CheckVid
 * then lights the counter image named after replayTextCount. VideoWatched steps that counter down
 * from 3 or 2. Otherwise it reloads the scene, first saving the scene's flag when the counter was
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGame : MonoBehaviour
{
    public GameObject miniGame, gamePlayDialog, gameReplayDialog, score300, playGame, miniGameTapOddOne;
    public bool setTargetScore;
    public int targetScore = 100;
    public GameObject replayText, replayTextTimes;
    public string lastScene;
    /// <summary>
    /// Static, so the value survives the scene reloads that VideoWatched performs; Start sets it to
    /// -1 on the plain path.
    /// </summary>
    public static int replayTextCount = -1;
    // Use this for initialization
    void Start()
    {
        CCAppController.Cscore = 0;
        CCAppController.Ctimeover = false;
        CCAppController.Cbombing = false;
        CCAppController.gameOver = false;
        Debug.LogError("Start");
        DProjectManager.miniGame = this;
        if (DProjectManager.isReplay)
        {
            // Cleared before replaying so the next load of this scene takes the normal path.
            DProjectManager.isReplay = false;
            Replay();
        }
        else if (DProjectManager.loadSceneName == lastScene)
        {
            if (PlayerPrefs.GetInt("RemoveAds") != 1)
            {
                replayTextCount = 1;
                score300.SetActive(true);
                playGame.SetActive(false);
            }
            else
            {
                // With ads removed, the score panel is skipped and BabyCleaning loads directly.
                Application.LoadLevel("BabyCleaning");
            }

        }
        else
        {
            Debug.LogError("Inside Else Of ProjectManager.isReplay");
            replayTextCount = -1;
        }
        if (setTargetScore)
        {
            DProjectManager.requiredScore = targetScore;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartMiniGame()
    {
        if (DProjectManager.loadSceneName == lastScene)
        {
            miniGame.SetActive(true);
        }
        else
        {
            miniGameTapOddOne.SetActive(true);
        }
        gamePlayDialog.SetActive(false);
        gameReplayDialog.SetActive(false);
    }

    public void Replay()
    {
        miniGame.SetActive(false);
        miniGameTapOddOne.SetActive(false);
        gamePlayDialog.SetActive(false);
        gameReplayDialog.SetActive(true);
        CheckVid();
    }

    void CheckVid()
    {
        // GetInt returns 0 for an unset key, so this runs until the scene's flag has been saved as
        // 1, and only for lastScene.
        if (PlayerPrefs.GetInt("" + DProjectManager.loadSceneName) == 0 && DProjectManager.loadSceneName == lastScene)
        {
            replayText.SetActive(false);
            replayTextTimes.SetActive(true);

            // A counter of 0 is raised to 1 so the name lookup below targets the object named "1".
            if (replayTextCount == 0)
            {
                replayTextCount = 1;
            }
            // Counter images are found by using the counter's number as the object name, e.g. 2
            // looks up "2".
            if (GameObject.Find("" + replayTextCount) != null)
            {
                GameObject.Find("" + replayTextCount).GetComponent<Image>().enabled = true;
            }
        }

    }

    public void WatchVideoCaller()
    {
        if (GameObject.Find("WatchVideoHandler") != null)
        {
            PlayerPrefs.SetString("ObjectToFind", this.gameObject.name);
            GameObject.Find("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");
        }
    }

    public void VideoWatched()
    {
        Debug.LogError("VideoWatched " + replayTextCount);
        // Example: at 3, object "3" is hidden, the counter becomes 2, and object "2" has its image
        // enabled; no reload happens.
        if (replayTextCount == 3 || replayTextCount == 2)
        {
            if (GameObject.Find("" + replayTextCount) != null)
            {
                GameObject.Find("" + replayTextCount).SetActive(false);
            }
            replayTextCount--;
            if (GameObject.Find("" + replayTextCount) != null)
            {
                GameObject.Find("" + replayTextCount).GetComponent<Image>().enabled = true;
            }
            return;
        }
        else
        {
            Debug.LogError("VideoWatched Else");
            // From 1 the counter drops to 0 and the scene's flag is saved as 1, so CheckVid no
            // longer shows the counter afterward.
            if (replayTextCount == 1)
            {
                replayTextCount--;
                PlayerPrefs.SetInt("" + DProjectManager.loadSceneName, 1);
            }
            Application.LoadLevel(DProjectManager.loadSceneName);
            Debug.LogError("VideoWatched");
        }
    }

    public void SceneSelection()
    {
        SceneLoader.LoadScene(2);
    }

}
