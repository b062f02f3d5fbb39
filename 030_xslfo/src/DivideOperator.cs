/// <summary>
/// Implements div: pops right then left and pushes left divided by right, typed like the right
/// operand, e.g. 10 div 4 gives 2.5 with Text "10/4". A zero divisor throws before the type check
/// runs.
/// </summary>
internal class DivideOperator : FunctionToken
{
	public DivideOperator()
	{
		Arity = Associativity.Binary;
		Id = TokenKind.Divide;
		Precedence = 9;
		Text = "div";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 2)
		{
			throw new System.Exception("not enough operands for divide");
		}
		ExpressionToken right = (ExpressionToken)operands.Pop();
		ExpressionToken left = (ExpressionToken)operands.Pop();
		if (right.Value == 0f)
		{
			throw new System.Exception("attempted to divide by zero");
		}
		ExpressionTypeChecker.CheckCompatible(right, left);
		operands.Push(new ExpressionToken(TokenKind.Number, right.ResultType, left.Text + "/" + right.Text, left.Value / right.Value));
	}
}
