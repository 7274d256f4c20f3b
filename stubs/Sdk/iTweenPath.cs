// Stand-in for iTween's path component: named nodes that register themselves when enabled, for
// iTweenPath.GetPath.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	internal static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable() { paths[pathName] = this; }

	public static Vector3[] GetPath(string requestedName)
	{
		if (paths.TryGetValue(requestedName, out iTweenPath path)) return path.nodes.ToArray();
		Debug.LogError("iTweenPath: no path named " + requestedName);
		return null;
	}
}
