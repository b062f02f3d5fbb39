internal class LabelEndFunction : FunctionToken
{
	public LabelEndFunction()
	{
		Arity = Associativity.Unary;
		Id = TokenKind.LabelEnd;
		Precedence = 5;
		Text = "label-end";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		FormattingObject obj = parser.GetContextObject();
		FormattingObject obj2 = obj;
		FormattingObject obj3 = obj;
		// Climbs to the reference area, remembering the first BlockArea met on the way.
		while (obj3 != null && (!obj3.isReferenceArea() && obj3.getParent() != null))
		{
			obj3 = obj3.getParent();
			if (!(obj2 is BlockArea) && obj3 is BlockArea)
			{
				obj2 = obj3;
			}
		}
		xslfo.properties.Property property = obj2.getProperty(225);
		int extent = obj2.getOuterWidth();
		if (obj2.isRightToLeft)
		{
			extent = obj2.getOuterHeight();
		}
		xslfo.properties.Property property2 = obj2.getProperty(224);
		int gap = 0;
		if (!(obj3 is IPositioned))
		{
			torbera.logging.Logger.getLogger().severe("refarea is not a reference area");
		}
		int num = obj3.inlineEndPosition;
		// A non-positive reference width is logged and replaced with 300000.
		if (num <= 0)
		{
			torbera.logging.Logger.getLogger().severe("width of reference area is <= 0");
			num = 300000;
		}
		int num2 = property.getMps(obj2);
		int num3 = property2.getMps(obj2);
		// The result is the reference width minus property 225 minus the extent, plus property
		// 224.
		int num4 = num - num2 - extent - gap + num3;
		ExpressionToken obj4 = new ExpressionToken(TokenKind.Number, DataType.Length, "", num4);
		operands.Push(obj4);
	}
}
