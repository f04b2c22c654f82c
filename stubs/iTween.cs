// Stand-in for the iTween library: MoveTo along a path or to a z, over a time, with an ease;
// and iTweenPath, the scene's named paths.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeOutSine }

	Vector3[] path;
	bool zonly;
	float time, grd;

	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	// Moves the target from where it is along "path", or its z alone to "z", over "time" seconds.
	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		Vector3 from = target.transform.position;
		tween.time = System.Convert.ToSingle(args["time"]);
		if (args.ContainsKey("path")) {
			Vector3[] nodes = (Vector3[])args["path"];
			tween.path = new Vector3[nodes.Length + 1];
			tween.path[0] = from;
			nodes.CopyTo(tween.path, 1);
		} else {
			Vector3 to = from;
			to.z = System.Convert.ToSingle(args["z"]);
			tween.path = new Vector3[] { from, to };
			tween.zonly = true;
		}
	}

	void Update () {
		if (grd >= time) return;
		grd += Time.deltaTime;
		// easeOutSine: fast at first, slowing to a stop.
		float u = (float)System.Math.Sin(System.Math.Min(grd / time, 1) * System.Math.PI / 2) * (path.Length - 1);
		int i = System.Math.Min((int)u, path.Length - 2);
		Vector3 pos = path[i] + (path[i + 1] - path[i]) * (u - i);
		if (zonly) {
			Vector3 now = transform.position;
			now.z = pos.z;
			pos = now;
		}
		transform.position = pos;
	}
}

public class iTweenPath : MonoBehaviour {
	public string pathName;
	public Vector3[] nodes;

	// The nodes of the scene's path of that name.
	public static Vector3[] GetPath(string requestedName) {
		foreach (iTweenPath p in Engine.All<iTweenPath>()) {
			if (p.pathName == requestedName) return p.nodes;
		}
		return null;
	}
}
