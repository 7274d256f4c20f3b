/// <summary>
/// Static state of the mini-game gate: MiniGame registers itself, SS names the stage to load after it.
/// </summary>
public class DProjectManager {

	public static MiniGame miniGame;

	public static bool isReplay = false;

	public static string loadSceneName;

	public static int requiredScore;
}
