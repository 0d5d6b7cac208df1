/// <summary>
/// Slot 0 holds the key, and VALUE(n) shifts data slots by one; Variable's indexer uses it.
/// </summary>
internal static class BinderVariableChannelMap
{
	public const int KEY = 0;

	public static int VALUE(int n) { return 1 + n; }
}
