/// <summary>
/// Base of operators and functions: isFunction reports true, and evaluate pops operands and pushes
/// a result, throwing unless a subclass overrides it.
/// </summary>
internal abstract class FunctionToken : ExpressionToken
{
	public FunctionToken(TokenKind intype, string text)
		: base(intype, text)
	{
	}

	public FunctionToken()
	{
	}

	public override bool isFunction()
	{
		return true;
	}

	public virtual void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		throw new System.Exception("no implementation for function " + GetType().Name);
	}
}
