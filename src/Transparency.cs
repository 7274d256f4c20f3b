/// <summary>
/// Direction of a Transparency0_1 fade.
/// </summary>
public enum Transparency
{
	ZeroTo1,
	OneTo0
}
