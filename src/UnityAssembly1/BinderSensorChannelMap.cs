/// <summary>
/// Slot 0 of every sensor holds its type, and VALUE(n) = n+1 shifts the data slots past it. Each
/// device kind starts again at VALUE(0), so constants for different kinds share numbers. Distance
/// readings interleave: pair n sits at VALUE(2n) and VALUE(2n+1), so n=2 gives slots 5 and 6.
/// DISTANCE_MAX_INDEX reads BinderData.SensorSize, so initializing this class also runs
/// BinderData's native size queries.
/// </summary>
internal static class BinderSensorChannelMap
{
	public const int TYPE = 0;

	public static int VALUE(int n) { return 1 + n; }

	public static int DISTANCE_VALUE(int n) { return VALUE(2 * n); }
	public static int DISTANCE_BRIGHTNESS_VALUE(int n) { return VALUE(2 * n + 1); }

	public readonly static int ANALOG_VALUE = VALUE(0);

	public readonly static int TOUCH_VALUE = VALUE(0);
	public readonly static int BUMP_VALUE = VALUE(1);

	public readonly static int COLOR_AMBIENT_VALUE = VALUE(0);
	public readonly static int COLOR_ACTIVE_VALUE = VALUE(1);
	public readonly static int COLOR_RED_VALUE = VALUE(2);
	public readonly static int COLOR_GREEN_VALUE = VALUE(3);
	public readonly static int COLOR_BLUE_VALUE = VALUE(4);

	public readonly static int ENCODER_POSITION = VALUE(0);
	public readonly static int ENCODER_VELOCITY = VALUE(1);

	public readonly static int GYRO_POSITION = VALUE(0);
	public readonly static int GYRO_VELOCITY = VALUE(1);

	public readonly static int DISTANCE_MAX_INDEX = (BinderData.SensorSize - 1 - VALUE(0)) / 2;

	public readonly static int LED_RED_VALUE = VALUE(0);
	public readonly static int LED_GREEN_VALUE = VALUE(1);
	public readonly static int LED_BLUE_VALUE = VALUE(2);

	public readonly static int IRSEEKER_DIRECTION = VALUE(0);
	public readonly static int IRSEEKER_STRENGTH1 = VALUE(1);
	public readonly static int IRSEEKER_STRENGTH2 = VALUE(2);
	public readonly static int IRSEEKER_STRENGTH3 = VALUE(3);
	public readonly static int IRSEEKER_STRENGTH4 = VALUE(4);
	public readonly static int IRSEEKER_STRENGTH5 = VALUE(5);
}
