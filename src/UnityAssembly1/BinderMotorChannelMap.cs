/// <summary>
/// Slot numbers passed as nValueIndex to the motor get and set calls. Slot 0 is not named here.
/// </summary>
internal static class BinderMotorChannelMap
{
	public const int COMMAND = 1;
	public const int ENCODER_CHANNEL = 2;
	public const int BRAKE = 3;
	public const int MODE = 4;
	public const int SETPOINT = 5;
}
