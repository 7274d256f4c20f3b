/// <summary>
/// Screen orientation, which picks the promotion banner images.
/// </summary>
public enum ResolutionType
{
	Portrait,
	LandScape
}
