/// <summary>
/// Implements round(): pops one operand and pushes a new Number with null Text. Adding 1E-09 before
/// Math.Round, which rounds halves to even, makes halves go up: 2.5 gives 3, not 2.
/// </summary>
internal class RoundFunction : FunctionToken
{
	public RoundFunction()
	{
		Arity = Associativity.Unary;
		Id = TokenKind.Round;
		Precedence = 5;
		Text = "round";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 1)
		{
			throw new System.Exception("not enough operands for round()");
		}
		ExpressionToken operand = (ExpressionToken)operands.Pop();
		operands.Push(new ExpressionToken(TokenKind.Number, DataType.Number, null, (float)System.Math.Round(operand.Value + 1E-09)));
	}
}
