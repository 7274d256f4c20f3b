/// <summary>
/// Static state of one mini-game play, reset by MiniGame on start.
/// </summary>
public class CCAppController {

	public static int Cscore;

	public static bool Ctimeover;

	public static bool Cbombing;

	public static bool gameOver;
}
