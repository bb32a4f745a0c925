// Stand-in for NGUI: the checkbox, button message, level loading and activating buttons, tweens
// and localization that the scripts call or the scenes are wired with.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	/// <summary>Checkboxes under the same root act as one radio group.</summary>
	public Transform radioButtonRoot;

	void OnClick()
	{
		if (radioButtonRoot == null || !isChecked) Set(!isChecked);
	}

	/// <summary>Sets the state; a change unchecks the rest of the radio group and tells the receiver.</summary>
	public void Set(bool state)
	{
		if (isChecked == state) return;
		isChecked = state;
		if (state && radioButtonRoot != null)
		{
			foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
			{
				if (other != this && other.radioButtonRoot == radioButtonRoot) other.Set(false);
			}
		}
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>A tap sends functionName to the target (or this object), with this object as the argument.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick() { (target ?? gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver); }
}

/// <summary>NGUI's example script: a tap loads the named level.</summary>
public class LoadLevelOnClick : MonoBehaviour
{
	public string levelName;

	void OnClick() { if (!string.IsNullOrEmpty(levelName)) Application.LoadLevel(levelName); }
}

/// <summary>A tap turns the target on.</summary>
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;

	void OnClick() { target.SetActive(true); }
}

public class Localization
{
	public static Localization instance = new Localization();

	/// <summary>The key itself: no language table is loaded.</summary>
	public string Get(string key) { return key; }
}

/// <summary>Moves its value from the start to the end over duration seconds, then stops and calls callWhenFinished on the event receiver.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float factor;

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tweener = go.GetComponent<T>() ?? go.AddComponent<T>();
		tweener.duration = duration;
		tweener.ResetToBeginning();
		tweener.enabled = true;
		return tweener;
	}

	public void ResetToBeginning() { factor = 0; }

	/// <summary>Plays on from where the tween stands to its end.</summary>
	public void PlayForward() { enabled = true; }

	public void Play() { PlayForward(); }

	void Update()
	{
		factor = duration > 0 ? Mathf.Min(1, factor + Time.deltaTime / duration) : 1;
		OnUpdate(factor, factor >= 1);
		if (factor < 1) return;
		enabled = false;
		if (eventReceiver != null) eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = Vector3.Lerp(from, to, factor); }
}
