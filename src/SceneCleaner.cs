/*
 * Marked to run in edit mode, but declares no members or behaviour.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class SceneCleaner : MonoBehaviour {

}
