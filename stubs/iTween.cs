// Stand-in for the iTween tween library: only the calls the scripts make. A tween really moves or
// turns its object, linearly over "time" seconds as frames step, then sends "oncomplete" to it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Vector3 from, to;
	bool rotate;
	float duration, elapsed;
	string oncomplete;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves to the given x and y (the other axes stay).</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.position;
		Start(target, args, false, p, With(p, args));
	}

	/// <summary>Jumps to the given x and y and moves back to where the object was.</summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.position;
		target.transform.position = With(p, args);
		Start(target, args, false, target.transform.position, p);
	}

	/// <summary>Turns to the given Euler angles, each the short way round.</summary>
	public static void RotateTo(GameObject target, Hashtable args)
	{
		Vector3 from = target.transform.eulerAngles, to = (Vector3)args["rotation"];
		Start(target, args, true, from, new Vector3(Near(from.x, to.x), Near(from.y, to.y), Near(from.z, to.z)));
	}

	static float Near(float from, float to)
	{
		float d = ((to - from) % 360 + 540) % 360 - 180;
		return from + d;
	}

	static Vector3 With(Vector3 p, Hashtable args)
	{
		if (args.ContainsKey("x")) p.x = System.Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) p.y = System.Convert.ToSingle(args["y"]);
		return p;
	}

	static void Start(GameObject target, Hashtable args, bool rotate, Vector3 from, Vector3 to)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.rotate = rotate;
		tween.from = from;
		tween.to = to;
		tween.duration = System.Convert.ToSingle(args["time"]);
		tween.oncomplete = args["oncomplete"] as string;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0 ? Mathf01(elapsed / duration) : 1;
		Vector3 v = Vector3.Lerp(from, to, t);
		if (rotate) transform.eulerAngles = v;
		else transform.position = v;
		if (t < 1) return;
		Destroy(this);
		enabled = false;
		if (oncomplete != null) gameObject.SendMessage(oncomplete);
	}

	static float Mathf01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
}
