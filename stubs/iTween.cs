// A small replacement for the iTween script, not iTween itself: Hash and MoveTo only, moving
// the object over the engine's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 from;
	Vector3 to;
	float startTime;
	float time;
	bool isLocal;
	bool easeOutCubic;
	string oncomplete;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	// Keys: "position", "time", "easetype" ("easeOutCubic", else linear), "islocal" and
	// "oncomplete", a message sent to the moved object when the move ends.
	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.to = (Vector3)args["position"];
		tween.time = (float)args["time"];
		tween.isLocal = args["islocal"] is true;
		tween.easeOutCubic = "easeOutCubic".Equals(args["easetype"]);
		tween.oncomplete = args["oncomplete"] as string;
	}

	void Start () {
		startTime = Time.time;
		from = isLocal ? transform.localPosition : transform.position;
	}

	void Update () {
		float t = Math.Min((Time.time - startTime) / time, 1f);
		if (easeOutCubic) t = 1 - (1 - t) * (1 - t) * (1 - t);
		Vector3 at = t < 1 ? from + (to - from) * t : to;
		if (isLocal) {
			transform.localPosition = at;
		} else {
			transform.position = at;
		}
		if (t >= 1) {
			Destroy(this);
			if (oncomplete != null) gameObject.SendMessage(oncomplete);
		}
	}
}
