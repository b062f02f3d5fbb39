internal class FromTableColumnFunction : FunctionToken
{
	public FromTableColumnFunction()
	{
		Arity = Associativity.Unary;
		Id = TokenKind.FromTableColumn;
		Precedence = 5;
		Text = "from-table-column";
	}

	/// <summary>
	/// Falls back to the literal "auto" whenever the column lookup fails, so a failure always
	/// yields an operand.
	/// </summary>
	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 1)
		{
			throw new System.Exception("not enough operands for from-table-column()");
		}
		ExpressionToken obj = (ExpressionToken)operands.Pop();
		ExpressionToken obj2 = new ExpressionToken(TokenKind.Literal, DataType.String, "auto", 0f);
		if (obj.Text == null)
		{
			torbera.logging.Logger.getLogger().warning("cannot parse from-table-column '" + obj.Text + "' - parent property name is null");
		}
		else
		{
			// Quotes are stripped the same way as in inherited-property-value.
			if (obj.Text.StartsWith("'") || obj.Text.StartsWith("\""))
			{
				obj.Text = obj.Text.Substring(1, obj.Text.Length - 1);
			}
			if (obj.Text.EndsWith("'") || obj.Text.EndsWith("\""))
			{
				obj.Text = obj.Text.Substring(0, obj.Text.Length - 1);
			}
			short num = IntConverter.ToShort(PropertyNames.IndexByName[obj.Text]);
			if (num == 0)
			{
				torbera.logging.Logger.getLogger().warning("cannot parse from-table-column  '" + obj.Text + "'");
			}
			else
			{
				FormattingObject obj3 = parser.GetContextObject();
				if (obj3 == null)
				{
					torbera.logging.Logger.getLogger().warning("cannot parse from-table-column  '" + obj.Text + "' - container is null");
				}
				else
				{
					TableCell obj4 = obj3.getSelfOrListBody();
					if (obj4 == null)
					{
						torbera.logging.Logger.getLogger().warning("cannot parse from-table-column  '" + obj.Text + "' - cannot find containing cell");
					}
					else
					{
						int num2 = obj4.GetColumnIndex();
						int lastColumn = obj4.copyPageSequenceProperty();
						TableBlock obj5 = obj4.getSelfOrTable();
						if (obj5 == null)
						{
							torbera.logging.Logger.getLogger().warning("cannot parse from-table-column  '" + obj.Text + "' - cannot find containing table");
						}
						else
						{
							VisitableList obj6 = obj5.getAncestorSpan();
							if (obj6 == null || obj6.IsEmptyList())
							{
								torbera.logging.Logger.getLogger().warning("cannot parse from-table-column  '" + obj.Text + "' - containing table has no columns");
							}
							else
							{
								TableColumnArea obj7 = null;
								foreach (TableColumnArea item in obj6)
								{
									int num3 = item.GetColumnIndex();
									// The first column whose index lies inside the cell's span,
									// from num2 to lastColumn, is used.
									if (num3 >= num2 && num3 <= lastColumn)
									{
										obj7 = item;
										break;
									}
								}
								if (obj7 == null)
								{
									torbera.logging.Logger.getLogger().warning("cannot parse from-table-column  '" + obj.Text + "' - cell is column# " + num2 + "-" + lastColumn + " cannot find matching column");
								}
								else
								{
									xslfo.properties.Property property = obj7.getProperty(num);
									// The column's property is read as a string in the context of
									// the cell's original object.
									obj2 = new ExpressionToken(TokenKind.Literal, DataType.String, property.getString(obj3), 0f);
								}
							}
						}
					}
				}
			}
		}
		obj2.Arity = Associativity.Operand;
		operands.Push(obj2);
	}
}
