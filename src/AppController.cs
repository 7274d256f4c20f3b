/// <summary>
/// Static app state: whether a dialog is up, and the mother chosen in SelectionScene.
/// </summary>
public class AppController {

	public static bool isDialogue = false;

	public static int motherNumber;
}
