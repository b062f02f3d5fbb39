/// <summary>
/// Implements binary minus: pops right then left, rejects string operands and pushes left minus
/// right typed like the right operand, e.g. left 10, right 3 give 7 with Text "10-3".
/// </summary>
internal class SubtractOperator : FunctionToken
{
	public SubtractOperator()
	{
		Arity = Associativity.Binary;
		Id = TokenKind.Subtract;
		Precedence = 5;
		Text = "-";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 2)
		{
			throw new System.Exception("not enough operands for subtraction");
		}
		ExpressionToken right = (ExpressionToken)operands.Pop();
		ExpressionToken left = (ExpressionToken)operands.Pop();
		ExpressionTypeChecker.CheckCompatible(right, left);
		operands.Push(new ExpressionToken(TokenKind.Number, right.ResultType, left.Text + "-" + right.Text, left.Value - right.Value));
	}
}
