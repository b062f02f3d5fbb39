using xslfo.properties;

/// <summary>
/// The token's kind, how it takes operands and the type of value it carries, and the reading of
/// one token's text.
/// </summary>
internal partial class ExpressionToken
{
	public TokenKind Id;
	public Associativity Arity;
	public DataType ResultType;

	public static bool IsNumber(string s)
	{
		return s != null && numberPattern.IsMatch(s.Trim());
	}

	/// <summary>
	/// Turns the text of one token into an operator, a function, a number, a length in millipoints
	/// or a literal name. A sign is unary where an operand is expected.
	/// </summary>
	public static ExpressionToken FromText(ExpressionParser parser, ParseContext context, string text)
	{
		bool expectOperand = context.ExpectOperand;
		ExpressionToken token = ReadText(parser, context, text);
		if (token.Arity == Associativity.Operand || token.Id == TokenKind.CloseParen)
		{
			context.ExpectOperand = false;
		}
		else
		{
			context.ExpectOperand = true;
		}
		return token;
	}

	private static ExpressionToken ReadText(ExpressionParser parser, ParseContext context, string text)
	{
		if (text == "+")
		{
			return context.ExpectOperand ? (ExpressionToken)new UnaryPlusOperator() : new AddOperator();
		}
		if (text == "-")
		{
			return context.ExpectOperand ? (ExpressionToken)new NegateOperator() : new SubtractOperator();
		}
		object symbol = ExpressionTokens.Symbols[text];
		if (symbol != null && (!context.ExpectOperand || text == "(" || text == ")" || text == ","))
		{
			return (ExpressionToken)symbol;
		}
		switch (text)
		{
			case "abs": return new AbsFunction();
			case "min": return new MinFunction();
			case "max": return new MaxFunction();
			case "round": return new RoundFunction();
			case "from-table-column": return new FromTableColumnFunction();
			case "inherited-property-value": return new InheritedPropertyValueFunction();
			case "label-end": return new LabelEndFunction();
			case "body-start": return new BodyStartFunction();
		}
		Property constant = parser.GetConstant(text);
		if (constant != null)
		{
			if (constant._type == PropertyKind.Number)
			{
				return new ExpressionToken(TokenKind.Number, DataType.Number, text, constant.getInteger());
			}
			return new ExpressionToken(TokenKind.Number, DataType.Length, text, parser.LengthOf(constant));
		}
		if (numberPattern.IsMatch(text))
		{
			return new ExpressionToken(TokenKind.Number, DataType.Number, text, ParseNumber(text));
		}
		Property length = new GenericProperty(PropertyKind.Unspecified, null);
		if (LengthProperty.TrySetAbsoluteLength(length, text) || LengthProperty.TrySetPercentage(length, text))
		{
			string number = length.getString(null);
			if (numberPattern.IsMatch(number))
			{
				return new ExpressionToken(TokenKind.Number, DataType.Length, text, parser.LengthOf(length));
			}
		}
		return new ExpressionToken(TokenKind.Literal, DataType.String, text, 0f);
	}
}
