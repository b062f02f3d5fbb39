internal class SubtractOperator : FunctionToken
{
	public SubtractOperator()
	{
		Arity = Associativity.Binary;
		Id = TokenKind.Subtract;
		Precedence = 5;
		Text = "-";
	}

	/// <summary>
	/// The order matters: the second pop is the left operand, so 7 - 2 yields 5.
	/// </summary>
	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 2)
		{
			throw new System.Exception("not enough operands for subtraction");
		}
		ExpressionToken obj = (ExpressionToken)operands.Pop();
		ExpressionToken obj2 = (ExpressionToken)operands.Pop();
		ExpressionTypeChecker.CheckCompatible(obj, obj2);
		ExpressionToken obj3 = new ExpressionToken(TokenKind.Number, obj.ResultType, obj2.Text + "-" + obj.Text, obj2.Value - obj.Value);
		operands.Push(obj3);
	}
}
