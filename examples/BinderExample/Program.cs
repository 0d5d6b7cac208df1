/*
 * Sets the platform type, then asks for a running simulation and applies that state only when a
 * pending request comes back from the check. It then writes motor 0's command and brake, generic
 * sensor 0's value and the first value of a variable, printing each value read back.
 */
using System;

// What a script of the virtual world does with the binder, here on the stand-in in stubs/binder.
public static class Program
{
	public static void Main()
	{
		BinderData.PlatformType = TPlatformType.platformVexIQ;
		Console.WriteLine( "PlatformType: " + BinderData.PlatformType );

		BinderData.RequestSimulationState( TSimulationState.simulatorStateRunning );
		// The request does not change SimulationState by itself; the check hands back the pending
		// request and yields null when there is none, so only the assignment below changes the
		// state.
		TSimulationState? requested = BinderData.CheckForChangeSimulationState();
		if ( requested.HasValue )
		{
			BinderData.SimulationState = requested.Value;
		}
		Console.WriteLine( "SimulationState: " + BinderData.SimulationState );

		BinderData.Motor motor = new BinderData.Motor( 0 );
		motor.Command = 75;
		motor.Brake = TMotorBrakeModes.motorBrake;
		Console.WriteLine( "Motor 0: Command " + motor.Command + ", Brake " + motor.Brake );

		BinderData.GenericSensor sensor = new BinderData.GenericSensor( 0 );
		sensor.Value = 512;
		Console.WriteLine( "GenericSensor 0: " + sensor.Value );

		// The indexer on a Variable gives a VariableValue for one element, here element 0 of a
		// variable built with key None and index 0.
		BinderData.VariableValue variable = new BinderData.Variable( TBinderVariableKey.binderVariableKeyNone, 0 )[0];
		variable.Value = 42;
		Console.WriteLine( "Variable 0[0]: " + variable.Value );
	}
}
