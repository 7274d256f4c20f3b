/// <summary>
/// Ids of the particles that particles_script keeps, in the order of its array.
/// </summary>
public enum Particle_name
{
	Ending_celebrations,
	Task_Complition
}
