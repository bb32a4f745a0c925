using UnityEngine;

/// <summary>
/// The endless run's flow, on the level controller. A boss killed in endless sends the runner to
/// its truck; once aboard, the stage is set up again and the runner comes in through the intro,
/// keeping its distance, so the waves go on growing and the next boss comes after its wait. It
/// also pays the highway mini-game's gold into the run's score.
/// </summary>
public class EndlessNewController : MonoBehaviour {
	public GameObject objPlayer;

	void Awake () {
		objPlayer = GameObject.FindGameObjectWithTag("Player Object");
	}

	void OnEnable () {
		Messenger.AddListener<int>("GainHighwayGold", OnGainHighwayGold);
	}

	void OnDisable () {
		Messenger.RemoveListener<int>("GainHighwayGold", OnGainHighwayGold);
	}

	/// <summary>
	/// The spawners' loops and the runner's distance count stop here, also mid-wait, as the
	/// intro starts them again.
	/// </summary>
	public void StartTransition () {
		GetComponent<EnemySpawner>().StopAllCoroutines();
		GetComponent<CatSpawner>().StopAllCoroutines();
		objPlayer.GetComponent<PlayerController>().StopAllCoroutines();
		GetComponent<DistanceIndicator>().HideBossIndicator();
		Messenger.Broadcast("EndlessTransition");
		objPlayer.GetComponent<PlayerController>().EndlessTransition();
	}

	/// <summary>
	/// Sets the stage up again, with a new boss to come; on a restart the runner runs in again.
	/// </summary>
	public void Init (bool restart) {
		GetComponent<LevelController>().Init();
		GetComponent<EnemySpawner>().initData();
		if (restart) {
			objPlayer.GetComponent<PlayerController>().GoingIntro();
		}
	}

	/// <summary>
	/// The target shows its own floating score, so only the total and its label change here.
	/// </summary>
	void OnGainHighwayGold (int gold) {
		GetComponent<ScoreCalculator>().playerScore += gold;
		Messenger.Broadcast<int>("CurrencyUpdate", GetComponent<ScoreCalculator>().playerScore);
	}
}
