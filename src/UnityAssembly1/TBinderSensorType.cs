/// <summary>
/// Color is pinned to 4, so 3 has no name and Gyro through IRSeeker take 5 to 9. These values are
/// passed to native sensor calls as the type.
/// </summary>
public enum TBinderSensorType
{
	binderSensorTypeNone,
	binderSensorTypeAnalog,
	binderSensorTypeTouch,
	binderSensorTypeColor = 4,
	binderSensorTypeGyro,
	binderSensorTypeEncoder,
	binderSensorTypeDistance,
	binderSensorTypeLED,
	binderSensorTypeIRSeeker,
}
