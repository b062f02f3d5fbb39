/// <summary>
/// The private constructor blocks instances; only static members are used.
/// </summary>
internal class ExpressionTypeChecker
{
	private ExpressionTypeChecker()
	{
	}

	/// <summary>
	/// Arithmetic needs two numeric operands; a literal such as a keyword cannot take part.
	/// </summary>
	public static void CheckCompatible(ExpressionToken a, ExpressionToken b)
	{
		if (a.ResultType == DataType.String || b.ResultType == DataType.String)
		{
			throw new System.Exception("cannot calculate with '" + (a.ResultType == DataType.String ? a.Text : b.Text) + "'");
		}
	}
}
