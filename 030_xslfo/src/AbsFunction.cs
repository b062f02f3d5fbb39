/// <summary>
/// Implements abs(): pops one operand, replaces its Value with the absolute value in place and
/// pushes the same token back, so Text is unchanged; an empty stack throws.
/// </summary>
internal class AbsFunction : FunctionToken
{
	public AbsFunction()
	{
		Arity = Associativity.Unary;
		Id = TokenKind.Abs;
		Precedence = 5;
		Text = "abs";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 1)
		{
			throw new System.Exception("not enough operands for abs()");
		}
		ExpressionToken operand = (ExpressionToken)operands.Pop();
		operand.Value = System.Math.Abs(operand.Value);
		operands.Push(operand);
	}
}
