/// <summary>
/// Implements multiplication: pops right then left, rejects string operands and pushes a Number
/// token typed like the right operand, e.g. left 3, right 4 give Value 12 and Text "3*4".
/// </summary>
internal class MultiplyOperator : FunctionToken
{
	public MultiplyOperator()
	{
		Arity = Associativity.Binary;
		Id = TokenKind.Multiply;
		Precedence = 9;
		Text = "*";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 2)
		{
			throw new System.Exception("not enough operands for multiplcation");
		}
		ExpressionToken right = (ExpressionToken)operands.Pop();
		ExpressionToken left = (ExpressionToken)operands.Pop();
		ExpressionTypeChecker.CheckCompatible(right, left);
		operands.Push(new ExpressionToken(TokenKind.Number, right.ResultType, left.Text + "*" + right.Text, right.Value * left.Value));
	}
}
