/// <summary>
/// Read and set through BinderData.SimulationState; the values are 0 to 2.
/// </summary>
public enum TSimulationState
{
	simulatorStateUnloaded,
	simulatorStateStopped,
	simulatorStateRunning,
}
