/// <summary>
/// Implements min(a, b): pops right then left, rejects string operands and pushes a Number token
/// typed like the right operand with Text rebuilt as "min(left,right)". Example: left 2, right 5
/// give Value 2 and Text "min(2,5)".
/// </summary>
internal class MinFunction : FunctionToken
{
	public MinFunction()
	{
		Arity = Associativity.Binary;
		Id = TokenKind.Min;
		Precedence = 5;
		Text = "min";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 2)
		{
			throw new System.Exception("not enough operands for min() function");
		}
		ExpressionToken right = (ExpressionToken)operands.Pop();
		ExpressionToken left = (ExpressionToken)operands.Pop();
		ExpressionTypeChecker.CheckCompatible(right, left);
		TokenKind typeOrig = TokenKind.Number;
		DataType resultType = right.ResultType;
		string[] parts = new string[5] { "min(", null, null, null, null };
		parts[1] = left.Text;
		parts[2] = ",";
		parts[3] = right.Text;
		parts[4] = ")";
		operands.Push(new ExpressionToken(typeOrig, resultType, string.Concat(parts), System.Math.Min(right.Value, left.Value)));
	}
}
