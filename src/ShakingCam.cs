/*
 * Shakes the camera three times per "ShakeCamera" broadcast, using a CameraShake on this object or
 * a child. It listens only while enabled.
 */
using UnityEngine;
using Thinksquirrel.Utilities;

public class ShakingCam : MonoBehaviour {

    private CameraShake m_Shake;

    void Awake()
    {
        m_Shake = GetComponentInChildren<CameraShake>();
    }

    void Start()
    {
        m_Shake.numberOfShakes = 3;
    }

    void OnEnable()
    {
        Messenger.AddListener("ShakeCamera", OnShakeCamera);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("ShakeCamera", OnShakeCamera);
    }

    void OnShakeCamera()
    {
        m_Shake.Shake();
    }
}
