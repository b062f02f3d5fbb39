/// <summary>
/// Implements binary addition: pops the right operand, then the left, rejects string operands and
/// pushes a new Number token typed like the right operand, e.g. left 3, right 4 give Value 7 and
/// Text "3+4".
/// </summary>
internal class AddOperator : FunctionToken
{
	public AddOperator()
	{
		Arity = Associativity.Binary;
		Id = TokenKind.Plus;
		Precedence = 5;
		Text = "+";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 2)
		{
			throw new System.Exception("not enough operands for addition");
		}
		ExpressionToken right = (ExpressionToken)operands.Pop();
		ExpressionToken left = (ExpressionToken)operands.Pop();
		ExpressionTypeChecker.CheckCompatible(right, left);
		operands.Push(new ExpressionToken(TokenKind.Number, right.ResultType, left.Text + "+" + right.Text, right.Value + left.Value));
	}
}
