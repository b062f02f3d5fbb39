internal class BodyStartFunction : FunctionToken
{
	public BodyStartFunction()
	{
		Arity = Associativity.Unary;
		Id = TokenKind.BodyStart;
		Precedence = 5;
		Text = "body-start";
	}

	/// <summary>
	/// No operand is popped. The value is the nearest BlockArea's outer width, or outer height when
	/// it is right-to-left, plus property 225. With no BlockArea the result is 0.
	/// </summary>
	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		FormattingObject obj = parser.GetContextObject();
		FormattingObject obj2;
		for (obj2 = obj; obj2 != null && !(obj2 is BlockArea); obj2 = obj2.getParent())
		{
		}
		int extent = 0;
		int num = 0;
		if (obj2 != null)
		{
			xslfo.properties.Property property = obj2.getProperty(225);
			num = property.getMps(obj2);
			extent = obj2.getOuterWidth();
			if (obj2.isRightToLeft)
			{
				extent = obj2.getOuterHeight();
			}
		}
		int gap = 0;
		int num2 = extent + gap + num;
		ExpressionToken obj3 = new ExpressionToken(TokenKind.Number, DataType.Length, "", num2);
		operands.Push(obj3);
	}
}
