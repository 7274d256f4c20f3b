/*
 * Character selection screen. At Start it deactivates ProjectManager.activeInScene, then after two
 * seconds starts four ping-pong path animations, one for each character object. Picking a
 * character stores the choice and loads build index 3; GoToMainMenu loads index 1.
 */
using UnityEngine;
using System.Collections;


public class SelectionScene : MonoBehaviour {

	Vector3 EndPoint;
	float delay;
	iTween.LoopType loopType;
	float time=1.0f;
	iTween.EaseType EaseType = iTween.EaseType.linear;
	// Use this for initialization
	void Start ()
	{
		if(ProjectManager.activeInScene != null)
		{
			ProjectManager.activeInScene.ActivateThisObject(false);
		}

		StartCoroutine(Wait());
	}

	IEnumerator Wait(){
		
		yield return new WaitForSeconds(2);
		
		// The four coroutines share the time, delay, loop and ease fields. They run one at a time
		// on the main thread, so each one sets the fields and copies them into its hash before the
		// next resumes.
		StartCoroutine(AsianAnimation());
		
		StartCoroutine(BlackAnimation());
		StartCoroutine(ChineseAnimation());
		StartCoroutine(EnglishAnimation());
		
	}

	IEnumerator AsianAnimation()
	{
		// Even a zero-length wait suspends the coroutine, so its tween starts when Unity resumes
		// it, not inside Wait.
		yield return new WaitForSeconds(0.0f);

		EndPoint= new Vector3(0,0,3.1f);
		time =3.5f;
		delay =0.1f;
		loopType = iTween.LoopType.pingPong;
		EaseType = iTween.EaseType.linear;
		
		GameObject AsianMommy = GameObject.Find ("1-asian-mom");
		// The Asian and Chinese tweens start after 0.1 s and the other two start at once; each one
		// sweeps its path back and forth over 3.5 s.
		iTween.MoveTo(AsianMommy,iTween.Hash("path",iTweenPath.GetPath("SinPathAsian"), "time",time, "easetype", EaseType, "delay", delay, "looptype", loopType));
		
	}

	IEnumerator BlackAnimation()
	{
		yield return new WaitForSeconds(0.0f);
		
		EndPoint= new Vector3(0,0,3.1f);
		time =3.5f;
		delay =0.0f;
		loopType = iTween.LoopType.pingPong;
		EaseType = iTween.EaseType.linear;
		
		GameObject BlackMommy = GameObject.Find ("2-black-mom");
		iTween.MoveTo(BlackMommy,iTween.Hash("path",iTweenPath.GetPath("SinPathBlack"), "time",time, "easetype", EaseType, "delay", delay, "looptype", loopType));
		
	}

	IEnumerator ChineseAnimation()
	{
		yield return new WaitForSeconds(0.0f);
		
		EndPoint= new Vector3(0,0,3.1f);
		time =3.5f;
		delay =0.1f;
		loopType = iTween.LoopType.pingPong;
		EaseType = iTween.EaseType.linear;
		
		GameObject ChineseMommy = GameObject.Find ("3-chinese-mom");
		iTween.MoveTo(ChineseMommy,iTween.Hash("path",iTweenPath.GetPath("SinPathChinese"), "time",time, "easetype", EaseType, "delay", delay, "looptype", loopType));
		
	}

	IEnumerator EnglishAnimation()
	{
		yield return new WaitForSeconds(0.0f);
		
		EndPoint= new Vector3(0,0,3.1f);
		time =3.5f;
		delay =0.0f;
		loopType = iTween.LoopType.pingPong;
		EaseType = iTween.EaseType.linear;
		
		GameObject EnglishMommy = GameObject.Find ("4-english-mom");
		iTween.MoveTo(EnglishMommy,iTween.Hash("path",iTweenPath.GetPath("SinPathEnglish"), "time",time, "easetype", EaseType, "delay", delay, "looptype", loopType));
		
	}
	
	/// <summary>
	/// Stores the choice in AppController.motherNumber and as "MomSelected" before loading build
	/// index 3.
	/// </summary>
	public void LoadLevel(int mamaNumber){
		Debug.Log("Mama Number"+mamaNumber);

		AppController.motherNumber = mamaNumber;
		PlayerPrefs.SetInt("MomSelected", mamaNumber);
		Application.LoadLevel(3);
	}
	
	void GoToMainMenu(){
		
		Application.LoadLevel(1);
	}
}
