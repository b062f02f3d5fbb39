internal class DivideOperator : FunctionToken
{
	public DivideOperator()
	{
		Arity = Associativity.Binary;
		Id = TokenKind.Divide;
		Precedence = 9;
		Text = "div";
	}

	/// <summary>
	/// The right operand is popped first. "a div b" checks b for zero and then pushes a/b.
	/// </summary>
	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 2)
		{
			throw new System.Exception("not enough operands for divide");
		}
		ExpressionToken obj = (ExpressionToken)operands.Pop();
		ExpressionToken obj2 = (ExpressionToken)operands.Pop();
		if (obj.Value == 0f)
		{
			throw new System.Exception("attempted to divide by zero");
		}
		ExpressionTypeChecker.CheckCompatible(obj, obj2);
		// The result takes the right operand's type and the text "a/b".
		ExpressionToken obj3 = new ExpressionToken(TokenKind.Number, obj.ResultType, obj2.Text + "/" + obj.Text, obj2.Value / obj.Value);
		operands.Push(obj3);
	}
}
