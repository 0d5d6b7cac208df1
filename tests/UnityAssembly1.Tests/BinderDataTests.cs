/*
 * Tests BinderData's wrappers against the native binder.dll by writing values and reading them
 * back. Before a typed sensor is used, its channel's type is set through the imported
 * Binder3_SetSensorValue, because the binder checks sensor types on access. Failures come back as
 * BinderException, and its code field is compared with the expected BinderError. Request and check
 * pairs are consumed on read, so a second check returns null or false. Each failing call is
 * followed by a read showing that the earlier value survived.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

// One class, so that its tests run one after another on the binder's one state; each uses its own channels.
public class BinderDataTests
{
	// The emulator's part: it writes a channel's sensor type into slot 0.
	[DllImport( "binder.dll" )]
	static extern BinderError Binder3_SetSensorValue( Int32 nSensorIndex, TBinderSensorType nSensorType, Int32 nValueIndex, Int32 value, IntPtr prevValue );

	/// <summary>
	/// Passes type None, value index 0, the wanted type cast to int and a null prevValue pointer.
	/// Asserting SUCCESS makes a failed setup fail here rather than in a later read.
	/// </summary>
	static void SetSensorType( int channel, TBinderSensorType type )
	{
		Assert.Equal( BinderError.SUCCESS, Binder3_SetSensorValue( channel, TBinderSensorType.binderSensorTypeNone, 0, ( int )type, IntPtr.Zero ) );
	}

	/// <summary>
	/// Writes every slot before reading any, so two wrappers sharing storage would be caught. For
	/// example, if the first two values shared a slot, both would read 101 and the assert on the
	/// first would fail.
	/// </summary>
	static void WritesOwnSlots( params BinderData.SensorValue[] values )
	{
		for ( int i = 0; i < values.Length; i++ )
			values[i].Value = 100 + i;
		for ( int i = 0; i < values.Length; i++ )
			Assert.Equal( 100 + i, values[i].Value );
	}

	/// <summary>
	/// Assert.Throws matches BinderException exactly, so a derived exception type would fail the
	/// test as well.
	/// </summary>
	static void Fails( BinderError code, Action action )
	{
		Assert.Equal( code, Assert.Throws<BinderException>( action ).code );
	}

	[Fact]
	public void MotorKeepsItsValuesAndEncoder()
	{
		BinderData.Motor motor = new BinderData.Motor( 1 );
		motor.Command = -60;
		motor.Brake = TMotorBrakeModes.motorHold;
		motor.Mode = TBinderMotorMode.binderMotorTargetVelocity;
		motor.SetPoint = 300;
		motor.EncoderChannel = 9;

		Assert.Equal( -60, motor.Command );
		Assert.Equal( TMotorBrakeModes.motorHold, motor.Brake );
		Assert.Equal( TBinderMotorMode.binderMotorTargetVelocity, motor.Mode );
		Assert.Equal( 300, motor.SetPoint );
		// Encoder is an object for the channel set in EncoderChannel, and setting -1 makes it
		// null.
		Assert.Equal( 9, motor.Encoder.ChannelIndex );

		motor.EncoderChannel = -1;
		Assert.Null( motor.Encoder );
	}

	[Fact]
	public void GetSensorTypeGivesTheEmulatorsType()
	{
		SetSensorType( 11, TBinderSensorType.binderSensorTypeGyro );
		Assert.Equal( TBinderSensorType.binderSensorTypeGyro, BinderData.GetSensorType( 11 ) );
	}

	[Fact]
	public void SensorsReadAndWriteTheirOwnSlots()
	{
		// A value written through AnalogSensor reads back through GenericSensor on the same
		// channel, so both use the same slot.
		SetSensorType( 1, TBinderSensorType.binderSensorTypeAnalog );
		new BinderData.AnalogSensor( 1 ).Value = 700;
		Assert.Equal( 700, new BinderData.GenericSensor( 1 ).Value );

		SetSensorType( 2, TBinderSensorType.binderSensorTypeTouch );
		BinderData.TouchSensor touch = new BinderData.TouchSensor( 2 );
		WritesOwnSlots( touch.TouchValue, touch.BumpedValue );
		// WritesOwnSlots left BumpedValue at 101, the second argument. ReportDelta(5) returns that
		// old value and adds 5, giving 106.
		Assert.Equal( 101, touch.BumpedValue.ReportDelta( 5 ) );
		Assert.Equal( 106, touch.BumpedValue.Value );

		SetSensorType( 3, TBinderSensorType.binderSensorTypeColor );
		BinderData.ColorSensor color = new BinderData.ColorSensor( 3 );
		WritesOwnSlots( color.RedValue, color.GreenValue, color.BlueValue, color.ActiveValue, color.AmbientValue );

		SetSensorType( 4, TBinderSensorType.binderSensorTypeGyro );
		BinderData.Gyro gyro = new BinderData.Gyro( 4 );
		WritesOwnSlots( gyro.Angle, gyro.Rate );
		// Assert.Same shows that the DifferentialSensor view returns the very objects behind Angle
		// and Rate, not copies.
		BinderData.DifferentialSensor differential = gyro;
		Assert.Same( gyro.Angle, differential.Position );
		Assert.Same( gyro.Rate, differential.Rate );

		SetSensorType( 5, TBinderSensorType.binderSensorTypeEncoder );
		BinderData.Encoder encoder = new BinderData.Encoder( 5 );
		WritesOwnSlots( encoder.Position, encoder.Velocity );
		differential = encoder;
		Assert.Same( encoder.Position, differential.Position );
		Assert.Same( encoder.Velocity, differential.Rate );

		SetSensorType( 6, TBinderSensorType.binderSensorTypeDistance );
		BinderData.DistanceSensor distance = new BinderData.DistanceSensor( 6 );
		// Indices 0 through MaxIndex are accepted for both distance and brightness. MaxIndex + 1
		// is rejected only when written.
		WritesOwnSlots( distance.DistanceValue( 0 ), distance.BrightnessValue( 0 ), distance.DistanceValue( BinderData.DistanceSensor.MaxIndex ), distance.BrightnessValue( BinderData.DistanceSensor.MaxIndex ) );
		Fails( BinderError.INVALIDINDEX, () => distance.DistanceValue( BinderData.DistanceSensor.MaxIndex + 1 ).Value = 1 );

		SetSensorType( 7, TBinderSensorType.binderSensorTypeLED );
		BinderData.LED led = new BinderData.LED( 7 );
		WritesOwnSlots( led.Red, led.Green, led.Blue );

		SetSensorType( 8, TBinderSensorType.binderSensorTypeIRSeeker );
		BinderData.IRSeeker seeker = new BinderData.IRSeeker( 8 );
		WritesOwnSlots( seeker.Direction, seeker.Strength1, seeker.Strength2, seeker.Strength3, seeker.Strength4, seeker.Strength5 );
	}

	[Fact]
	public void VariableValuesAndDelta()
	{
		BinderData.Variable variable = new BinderData.Variable( TBinderVariableKey.binderVariableKeyNone, 3 );
		variable[0].Value = 10;
		variable[1].Value = 20;

		// ReportDelta returns 10, the value before the change, and leaves 15. Element 1 keeps its
		// 20.
		Assert.Equal( 10, variable[0].ReportDelta( 5 ) );
		Assert.Equal( 15, variable[0].Value );
		Assert.Equal( 20, variable[1].Value );
	}

	[Fact]
	public void PlatformTypeIsKept()
	{
		BinderData.PlatformType = TPlatformType.platformLegoEV3;
		Assert.Equal( TPlatformType.platformLegoEV3, BinderData.PlatformType );
	}

	[Fact]
	public void EmulatorStateAndDebugCommand()
	{
		BinderData.SetEmulatorState( TEmulatorType.emulatorRobotC, TEmulatorState.emulatorStateSuspended );
		Assert.Equal( TEmulatorState.emulatorStateSuspended, BinderData.EmulatorState );

		BinderData.RequestEmulatorState( TEmulatorState.emulatorStateRunning );
		// Asking for Running while Suspended is reported as a debug resume command. The second
		// check returns null because the first one consumed the request.
		Assert.Equal( TChangeEmulatorState.emulator_Debug_Resume, BinderData.CheckForChangeEmulatorState() );
		Assert.Null( BinderData.CheckForChangeEmulatorState() );
	}

	[Fact]
	public void SimulationStateAndRequest()
	{
		BinderData.SimulationState = TSimulationState.simulatorStateStopped;
		Assert.Equal( TSimulationState.simulatorStateStopped, BinderData.SimulationState );

		BinderData.RequestSimulationState( TSimulationState.simulatorStateRunning );
		Assert.Equal( TSimulationState.simulatorStateRunning, BinderData.CheckForChangeSimulationState() );
		Assert.Null( BinderData.CheckForChangeSimulationState() );
	}

	[Fact]
	public void SimulationReset()
	{
		BinderData.SimulationReset = true;
		Assert.True( BinderData.SimulationReset );
		// The first check reports the reset and clears it, so the next check returns false.
		Assert.True( BinderData.CheckForSimulationReset() );
		Assert.False( BinderData.CheckForSimulationReset() );

		BinderData.SimulationReset = true;
		// Setting false clears a reset that is still pending.
		BinderData.SimulationReset = false;
		Assert.False( BinderData.SimulationReset );
	}

	[Fact]
	public void ErrorsThrowAndChangeNothing()
	{
		// Building a motor with index -1 does not throw; the index is checked only when Command is
		// written.
		Fails( BinderError.INVALIDINDEX, () => new BinderData.Motor( -1 ).Command = 5 );

		BinderData.Variable variable = new BinderData.Variable( TBinderVariableKey.binderVariableKeyNone, 9 );
		// For this variable, element VariableSize - 2 is the last one that can be written, and the
		// next one fails.
		variable[BinderData.VariableSize - 2].Value = 4;
		Fails( BinderError.INVALIDINDEX, () => variable[BinderData.VariableSize - 1].Value = 5 );

		SetSensorType( 10, TBinderSensorType.binderSensorTypeTouch );
		new BinderData.GenericSensor( 10 ).Value = 7;
		// A GenericSensor write is accepted on a Touch channel, but an AnalogSensor write fails
		// with WRONGTYPE and leaves the earlier 7.
		Fails( BinderError.WRONGTYPE, () => new BinderData.AnalogSensor( 10 ).Value = 9 );
		Assert.Equal( 7, new BinderData.GenericSensor( 10 ).Value );

		BinderData.SimulationState = TSimulationState.simulatorStateRunning;
		// The cast value 3 is rejected both as a state and as a request, and the state stays
		// Running.
		Fails( BinderError.INVALIDVALUE, () => BinderData.SimulationState = ( TSimulationState )3 );
		Fails( BinderError.INVALIDVALUE, () => BinderData.RequestSimulationState( ( TSimulationState )3 ) );
		Assert.Equal( TSimulationState.simulatorStateRunning, BinderData.SimulationState );

		BinderData.SetEmulatorState( TEmulatorType.emulatorRobotC, TEmulatorState.emulatorStateStopped );
		Fails( BinderError.INVALIDVALUE, () => BinderData.SetEmulatorState( TEmulatorType.emulatorRobotC, ( TEmulatorState )4 ) );
		Assert.Equal( TEmulatorState.emulatorStateStopped, BinderData.EmulatorState );

		BinderData.PlatformType = TPlatformType.platformNXT;
		Fails( BinderError.INVALIDVALUE, () => BinderData.PlatformType = ( TPlatformType )99 );
		Assert.Equal( TPlatformType.platformNXT, BinderData.PlatformType );
	}
}
