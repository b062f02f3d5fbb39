internal class InheritedPropertyValueFunction : FunctionToken
{
	public InheritedPropertyValueFunction()
	{
		Arity = Associativity.Unary;
		Id = TokenKind.InheritedPropertyValue;
		Precedence = 5;
		Text = "inherited-property-value";
	}

	/// <summary>
	/// Any failure logs a warning and falls back to a length of 12 instead of throwing.
	/// </summary>
	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 1)
		{
			throw new System.Exception("not enough operands for inherited-property-value()");
		}
		ExpressionToken obj = (ExpressionToken)operands.Pop();
		ExpressionToken obj2 = null;
		if (obj.Text == null)
		{
			torbera.logging.Logger.getLogger().warning("cannot parse inherited property name '" + obj.Text + "' - parent property name is null");
			obj2 = new ExpressionToken(TokenKind.Number, DataType.Length, "", 12f);
		}
		else
		{
			// Strips one matching quote at each end, so 'font-size' becomes font-size.
			if (obj.Text.StartsWith("'") || obj.Text.StartsWith("\""))
			{
				obj.Text = obj.Text.Substring(1, obj.Text.Length - 1);
			}
			if (obj.Text.EndsWith("'") || obj.Text.EndsWith("\""))
			{
				obj.Text = obj.Text.Substring(0, obj.Text.Length - 1);
			}
			short num = IntConverter.ToShort(PropertyNames.IndexByName[obj.Text]);
			// A lookup result of zero means the name is unknown.
			if (num == 0)
			{
				torbera.logging.Logger.getLogger().warning("cannot parse inherited property name '" + obj.Text + "'");
				obj2 = new ExpressionToken(TokenKind.Number, DataType.Length, "", 12f);
			}
			else
			{
				FormattingObject obj3 = parser.GetContextObject();
				if (obj3 == null)
				{
					torbera.logging.Logger.getLogger().warning("cannot parse inherited property name '" + obj.Text + "' - container is null");
					obj2 = new ExpressionToken(TokenKind.Number, DataType.Length, "", 12f);
				}
				else
				{
					FormattingObject obj4 = obj3;
					while (obj4 != null)
					{
						// Wrapper block objects are skipped so that they never count as the
						// specifying ancestor.
						if (obj4 is BlockArea2 || obj4 is BlockBox2)
						{
							obj4 = obj4.getParent();
							continue;
						}
						if (obj4.isPropertySpecified(num))
						{
							break;
						}
						obj4 = obj4.getParent();
					}
					// The value is read from the parent of the nearest ancestor that specifies the
					// property, or from the context's parent when none does.
					FormattingObject obj5 = obj3.getParent();
					if (obj4 != null)
					{
						obj5 = obj4.getParent();
					}
					if (obj5 == null)
					{
						torbera.logging.Logger.getLogger().warning("cannot parse inherited property name '" + obj.Text + "' - parent is null");
						obj2 = new ExpressionToken(TokenKind.Number, DataType.Length, "", 12f);
					}
					else
					{
						float mps = obj5.getProperty(num).getMps(obj5);
						obj2 = new ExpressionToken(TokenKind.Number, DataType.Length, "", mps);
					}
				}
			}
		}
		obj2.Arity = Associativity.Operand;
		operands.Push(obj2);
	}
}
