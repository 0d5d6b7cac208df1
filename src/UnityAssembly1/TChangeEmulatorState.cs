/// <summary>
/// Commands returned by CheckForChangeEmulatorState, numbered 0 to 9 in declaration order.
/// </summary>
public enum TChangeEmulatorState
{
	emulator_Debug_NotLoadedYet,
	emulator_Debug_Start,
	emulator_Debug_Stop,
	emulator_Debug_Suspend,
	emulator_Debug_Resume,
	emulator_Debug_StepStatement,
	emulator_Debug_StepRunToCursor,
	emulator_Debug_StepIn,
	emulator_Debug_StepOver,
	emulator_Debug_StepOut,
}
