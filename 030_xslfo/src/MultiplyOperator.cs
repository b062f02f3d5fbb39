internal class MultiplyOperator : FunctionToken
{
	public MultiplyOperator()
	{
		Arity = Associativity.Binary;
		Id = TokenKind.Multiply;
		Precedence = 9;
		Text = "*";
	}

	/// <summary>
	/// Pops the right operand first. The product takes the right operand's result type.
	/// </summary>
	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 2)
		{
			throw new System.Exception("not enough operands for multiplcation");
		}
		ExpressionToken obj = (ExpressionToken)operands.Pop();
		ExpressionToken obj2 = (ExpressionToken)operands.Pop();
		ExpressionTypeChecker.CheckCompatible(obj, obj2);
		ExpressionToken obj3 = new ExpressionToken(TokenKind.Number, obj.ResultType, obj2.Text + "*" + obj.Text, obj.Value * obj2.Value);
		operands.Push(obj3);
	}
}
