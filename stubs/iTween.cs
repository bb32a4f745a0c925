// Stand-in for iTween: the calls the scripts make, animating the object over the given time.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Quaternion from;
	Quaternion to;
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

	void Update()
	{
		elapsed = Mathf.Min(time, elapsed + Time.deltaTime);
		float t = time > 0 ? elapsed / time : 1;
		transform.localRotation = Slerp(from, to, t);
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
