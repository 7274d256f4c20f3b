/// <summary>
/// Names of the scenes that the scripts load.
/// </summary>
public enum SceneToLoad
{
	MainMenu,
	CharacterSelection,
	CheckUp,
	UltraSoundHa,
	LabourRoom,
	OperationTherater,
	Spinal_Injection_scene,
	Surgery_Scene,
	BabyCleaning,
	CMainScene,
	FirstAid,
	SceneSelection
}
