/// <summary>
/// Computes body-start() as a length: climbs from the context object, itself included, to the
/// nearest BlockArea and adds its outer width, or outer height when isRightToLeft, to its property
/// 225 value. No BlockArea gives 0, and no operands are popped. Example: extent 5000 plus 20000
/// gives 25000.
/// </summary>
internal class BodyStartFunction : FunctionToken
{
	public BodyStartFunction()
	{
		Arity = Associativity.Unary;
		Id = TokenKind.BodyStart;
		Precedence = 5;
		Text = "body-start";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		FormattingObject context = parser.GetContextObject();
		FormattingObject block;
		for (block = context; block != null && !(block is BlockArea); block = block.getParent())
		{
		}
		int extent = 0;
		int distance = 0;
		if (block != null)
		{
			xslfo.properties.Property distanceBetweenStarts = block.getProperty(225);
			distance = distanceBetweenStarts.getMps(block);
			extent = block.getOuterWidth();
			if (block.isRightToLeft)
			{
				extent = block.getOuterHeight();
			}
		}
		int gap = 0;
		int bodyStart = extent + gap + distance;
		operands.Push(new ExpressionToken(TokenKind.Number, DataType.Length, "", bodyStart));
	}
}
