/// <summary>
/// The private constructor blocks instances; only static members are used.
/// </summary>
internal class ExpressionTypeChecker
{
	private ExpressionTypeChecker()
	{
	}
}
