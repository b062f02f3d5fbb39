internal class AddOperator : FunctionToken
{
	public AddOperator()
	{
		Arity = Associativity.Binary;
		Id = TokenKind.Plus;
		Precedence = 5;
		Text = "+";
	}

	/// <summary>
	/// Pops the right operand first, so the combined text reads "a+b"; the type comes from the
	/// right operand.
	/// </summary>
	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 2)
		{
			throw new System.Exception("not enough operands for addition");
		}
		ExpressionToken obj = (ExpressionToken)operands.Pop();
		ExpressionToken obj2 = (ExpressionToken)operands.Pop();
		ExpressionTypeChecker.CheckCompatible(obj, obj2);
		ExpressionToken obj3 = new ExpressionToken(TokenKind.Number, obj.ResultType, obj2.Text + "+" + obj.Text, obj.Value + obj2.Value);
		operands.Push(obj3);
	}
}
