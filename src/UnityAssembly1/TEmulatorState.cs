/// <summary>
/// Read by EmulatorState and passed by RequestEmulatorState and SetEmulatorState; the values are 0
/// to 3.
/// </summary>
public enum TEmulatorState
{
	emulatorStateUnloaded,
	emulatorStateStopped,
	emulatorStateRunning,
	emulatorStateSuspended,
}
