namespace Ralsanex.Cfw
{
	/// <summary>
	/// Receives the values of the symbols a consumer waits for.
	/// </summary>
	public delegate void SymbolConsumerDelegate(IContext context, SymbolValues values);
}
