/// <summary>
/// The underlying type is uint so the large signature values fit in 32 bits.
/// </summary>
public enum TEmulatorType : uint
{
	emulatorLegacy	= 0u,	//Signature for processes with no emulatorStateData
	emulatorRobotC   = 1129595474u,
	emulatorVirtualNXT= 1415073366u,
}
