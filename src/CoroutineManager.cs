// SCAFFOLD: members only, so that the build compiles; the run issue gives it its behaviour.
public static class CoroutineManager {
	public static void DestroyAllCoroutines () { }

	public static void PauseAllCoroutines () { }

	public static void ResumeAllCoroutines () { }
}
