/// <summary>
/// Implements unary plus: checks that one operand exists, then pops and pushes back the same token
/// unchanged.
/// </summary>
internal class UnaryPlusOperator : FunctionToken
{
	public UnaryPlusOperator()
	{
		Arity = Associativity.Unary;
		Id = TokenKind.Plus;
		Precedence = 5;
		Text = "+";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 1)
		{
			throw new System.Exception("not enough operands for addition");
		}
		ExpressionToken value = (ExpressionToken)operands.Pop();
		operands.Push(value);
	}
}
