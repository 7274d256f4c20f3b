/// <summary>
/// Ids of the sounds that SoundManager keeps.
/// </summary>
public enum SoundName
{
	B_P,
	bandage,
	breath,
	buttonpress,
	dragdrop,
	ecg,
	flashlightSwitch,
	gameplay,
	logo,
	mainmenu,
	spray,
	sprinkle
}
