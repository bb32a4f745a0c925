using UnityEngine;

// SCAFFOLD: members only, so that the build compiles; the diary issue gives it its texts.
public class DiaryData : MonoBehaviour {
	public string[] zombieNames;
	public string[] zombieDescs;
	public string[] powerUpNames;
	public string[] powerUpDescs;
}
