/// <summary>
/// The only member is None (0), so keys hold that value unless another integer is cast.
/// </summary>
public enum TBinderVariableKey
{
	binderVariableKeyNone,
}
