// Stand-in for the iTween library: MoveTo, RotateTo and ScaleTo with the keys the menu passes, eased
// linearly. Each tween is a component on its target, so a level load drops it with the object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, spring, easeOutElastic, easeInOutBack }
	public enum LoopType { none, loop, pingPong }

	Hashtable args;
	Action<Vector3> set;
	Vector3 from, to;
	float elapsed;
	bool back;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Add(target, args, () => target.transform.position, v => target.transform.position = v);
	}

	public static void RotateTo(GameObject target, Hashtable args) {
		Add(target, args, () => target.transform.localRotation.eulerAngles, v => target.transform.localRotation = Quaternion.Euler(v.x, v.y, v.z));
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Add(target, args, () => target.transform.localScale, v => target.transform.localScale = v);
	}

	static void Add(GameObject target, Hashtable args, Func<Vector3> get, Action<Vector3> set) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.set = set;
		tween.from = get();
		tween.to = new Vector3(Number(args, "x", tween.from.x), Number(args, "y", tween.from.y), Number(args, "z", tween.from.z));
	}

	static float Number(Hashtable args, string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	/// <summary>Goes from where the value was to the target over time, after delay; at each leg's end
	/// oncomplete is sent, then a loop starts again, pingPong turns back and no loop type stops.</summary>
	void Update() {
		elapsed += Time.deltaTime;
		float p = Math.Min((elapsed - Number(args, "delay", 0)) / Number(args, "time", 0), 1);
		if (p < 0) return;
		Vector3 a = back ? to : from, b = back ? from : to;
		set(new Vector3(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p, a.z + (b.z - a.z) * p));
		if (p < 1) return;
		if (args.ContainsKey("oncomplete")) ((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
		LoopType loop = args.ContainsKey("loopType") ? (LoopType)args["loopType"] : LoopType.none;
		elapsed -= Number(args, "time", 0);
		if (loop == LoopType.pingPong) back = !back;
		else if (loop == LoopType.none) enabled = false;
	}
}
