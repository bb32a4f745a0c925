// Stand-in for NGUI: the checkbox and localization that the scripts call.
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

public class Localization
{
	public static Localization instance = new Localization();

	/// <summary>The key itself: no language table is loaded.</summary>
	public string Get(string key) { return key; }
}
