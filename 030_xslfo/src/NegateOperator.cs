/// <summary>
/// Implements unary minus: pops one operand, negates its Value in place and pushes the same token
/// back with Text unchanged; an empty stack throws.
/// </summary>
internal class NegateOperator : FunctionToken
{
	public NegateOperator()
	{
		Arity = Associativity.Unary;
		Id = TokenKind.Negate;
		Precedence = 5;
		Text = "-";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 1)
		{
			throw new System.Exception("not enough operands for negation");
		}
		ExpressionToken operand = (ExpressionToken)operands.Pop();
		operand.Value = 0f - operand.Value;
		operands.Push(operand);
	}
}
