/*
 * P/Invoke declarations for binder.dll with default calling convention and marshalling; BinderData
 * is their only caller in this document.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// SUCCESS is 0, and CheckError treats every other value as failure.
/// </summary>
public enum BinderError
{
	SUCCESS,
	FAIL,
	WRONGTYPE,
	INITERROR,
	INVALIDINDEX,
	INVALIDVALUE,
}

internal static class BinderInterface
{
	/// <summary>
	/// Motor calls take the motor index and a slot number from BinderMotorChannelMap.
	/// </summary>
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_SetMotorValue( Int32 nMotorIndex, Int32 nValueIndex, Int32 value );
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_GetMotorValue( Int32 nMotorIndex, Int32 nValueIndex, out Int32 pValue );
	[DllImport( "binder.dll" )]
	public static extern UInt32 Binder2_GetMaxNumMotors();
	[DllImport( "binder.dll" )]
	public static extern UInt32 Binder3_GetMotorSize();

	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_GetSensorValue( Int32 nSensorIndex, TBinderSensorType nSensorType, Int32 nValueIndex, out Int32 pValue );
	/// <summary>
	/// The IntPtr overloads let a caller pass IntPtr.Zero to skip the previous value. The out
	/// overloads receive it. BinderData uses the IntPtr form for sets and the out form for deltas.
	/// </summary>
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_SetSensorValue( Int32 nSensorIndex, TBinderSensorType nSensorType, Int32 nValueIndex, Int32 value, IntPtr prevValue );
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_SetSensorValue( Int32 nSensorIndex, TBinderSensorType nSensorType, Int32 nValueIndex, Int32 value, out Int32 prevValue );
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_ReportSensorDelta( Int32 nSensorIndex, TBinderSensorType nSensorType, Int32 nValueIndex, Int32 delta, IntPtr prevValue );
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_ReportSensorDelta( Int32 nSensorIndex, TBinderSensorType nSensorType, Int32 nValueIndex, Int32 delta, out Int32 prevValue );
	[DllImport( "binder.dll" )]
	public static extern UInt32 Binder2_GetMaxNumSensors();
	[DllImport( "binder.dll" )]
	public static extern UInt32 Binder3_GetSensorSize();
	[DllImport( "binder.dll" )]
	public static extern UInt32 Binder2_GetMaxNumEncoders();

	/// <summary>
	/// Variable calls mirror the sensor calls, with a variable key in place of the sensor type.
	/// </summary>
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_GetVariableValue( Int32 nVariableIndex, TBinderVariableKey nVarKey, Int32 nValueIndex, out Int32 pValue );
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_SetVariableValue( Int32 nVariableIndex, TBinderVariableKey nVarKey, Int32 nValueIndex, Int32 value, IntPtr prevValue );
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_SetVariableValue( Int32 nVariableIndex, TBinderVariableKey nVarKey, Int32 nValueIndex, Int32 value, out Int32 prevValue );
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_ReportVariableDelta( Int32 nVariableIndex, TBinderVariableKey nVarKey, Int32 nValueIndex, Int32 delta, IntPtr prevValue );
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_ReportVariableDelta( Int32 nVariableIndex, TBinderVariableKey nVarKey, Int32 nValueIndex, Int32 delta, out Int32 prevValue );
	[DllImport( "binder.dll" )]
	public static extern UInt32 Binder2_GetMaxNumVariables();
	[DllImport( "binder.dll" )]
	public static extern UInt32 Binder3_GetVariableSize();

	[DllImport( "binder.dll" )]
	public static extern BinderError Binder2_UpdatePlatformType( TPlatformType nPlatformType );
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder2_GetPlatformType(out TPlatformType nPlatformType );

	[DllImport( "binder.dll" )]
	public static extern BinderError Binder3_UpdateEmulatorState(TEmulatorType nEmulatorID, TEmulatorState nEmulatorState );
	/// <summary>
	/// By default a Boolean return is marshalled from a 4-byte Win32 BOOL, where any nonzero value
	/// means true.
	/// </summary>
	[DllImport( "binder.dll" )]
	public static extern Boolean Binder2_CheckForChangeEmulatorState(out TChangeEmulatorState nChangeCommand );
	[DllImport( "binder.dll" )]
	public static extern TEmulatorType Binder3_GetEmulatorID();
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder2_GetEmulatorState(out TEmulatorState nEmulatorState );
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder2_RequestEmulatorState( TEmulatorState requestedState );

	/// <summary>
	/// Only ResetSimulation returns an error code. The two reset queries return a plain bool.
	/// </summary>
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder2_ResetSimulation();
	[DllImport( "binder.dll" )]
	public static extern bool Binder2_CheckForSimulationReset();
	[DllImport( "binder.dll" )]
	public static extern bool Binder2_GetSimulationReset();

	[DllImport( "binder.dll" )]
	public static extern BinderError Binder2_GetSimulationState(out TSimulationState state );
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder2_UpdateSimulationState(TSimulationState state );
	[DllImport( "binder.dll" )]
	public static extern BinderError Binder2_RequestSimulationState(TSimulationState state );
	[DllImport( "binder.dll" )]
	public static extern bool Binder2_CheckForChangeSimulationState(out TSimulationState state );
}
