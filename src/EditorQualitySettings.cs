/*
 * In play mode, Ctrl with minus or plus/equals steps the quality level down or up, clamped between
 * Fastest and Fantastic, and every Update pushes any change into QualitySettings. The level
 * captured at Start is reapplied when the component is destroyed during play.
 */
using UnityEngine;

/// <summary>
/// Shortcut scripts for changing the quality settings while in the play mode.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/Examples/Editor Quality Settings")]
public class EditorQualitySettings : MonoBehaviour
{
	QualityLevel mStartLevel = QualityLevel.Fantastic;
	bool mRestore = false;

    public QualityLevel qualityLevel = QualityLevel.Fantastic;

	void Start ()
	{
		// Restore is armed only when started in play mode, so edit-mode use keeps the level as
		// set.
		mRestore = Application.isPlaying;
		mStartLevel = qualityLevel;
	}

	void OnDestroy ()
	{
		if (mRestore)
		{
			qualityLevel = mStartLevel;
			Update();
		}
	}

	void Update ()
	{
	    if (Application.isPlaying)
		{
	        if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
	        {
	            if (Input.GetKeyDown(KeyCode.Minus))
	            {
	                qualityLevel = (QualityLevel)Mathf.Clamp((int)qualityLevel - 1, (int)QualityLevel.Fastest, (int)QualityLevel.Fantastic);
	            }
	            else if (Input.GetKeyDown(KeyCode.Equals) || Input.GetKeyDown(KeyCode.Plus))
	            {
	                qualityLevel = (QualityLevel)Mathf.Clamp((int)qualityLevel + 1,  (int)QualityLevel.Fastest, (int)QualityLevel.Fantastic);
	            }
	        }
		}

	    if (qualityLevel != QualitySettings.currentLevel)
	    {
	        QualitySettings.currentLevel = qualityLevel;
			// Shader LOD follows the level as (value + 1) × 100; an enum value of 2 gives 300.
			Shader.globalMaximumLOD = ((int)(qualityLevel) + 1) * 100;
	    }
	}
}
