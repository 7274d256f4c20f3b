/// <summary>
/// Stage locks; a stage is open when its name is stored with the value None.
/// </summary>
public enum LockID
{
	None,
	ultrasound,
	labour_room,
	operation_thaeter,
	spinal_injection,
	surgery,
	baby_cleaning
}
