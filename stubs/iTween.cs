// Stands in for the iTween plug-in: MoveBy and RotateBy (amounts in whole turns) over the time
// (default 1 s) after the delay, with the named ease and loopType pingPong.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 from, by;
	bool turn;
	float delay, time, elapsed;
	string ease, loopType;

	public static Hashtable Hash(params object[] args) {
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveBy(GameObject target, Hashtable args) => Add(target, args, false);
	public static void RotateBy(GameObject target, Hashtable args) => Add(target, args, true);

	static void Add(GameObject target, Hashtable args, bool turn) {
		float F(string key, float otherwise) => args[key] == null ? otherwise : Convert.ToSingle(args[key]);
		var t = target.AddComponent<iTween>();
		t.turn = turn;
		t.by = new Vector3(F("x", 0), F("y", 0), F("z", 0)) * (turn ? 360 : 1);
		t.from = turn ? target.transform.rotation.eulerAngles : target.transform.position;
		t.delay = F("delay", 0);
		t.time = F("time", 1);
		t.ease = args["easeType"] as string;
		t.loopType = args["loopType"] as string;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float u = Math.Max(0, elapsed - delay) / time;
		// Only pingPong repeats; iTween's "loop", which restarts the motion, runs once here.
		if (loopType != "pingPong") u = Math.Min(u, 1);
		float f = u % 1;
		if (((int)u & 1) == 1) f = 1 - f;
		var v = from + by * Ease(f);
		if (turn) transform.rotation = new Quaternion { eulerAngles = v };
		else transform.position = v;
	}

	float Ease(float f) {
		const float s = 1.70158f * 1.525f;
		switch (ease) {
		case "easeInOutExpo":
			return f < 0.5f ? 0.5f * MathF.Pow(2, 20 * f - 10) : 1 - 0.5f * MathF.Pow(2, 10 - 20 * f);
		case "easeInOutBack":
			f *= 2;
			if (f < 1) return 0.5f * f * f * ((s + 1) * f - s);
			f -= 2;
			return 0.5f * (f * f * ((s + 1) * f + s) + 2);
		// An unknown or missing ease is linear in this stub, unlike iTween, whose default is
		// easeOutExpo.
		default:
			return f;
		}
	}
}
