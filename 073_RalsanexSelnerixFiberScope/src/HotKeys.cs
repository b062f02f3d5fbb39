namespace Ralsanex.Selnerix.FiberScope
{
	/// <summary>
	/// Identifiers of the hot keys the main form registers.
	/// </summary>
	internal enum HotKeys
	{
		Probe = 1
	}
}
