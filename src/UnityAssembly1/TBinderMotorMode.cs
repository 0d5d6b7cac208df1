/// <summary>
/// Values 0 to 3, stored as ints in the motor MODE slot and cast back in Motor.Mode.
/// </summary>
public enum TBinderMotorMode
{
	binderMotorTargetNone,
	binderMotorTargetPosition,
	binderMotorTargetVelocity,
	binderMotorTargetSync,
}
