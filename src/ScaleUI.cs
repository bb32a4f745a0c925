using UnityEngine;
using System.Collections;

/// <summary>
/// Stretches a tk2d sprite to fill the camera view once, a frame after Start. Later screen changes
/// are not followed.
/// </summary>
public class ScaleUI : MonoBehaviour
{
    #region Attribute

    public enum Stretch
    {
        Horizontal,
        Vertical,
        Both
    }
    public Stretch stretchDirection;
    public tk2dSprite targetSprite;
    private Transform _thisTransform;
    public Camera targetCamera;
    public Vector2 offset = new Vector2(0f,0f);

    #endregion Attribute

    #region Private

    float worldScreenHeight;
    float worldScreenWidth;
    float ratioScale;
    float heightScale;

    #endregion Private

    #region Public Method
    #endregion


    #region Unity Method

    void Awake()
    {
        Screen.SetResolution(480, 640, true, 30);
        _thisTransform = transform;
        if (targetSprite == null)
        {
            targetSprite = GetComponent<tk2dSprite>();
        }
    }

    IEnumerator Start()
    {
        // The resolution set in Awake takes effect when that frame ends, so Scale waits a frame
        // to read the new screen size.
        yield return null;
        Scale();
    }

    void Scale()
    {
        // Example: orthographicSize 5 on a 480x640 screen gives a height of 10 and a width of 10 /
        // 640 * 480 = 7.5 world units.
        worldScreenHeight = targetCamera.orthographicSize * 2;
        worldScreenWidth = worldScreenHeight/Screen.height * Screen.width;

        ratioScale = worldScreenWidth / targetSprite.GetBounds().size.x;
        // Offset is added to the scale factor itself, not to a size or a position.
        ratioScale += offset.x;

        heightScale = worldScreenHeight / targetSprite.GetBounds().size.y;
        heightScale += offset.y;
        // Axes not chosen by stretchDirection keep their current scale.
        switch (stretchDirection)
        {
            case Stretch.Horizontal:
                _thisTransform.localScale = new Vector3(ratioScale, _thisTransform.localScale.y, _thisTransform.localScale.z);
                break;
            case Stretch.Vertical:
                _thisTransform.localScale = new Vector3(_thisTransform.localScale.x, heightScale, _thisTransform.localScale.z);
                break;
            case Stretch.Both:
                _thisTransform.localScale = new Vector3(ratioScale, heightScale, _thisTransform.localScale.z);
                break;
        }
    }

    #endregion
}
