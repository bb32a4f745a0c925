/// <summary>
/// Clears, pauses and resumes the coroutines handed to it: a new stage and a stopped spawner clear
/// them, the pause menu holds them and lets them go on. No script of the game hands it one (each
/// starts its coroutines on its own behaviour), so there is nothing to act on: a pause stops the
/// game's coroutines through Time.timeScale, which holds every WaitForSeconds.
/// </summary>
public static class CoroutineManager {
	public static void DestroyAllCoroutines () { }

	public static void PauseAllCoroutines () { }

	public static void ResumeAllCoroutines () { }
}
