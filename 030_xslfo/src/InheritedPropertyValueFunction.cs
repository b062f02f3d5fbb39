/// <summary>
/// Implements inherited-property-value(): pops a property name, strips one quote from each end, and
/// pushes that property's numeric value read from the parent of the nearest node specifying it.
/// Every failure, whether a null or unknown name, a null context object or no parent to read from,
/// logs a warning and yields a Length token of 12 instead.
/// </summary>
internal class InheritedPropertyValueFunction : FunctionToken
{
	public InheritedPropertyValueFunction()
	{
		Arity = Associativity.Unary;
		Id = TokenKind.InheritedPropertyValue;
		Precedence = 5;
		Text = "inherited-property-value";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 1)
		{
			throw new System.Exception("not enough operands for inherited-property-value()");
		}
		ExpressionToken argument = (ExpressionToken)operands.Pop();
		ExpressionToken result = null;
		if (argument.Text == null)
		{
			torbera.logging.Logger.getLogger().warning("cannot parse inherited property name '" + argument.Text + "' - parent property name is null");
			result = new ExpressionToken(TokenKind.Number, DataType.Length, "", 12f);
		}
		else
		{
			if (argument.Text.StartsWith("'") || argument.Text.StartsWith("\""))
			{
				argument.Text = argument.Text.Substring(1, argument.Text.Length - 1);
			}
			if (argument.Text.EndsWith("'") || argument.Text.EndsWith("\""))
			{
				argument.Text = argument.Text.Substring(0, argument.Text.Length - 1);
			}
			short propertyId = IntConverter.ToShort(PropertyNames.IndexByName[argument.Text]);
			if (propertyId == 0)
			{
				torbera.logging.Logger.getLogger().warning("cannot parse inherited property name '" + argument.Text + "'");
				result = new ExpressionToken(TokenKind.Number, DataType.Length, "", 12f);
			}
			else
			{
				FormattingObject container = parser.GetContextObject();
				if (container == null)
				{
					torbera.logging.Logger.getLogger().warning("cannot parse inherited property name '" + argument.Text + "' - container is null");
					result = new ExpressionToken(TokenKind.Number, DataType.Length, "", 12f);
				}
				else
				{
					// Climbs from the context object itself, stepping over BlockArea2 and
					// BlockBox2 nodes without testing them, and stops at the first that specifies
					// the property; ancestor ends null if none does.
					FormattingObject ancestor = container;
					while (ancestor != null)
					{
						if (ancestor is BlockArea2 || ancestor is BlockBox2)
						{
							ancestor = ancestor.getParent();
							continue;
						}
						if (ancestor.isPropertySpecified(propertyId))
						{
							break;
						}
						ancestor = ancestor.getParent();
					}
					// The value comes from the specifier's parent, or from the context's parent
					// when nothing specifies it. Example: context C under P under G; if P
					// specifies it, G is read; if C does, or nobody does, P is read.
					FormattingObject source = container.getParent();
					if (ancestor != null)
					{
						source = ancestor.getParent();
					}
					if (source == null)
					{
						torbera.logging.Logger.getLogger().warning("cannot parse inherited property name '" + argument.Text + "' - parent is null");
						result = new ExpressionToken(TokenKind.Number, DataType.Length, "", 12f);
					}
					else
					{
						float mps = source.getProperty(propertyId).getMps(source);
						result = new ExpressionToken(TokenKind.Number, DataType.Length, "", mps);
					}
				}
			}
		}
		result.Arity = Associativity.Operand;
		operands.Push(result);
	}
}
