/// <summary>
/// Computes label-end() as a length: reference width minus property 225 and the block's outer
/// extent, plus property 224, where the block is the context object or the first BlockArea met on
/// the way up. No operands are popped.
/// </summary>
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
		FormattingObject context = parser.GetContextObject();
		FormattingObject block = context;
		FormattingObject referenceArea = context;
		// Climbs to the first reference area or the root; a non-positive inlineEndPosition there
		// is logged and replaced by 300000.
		while (referenceArea != null && (!referenceArea.isReferenceArea() && referenceArea.getParent() != null))
		{
			referenceArea = referenceArea.getParent();
			if (!(block is BlockArea) && referenceArea is BlockArea)
			{
				block = referenceArea;
			}
		}
		xslfo.properties.Property distanceBetweenStarts = block.getProperty(225);
		int extent = block.getOuterWidth();
		if (block.isRightToLeft)
		{
			extent = block.getOuterHeight();
		}
		xslfo.properties.Property labelSeparation = block.getProperty(224);
		int gap = 0;
		if (!(referenceArea is IPositioned))
		{
			torbera.logging.Logger.getLogger().severe("refarea is not a reference area");
		}
		int referenceWidth = referenceArea.inlineEndPosition;
		if (referenceWidth <= 0)
		{
			torbera.logging.Logger.getLogger().severe("width of reference area is <= 0");
			referenceWidth = 300000;
		}
		int distance = distanceBetweenStarts.getMps(block);
		int separation = labelSeparation.getMps(block);
		// Example: width 300000, property 225 at 20000, extent 5000, property 224 at 6000 and gap
		// 0 give 281000.
		int labelEnd = referenceWidth - distance - extent - gap + separation;
		operands.Push(new ExpressionToken(TokenKind.Number, DataType.Length, "", labelEnd));
	}
}
