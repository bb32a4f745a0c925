using UnityEngine;

/// <summary>
/// The diary's texts, beside GameData on the "Game Data" object. Indexed by entry number, as the
/// diary's lists number their entries: zombies 1 to 19, power-ups 1 to 14 (slot 0 unused).
/// </summary>
public class DiaryData : MonoBehaviour {
	public string[] zombieNames;
	public string[] zombieDescs;
	public string[] powerUpNames;
	public string[] powerUpDescs;
	
	void Awake() {
		zombieNames = new string[20];
		zombieDescs = new string[20];
		for (int i=1 ; i<zombieNames.Length ; i++) {
			zombieNames[i] = Localization.instance.Get("zombieName"+i);
			zombieDescs[i] = (Localization.instance.Get("zombieDesc"+i)).Replace("\\n", "\n");
		}
		
		powerUpNames = new string[15];
		powerUpDescs = new string[15];
		for (int i=1 ; i<powerUpNames.Length ; i++) {
			powerUpNames[i] = Localization.instance.Get("powerUpName"+i);
			powerUpDescs[i] = (Localization.instance.Get("powerUpDesc"+i)).Replace("\\n", "\n");
		}
	}
}
