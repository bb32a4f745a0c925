// Stand-in for iTween: the calls the scripts make, animating the object's local rotation or
// position over the given time.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Quaternion from;
	Quaternion to;
	bool moves;
	Vector3 fromPosition;
	Vector3 toPosition;
	float time;
	float elapsed;

	/// <summary>Turns the object from the given angles back to its own rotation.</summary>
	public static void RotateFrom(GameObject target, Vector3 amount, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.to = target.transform.localRotation;
		tween.from = Quaternion.Euler(amount);
		tween.time = time;
		target.transform.localRotation = tween.from;
	}

	/// <summary>Moves the object from the given position back to its own.</summary>
	public static void MoveFrom(GameObject target, Vector3 position, float time)
	{
		Move(target, position, target.transform.localPosition, time);
	}

	/// <summary>Called each frame: eases the object's local position toward args["position"], a step
	/// that would take args["time"] seconds.</summary>
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		t.localPosition = Vector3.Lerp(t.localPosition, (Vector3)args["position"], Time.deltaTime / (float)args["time"]);
	}

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	static void Move(GameObject target, Vector3 from, Vector3 to, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.moves = true;
		tween.fromPosition = from;
		tween.toPosition = to;
		tween.time = time;
		target.transform.localPosition = from;
	}

	void Update()
	{
		elapsed = Mathf.Min(time, elapsed + Time.deltaTime);
		float t = time > 0 ? elapsed / time : 1;
		if (moves) transform.localPosition = Vector3.Lerp(fromPosition, toPosition, t);
		else transform.localRotation = Slerp(from, to, t);
		if (t >= 1) Destroy(this);
	}

	static Quaternion Slerp(Quaternion a, Quaternion b, float t)
	{
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
		var q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
		float n = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
	}
}
