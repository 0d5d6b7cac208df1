/// <summary>
/// Stored as an int in the motor BRAKE slot: coast is 0, brake is 1 and hold is 2.
/// </summary>
public enum TMotorBrakeModes
{
	motorCoast,
	motorBrake,
	motorHold,
}
