internal class MaxFunction : FunctionToken
{
	public MaxFunction()
	{
		Arity = Associativity.Binary;
		Id = TokenKind.Max;
		Precedence = 5;
		Text = "max";
	}

	/// <summary>
	/// Needs two operands. Text is rebuilt as "max(left,right)" with the left operand first; the
	/// type comes from the right operand.
	/// </summary>
	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 2)
		{
			throw new System.Exception("not enough operands for max() function");
		}
		ExpressionToken obj = (ExpressionToken)operands.Pop();
		ExpressionToken obj2 = (ExpressionToken)operands.Pop();
		ExpressionTypeChecker.CheckCompatible(obj, obj2);
		TokenKind typeOrig = TokenKind.Number;
		DataType num = obj.ResultType;
		string[] obj3 = new string[5] { "max(", null, null, null, null };
		string text = obj2.Text;
		obj3[1] = text;
		obj3[2] = ",";
		string text2 = obj.Text;
		obj3[3] = text2;
		obj3[4] = ")";
		ExpressionToken obj4 = new ExpressionToken(typeOrig, num, string.Concat(obj3), System.Math.Max(obj.Value, obj2.Value));
		operands.Push(obj4);
	}
}
