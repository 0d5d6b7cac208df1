/*
 * Wraps the native binder library's motor, sensor and variable slots and its emulator and
 * simulation state calls in static members and small handle classes. Each handle (SensorValue,
 * VariableValue, Motor) stores only indices plus a sensor type or variable key, and every read or
 * write goes straight to a BinderInterface call, so nothing is cached on the managed side. Most
 * native results pass through BinderException.CheckError, which throws on anything but SUCCESS.
 * The Check... methods, RequestEmulatorState and the SimulationReset getter return or drop the
 * native result without that check. Device classes such as ColorSensor or IRSeeker only build one
 * SensorValue per slot offset taken from BinderSensorChannelMap.
 */
using System;

public static class BinderData
{
	/// <summary>
	/// These sizes are read once, when the class is first used, so binder.dll must be loadable by
	/// then. A failing native call here surfaces as a TypeInitializationException. SensorSize also
	/// feeds BinderSensorChannelMap.DISTANCE_MAX_INDEX.
	/// </summary>
	static public readonly int MotorSize = (int)BinderInterface.Binder3_GetMotorSize();
	static public readonly int SensorSize = (int)BinderInterface.Binder3_GetSensorSize();
	static public readonly int VariableSize = (int)BinderInterface.Binder3_GetVariableSize();

	/// <summary>
	/// Reads slot TYPE (0) of the channel, passing binderSensorTypeNone as the type argument, and
	/// casts the raw integer to the enum. A raw value with no named member, such as 3, which the
	/// enum skips, still casts without error.
	/// </summary>
	static public TBinderSensorType GetSensorType( int channel )
	{
		int value;
		BinderException.CheckError( BinderInterface.Binder3_GetSensorValue( channel, TBinderSensorType.binderSensorTypeNone, BinderSensorChannelMap.TYPE, out value) );

		return ( TBinderSensorType )value;
	}

	/// <summary>
	/// The returned BinderError is discarded, so a native failure here does not throw, unlike
	/// RequestSimulationState.
	/// </summary>
	static public void RequestEmulatorState( TEmulatorState state )
	{
		BinderInterface.Binder2_RequestEmulatorState( state );
	}

	/// <summary>
	/// Returns null when the native call reports no pending change; otherwise it returns the
	/// command the call wrote out.
	/// </summary>
	static public TChangeEmulatorState? CheckForChangeEmulatorState()
	{
		TChangeEmulatorState state;
		return BinderInterface.Binder2_CheckForChangeEmulatorState(out state) ? state : new TChangeEmulatorState?();
	}

	static public TEmulatorState EmulatorState
	{
		get
		{
			TEmulatorState state;
			BinderException.CheckError( BinderInterface.Binder2_GetEmulatorState(out state) );
			return state;
		}
	}

	/// <summary>
	/// The emulator id is passed alongside the state; a non-SUCCESS result throws BinderException.
	/// </summary>
	static public void SetEmulatorState( TEmulatorType id, TEmulatorState state )
	{
		BinderException.CheckError( BinderInterface.Binder3_UpdateEmulatorState( id, state ) );
	}

	static public TPlatformType PlatformType
	{
		get
		{
			TPlatformType type;
			BinderException.CheckError( BinderInterface.Binder2_GetPlatformType(out type) );
			return type;
		}
		set
		{
			BinderException.CheckError( BinderInterface.Binder2_UpdatePlatformType( value ) );
		}
	}


	static public void RequestSimulationState( TSimulationState state )
	{
		BinderException.CheckError(BinderInterface.Binder2_RequestSimulationState( state ));
	}

	/// <summary>
	/// Same pattern as CheckForChangeEmulatorState: null means the native call returned false.
	/// </summary>
	static public TSimulationState? CheckForChangeSimulationState()
	{
		TSimulationState state;
		return BinderInterface.Binder2_CheckForChangeSimulationState(out state) ? state : new TSimulationState?();
	}

	static public TSimulationState SimulationState
	{
		get
		{
			TSimulationState state;
			BinderException.CheckError(BinderInterface.Binder2_GetSimulationState(out state));
			return state;
		}
		set
		{
			BinderException.CheckError(BinderInterface.Binder2_UpdateSimulationState( value ) );
		}
	}

	/// <summary>
	/// Returns the native flag as is, with no error check.
	/// </summary>
	static public bool CheckForSimulationReset()
	{
		return BinderInterface.Binder2_CheckForSimulationReset();
	}

	/// <summary>
	/// Setting true asks the native side to reset and throws on failure. Setting false resets
	/// nothing: it only calls Binder2_CheckForSimulationReset and drops its result.
	/// </summary>
	static public bool SimulationReset
	{
		get
		{
			return BinderInterface.Binder2_GetSimulationReset();
		}
		set
		{
			if (value)
				BinderException.CheckError(BinderInterface.Binder2_ResetSimulation());
			else
				BinderInterface.Binder2_CheckForSimulationReset();
		}
	}


	/// <summary>
	/// Common to every device wrapper: ChannelIndex is the native sensor index that each of the
	/// wrapper's slot calls uses.
	/// </summary>
	public interface Sensor
	{
		int ChannelIndex { get; }
	}

	/// <summary>
	/// A position and rate pair. Gyro and Encoder implement it explicitly, because their public
	/// fields of the same names cannot implement interface properties.
	/// </summary>
	public interface DifferentialSensor : Sensor
	{
		BinderData.SensorValue Position { get; }
		BinderData.SensorValue Rate { get; }
	}

	/// <summary>
	/// Handle to one slot of one sensor, identified by device index, slot index and sensor type; it
	/// holds no value of its own.
	/// </summary>
	public class SensorValue
	{
		readonly int deviceIndex;
		readonly int slotIndex;
		readonly TBinderSensorType sensorType;

		internal SensorValue( int deviceIndex, int slotIndex, TBinderSensorType sensorType )
		{
			this.deviceIndex = deviceIndex;
			this.slotIndex = slotIndex;
			this.sensorType = sensorType;
		}

		/// <summary>
		/// Uses the out overload of ReportSensorDelta, so the native side writes back the slot's
		/// previous value, which is returned. A non-SUCCESS result throws.
		/// </summary>
		public int ReportDelta( int delta )
		{
			int prevValue;
			BinderException.CheckError( BinderInterface.Binder3_ReportSensorDelta( deviceIndex, sensorType, slotIndex, delta, out prevValue) );
			return prevValue;
		}

		/// <summary>
		/// Each get is a fresh native read. The setter passes IntPtr.Zero to the pointer overload,
		/// so no previous value is asked for.
		/// </summary>
		public int Value
		{
			get
			{
				int value;
				BinderException.CheckError( BinderInterface.Binder3_GetSensorValue( deviceIndex, sensorType, slotIndex, out value) );
				return value;
			}
			set
			{
				BinderException.CheckError( BinderInterface.Binder3_SetSensorValue( deviceIndex, sensorType, slotIndex, value, IntPtr.Zero ) );
			}
		}
	}

	/// <summary>
	/// DistanceValue and BrightnessValue build a new SensorValue on each call. idx n maps to slots
	/// 1+2n and 2+2n; for example, idx 1 gives slots 3 and 4. No range check on idx is done here.
	/// </summary>
	public class DistanceSensor : Sensor
	{
		private readonly int index;
		public int ChannelIndex { get { return index; } }

		public DistanceSensor( int index )
		{
			this.index = index;
		}

		/// <summary>
		/// Taken from the channel map, where it is (SensorSize - 2) / 2 with integer division; for
		/// example, SensorSize 10 gives 4.
		/// </summary>
		public static readonly int MaxIndex = BinderSensorChannelMap.DISTANCE_MAX_INDEX;

		public BinderData.SensorValue DistanceValue( int idx )
		{
			return new BinderData.SensorValue( index, BinderSensorChannelMap.DISTANCE_VALUE( idx ), TBinderSensorType.binderSensorTypeDistance );
		}
		public BinderData.SensorValue BrightnessValue( int idx )
		{
			return new BinderData.SensorValue( index, BinderSensorChannelMap.DISTANCE_BRIGHTNESS_VALUE( idx ), TBinderSensorType.binderSensorTypeDistance );
		}
	}
	/// <summary>
	/// Is itself a SensorValue on slot ANALOG_VALUE (1) with type None, and differs from
	/// AnalogSensor only in that type. The base class's index field is private, so this class keeps
	/// its own copy to expose ChannelIndex.
	/// </summary>
	public class GenericSensor : BinderData.SensorValue, BinderData.Sensor
	{
		readonly int index;

		public int ChannelIndex { get { return index; } }

		public GenericSensor( int index )
			: base
			(
				index,
				BinderSensorChannelMap.ANALOG_VALUE,
				TBinderSensorType.binderSensorTypeNone
			)
		{
			this.index = index;
		}
	}
	/// <summary>
	/// Same as GenericSensor but tagged binderSensorTypeAnalog.
	/// </summary>
	public class AnalogSensor : BinderData.SensorValue, BinderData.Sensor
	{
		readonly int index;

		public int ChannelIndex { get { return index; } }

		public AnalogSensor( int index )
			: base
			(
				index,
				BinderSensorChannelMap.ANALOG_VALUE,
				TBinderSensorType.binderSensorTypeAnalog
			)
		{
			this.index = index;
		}
	}

	/// <summary>
	/// Touch state is read from slot 1 and bumped state from slot 2, both tagged as touch.
	/// </summary>
	public class TouchSensor : BinderData.Sensor
	{
		private readonly int index;

		public readonly BinderData.SensorValue TouchValue;
		public readonly BinderData.SensorValue BumpedValue;

		public int ChannelIndex { get { return index; } }

		public TouchSensor( int index )
		{
			this.index = index;

			TouchValue = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.TOUCH_VALUE,
				TBinderSensorType.binderSensorTypeTouch
			);
			BumpedValue = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.BUMP_VALUE,
				TBinderSensorType.binderSensorTypeTouch
			);
		}
	}

	/// <summary>
	/// Slot order differs from field order: ambient 1, active 2, red 3, green 4, blue 5.
	/// </summary>
	public class ColorSensor : BinderData.Sensor
	{
		private readonly int index;

		public readonly BinderData.SensorValue RedValue;
		public readonly BinderData.SensorValue GreenValue;
		public readonly BinderData.SensorValue BlueValue;
		public readonly BinderData.SensorValue ActiveValue;
		public readonly BinderData.SensorValue AmbientValue;

		public int ChannelIndex { get { return index; } }

		public ColorSensor( int index )
		{
			this.index = index;

			RedValue = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.COLOR_RED_VALUE,
				TBinderSensorType.binderSensorTypeColor
			);
			GreenValue = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.COLOR_GREEN_VALUE,
				TBinderSensorType.binderSensorTypeColor
			);
			BlueValue = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.COLOR_BLUE_VALUE,
				TBinderSensorType.binderSensorTypeColor
			);
			ActiveValue = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.COLOR_ACTIVE_VALUE,
				TBinderSensorType.binderSensorTypeColor
			);
			AmbientValue = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.COLOR_AMBIENT_VALUE,
				TBinderSensorType.binderSensorTypeColor
			);
		}
	}

	/// <summary>
	/// Angle is slot 1 and Rate is slot 2. Through DifferentialSensor, Position returns Angle.
	/// </summary>
	public class Gyro : BinderData.DifferentialSensor
	{
		private readonly int index;

		public readonly BinderData.SensorValue Angle;
		public readonly BinderData.SensorValue Rate;

		public int ChannelIndex { get { return index; } }

		public Gyro( int index )
		{
			this.index = index;

			Angle = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.GYRO_POSITION,
				TBinderSensorType.binderSensorTypeGyro
			);
			Rate = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.GYRO_VELOCITY,
				TBinderSensorType.binderSensorTypeGyro
			);
		}

		BinderData.SensorValue BinderData.DifferentialSensor.Position { get { return Angle; } }

		BinderData.SensorValue BinderData.DifferentialSensor.Rate { get { return Rate; } }
	}

	/// <summary>
	/// Position is slot 1 and Velocity is slot 2. Through DifferentialSensor, Rate returns
	/// Velocity.
	/// </summary>
	public class Encoder : BinderData.DifferentialSensor
	{
		private readonly int index;

		public readonly BinderData.SensorValue Position;
		public readonly BinderData.SensorValue Velocity;

		public int ChannelIndex { get { return index; } }

		public Encoder( int index )
		{
			this.index = index;

			Position = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.ENCODER_POSITION,
				TBinderSensorType.binderSensorTypeEncoder
			);
			Velocity = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.ENCODER_VELOCITY,
				TBinderSensorType.binderSensorTypeEncoder
			);
		}

		BinderData.SensorValue BinderData.DifferentialSensor.Position { get { return Position; } }

		BinderData.SensorValue BinderData.DifferentialSensor.Rate { get { return Velocity; } }
	}

	/// <summary>
	/// Red, green and blue are slots 1, 2 and 3. They are written through SensorValue in the same
	/// way as readings.
	/// </summary>
	public class LED : BinderData.Sensor
	{
		private readonly int index;

		public readonly BinderData.SensorValue Red;
		public readonly BinderData.SensorValue Green;
		public readonly BinderData.SensorValue Blue;

		public int ChannelIndex { get { return index; } }

		public LED( int index )
		{
			this.index = index;

			Red = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.LED_RED_VALUE,
				TBinderSensorType.binderSensorTypeLED
			);
			Green = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.LED_GREEN_VALUE,
				TBinderSensorType.binderSensorTypeLED
			);
			Blue = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.LED_BLUE_VALUE,
				TBinderSensorType.binderSensorTypeLED
			);
		}
	}

	/// <summary>
	/// Direction is slot 1 and Strength1 to Strength5 are slots 2 to 6.
	/// </summary>
	public class IRSeeker : BinderData.Sensor
	{
		private readonly int index;

		public readonly BinderData.SensorValue Direction;
		public readonly BinderData.SensorValue Strength1;
		public readonly BinderData.SensorValue Strength2;
		public readonly BinderData.SensorValue Strength3;
		public readonly BinderData.SensorValue Strength4;
		public readonly BinderData.SensorValue Strength5;

		public int ChannelIndex { get { return index; } }

		public IRSeeker( int index )
		{
			this.index = index;

			Direction = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.IRSEEKER_DIRECTION,
				TBinderSensorType.binderSensorTypeIRSeeker
			);
			Strength1 = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.IRSEEKER_STRENGTH1,
				TBinderSensorType.binderSensorTypeIRSeeker
			);
			Strength2 = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.IRSEEKER_STRENGTH2,
				TBinderSensorType.binderSensorTypeIRSeeker
			);
			Strength3 = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.IRSEEKER_STRENGTH3,
				TBinderSensorType.binderSensorTypeIRSeeker
			);
			Strength4 = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.IRSEEKER_STRENGTH4,
				TBinderSensorType.binderSensorTypeIRSeeker
			);
			Strength5 = new BinderData.SensorValue
			(
				index,
				BinderSensorChannelMap.IRSEEKER_STRENGTH5,
				TBinderSensorType.binderSensorTypeIRSeeker
			);
		}
	}

	/// <summary>
	/// Mirrors SensorValue but addresses variable slots and carries a TBinderVariableKey instead of
	/// a sensor type.
	/// </summary>
	public class VariableValue
	{
		readonly int variableIndex;
		readonly int slotIndex;
		readonly TBinderVariableKey key;

		internal VariableValue( int variableIndex, int slotIndex, TBinderVariableKey key )
		{
			this.variableIndex = variableIndex;
			this.slotIndex = slotIndex;
			this.key = key;
		}

		/// <summary>
		/// Returns the previous value written back by ReportVariableDelta; throws on a non-SUCCESS
		/// result.
		/// </summary>
		public int ReportDelta( int delta )
		{
			int prevValue;
			BinderException.CheckError( BinderInterface.Binder3_ReportVariableDelta( variableIndex, key, slotIndex, delta, out prevValue) );
			return prevValue;
		}

		public int Value
		{
			get
			{
				int value;
				BinderException.CheckError( BinderInterface.Binder3_GetVariableValue( variableIndex, key, slotIndex, out value) );
				return value;
			}
			set
			{
				BinderException.CheckError( BinderInterface.Binder3_SetVariableValue( variableIndex, key, slotIndex, value, IntPtr.Zero ) );
			}
		}
	}

	/// <summary>
	/// The indexer creates a new VariableValue on each access at slot idx+1, skipping the key slot
	/// 0; for example, v[0] reads slot 1.
	/// </summary>
	public class Variable
	{
		readonly int index;
		public readonly TBinderVariableKey key;

		public Variable( TBinderVariableKey key, int index )
		{
			this.key = key;
			this.index = index;
		}

		public BinderData.VariableValue this[int idx]
		{
			get
			{
				return new BinderData.VariableValue( index, BinderVariableChannelMap.VALUE( idx ), key );
			}
		}
	}
	/// <summary>
	/// Every property is a direct native read or write of one fixed slot from BinderMotorChannelMap
	/// on ChannelIndex, and raw ints are cast to enums where needed.
	/// </summary>
	public class Motor
	{
		public readonly int ChannelIndex;

		public Motor( int index )
		{
			ChannelIndex = index;
		}

		public int Command
		{
			get
			{
				int value;
				BinderException.CheckError( BinderInterface.Binder3_GetMotorValue( ChannelIndex, BinderMotorChannelMap.COMMAND, out value) );
				return value;
			}
			set
			{
				BinderException.CheckError( BinderInterface.Binder3_SetMotorValue( ChannelIndex, BinderMotorChannelMap.COMMAND, value ) );
			}
		}

		public int EncoderChannel
		{
			get
			{
				int value;
				BinderException.CheckError( BinderInterface.Binder3_GetMotorValue( ChannelIndex, BinderMotorChannelMap.ENCODER_CHANNEL, out value) );
				return value;
			}
			set
			{
				BinderException.CheckError( BinderInterface.Binder3_SetMotorValue( ChannelIndex, BinderMotorChannelMap.ENCODER_CHANNEL, value ) );
			}
		}
		/// <summary>
		/// Reads EncoderChannel on every access. A negative channel yields null; otherwise it
		/// yields a new Encoder on that sensor channel. For example, a channel of 3 gives an
		/// Encoder reading slots 1 and 2 of sensor 3.
		/// </summary>
		public BinderData.Encoder Encoder
		{
			get
			{
				int encoderChannel = EncoderChannel;
				return encoderChannel >= 0 ? new BinderData.Encoder( encoderChannel ) : null;
			}
		}

		/// <summary>
		/// The mode is stored natively as an int and cast both ways, so an unnamed raw value passes
		/// through unchanged.
		/// </summary>
		public TMotorBrakeModes Brake
		{
			get
			{
				int value;
				BinderException.CheckError( BinderInterface.Binder3_GetMotorValue( ChannelIndex, BinderMotorChannelMap.BRAKE, out value) );
				return ( TMotorBrakeModes )value;
			}
			set
			{
				BinderException.CheckError( BinderInterface.Binder3_SetMotorValue( ChannelIndex, BinderMotorChannelMap.BRAKE, ( int )value ) );
			}
		}

		public TBinderMotorMode Mode
		{
			get
			{
				int value;
				BinderException.CheckError( BinderInterface.Binder3_GetMotorValue( ChannelIndex, BinderMotorChannelMap.MODE, out value) );
				return ( TBinderMotorMode )value;
			}
			set
			{
				BinderException.CheckError( BinderInterface.Binder3_SetMotorValue( ChannelIndex, BinderMotorChannelMap.MODE, ( int )value ) );
			}
		}

		public int SetPoint
		{
			get
			{
				int value;
				BinderException.CheckError( BinderInterface.Binder3_GetMotorValue( ChannelIndex, BinderMotorChannelMap.SETPOINT, out value) );
				return value;
			}
			set
			{
				BinderException.CheckError( BinderInterface.Binder3_SetMotorValue( ChannelIndex, BinderMotorChannelMap.SETPOINT, value ) );
			}
		}
	}
}
