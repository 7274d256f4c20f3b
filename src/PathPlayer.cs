/*
 * At Start, plays one iTween tween on this object using the editor path named pathName.
 * toTransform chooses which iTween call runs. Time, easing, loop type and delay come from
 * inspector fields and are passed the same way to every call. With a loop type that does not
 * repeat, the tween plays once and nothing restarts it.
 */
using UnityEngine;

public class PathPlayer : MonoBehaviour {
	public string pathName;
	
	public iTween.EaseType EaseType = iTween.EaseType.linear;
	public float time=1.0f;
	public iTween.LoopType loopType;
	public enum ToTransform{MoveTo,MoveFrom, RotateTo, RotateFrom, ScaleTo, ScaleFrom};
	public ToTransform toTransform;
	public float delay;
	// Use this for initialization
	void Start () {
		   PlayPath();
	}
	void PlayPath()
		{
		if (toTransform == ToTransform.MoveFrom)
			{
			// Only this branch sets movetopath to false, which tells iTween not to add a lead-in
			// curve from the current position to the start of the path.
			iTween.MoveFrom(gameObject,iTween.Hash("path", iTweenPath.GetPath(pathName), "time", time, "easeType", EaseType, "loopType", loopType, "delay", delay, "movetopath", false));
			}
			else if(toTransform ==ToTransform.MoveTo)
			{
				iTween.MoveTo(gameObject,iTween.Hash("path", iTweenPath.GetPath(pathName), "time", time, "easeType", EaseType, "loopType", loopType , "delay", delay));
			}
			else if (toTransform == ToTransform.ScaleFrom)
			{
				iTween.ScaleFrom(gameObject,iTween.Hash("path", iTweenPath.GetPath(pathName), "time", time, "easeType", EaseType, "loopType", loopType , "delay", delay));
			}
			else if (toTransform == ToTransform.ScaleTo)
			{
				iTween.ScaleTo(gameObject,iTween.Hash("path", iTweenPath.GetPath(pathName), "time", time, "easeType", EaseType, "loopType", loopType , "delay", delay));
			}
			else if(toTransform == ToTransform.RotateTo)
			{
				iTween.RotateTo(gameObject,iTween.Hash("path", iTweenPath.GetPath(pathName), "time", time, "easeType", EaseType, "loopType", loopType , "delay", delay));
			}
			else if(toTransform == ToTransform.RotateFrom)
			{
				iTween.RotateFrom(gameObject,iTween.Hash("path", iTweenPath.GetPath(pathName), "time", time, "easeType", EaseType, "loopType", loopType , "delay", delay));
			}
			
	}
}
