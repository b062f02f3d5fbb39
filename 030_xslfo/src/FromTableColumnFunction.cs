/// <summary>
/// Implements from-table-column(): pops a property name and reads that property, as a string, from
/// a table column covered by the context object's cell. It walks context object, enclosing cell,
/// its table and that table's columns; an unknown name or any missing link logs a warning and
/// leaves the result as the literal "auto". One operand token is pushed unless an exception
/// escapes, and an empty stack throws.
/// </summary>
internal class FromTableColumnFunction : FunctionToken
{
	public FromTableColumnFunction()
	{
		Arity = Associativity.Unary;
		Id = TokenKind.FromTableColumn;
		Precedence = 5;
		Text = "from-table-column";
	}

	public override void evaluate(ExpressionParser parser, System.Collections.Stack operands)
	{
		if (operands.Count < 1)
		{
			throw new System.Exception("not enough operands for from-table-column()");
		}
		ExpressionToken argument = (ExpressionToken)operands.Pop();
		// Default result: a String literal "auto" with Value 0, replaced only when every lookup
		// below succeeds.
		ExpressionToken result = new ExpressionToken(TokenKind.Literal, DataType.String, "auto", 0f);
		if (argument.Text == null)
		{
			torbera.logging.Logger.getLogger().warning("cannot parse from-table-column '" + argument.Text + "' - parent property name is null");
		}
		else
		{
			// Strips at most one quote from each end independently, so 'width', "width" and even
			// 'width" all become width; the popped token's Text is changed in place.
			if (argument.Text.StartsWith("'") || argument.Text.StartsWith("\""))
			{
				argument.Text = argument.Text.Substring(1, argument.Text.Length - 1);
			}
			if (argument.Text.EndsWith("'") || argument.Text.EndsWith("\""))
			{
				argument.Text = argument.Text.Substring(0, argument.Text.Length - 1);
			}
			short propertyId = IntConverter.ToShort(PropertyNames.IndexByName[argument.Text]);
			// A property id of 0 is taken to mean the name is not a known property.
			if (propertyId == 0)
			{
				torbera.logging.Logger.getLogger().warning("cannot parse from-table-column  '" + argument.Text + "'");
			}
			else
			{
				FormattingObject container = parser.GetContextObject();
				if (container == null)
				{
					torbera.logging.Logger.getLogger().warning("cannot parse from-table-column  '" + argument.Text + "' - container is null");
				}
				else
				{
					TableCell cell = container.getSelfOrListBody();
					if (cell == null)
					{
						torbera.logging.Logger.getLogger().warning("cannot parse from-table-column  '" + argument.Text + "' - cannot find containing cell");
					}
					else
					{
						int firstColumn = cell.GetColumnIndex();
						int lastColumn = cell.GetLastColumnIndex();
						TableBlock table = cell.getSelfOrTable();
						if (table == null)
						{
							torbera.logging.Logger.getLogger().warning("cannot parse from-table-column  '" + argument.Text + "' - cannot find containing table");
						}
						else
						{
							VisitableList columns = table.getColumns();
							if (columns == null || columns.IsEmptyList())
							{
								torbera.logging.Logger.getLogger().warning("cannot parse from-table-column  '" + argument.Text + "' - containing table has no columns");
							}
							else
							{
								TableColumnArea column = null;
								foreach (TableColumnArea item in columns)
								{
									int columnIndex = item.GetColumnIndex();
									// The first column whose index lies inside the cell's span,
									// from firstColumn to lastColumn, is used.
									if (columnIndex >= firstColumn && columnIndex <= lastColumn)
									{
										column = item;
										break;
									}
								}
								if (column == null)
								{
									torbera.logging.Logger.getLogger().warning("cannot parse from-table-column  '" + argument.Text + "' - cell is column# " + firstColumn + "-" + lastColumn + " cannot find matching column");
								}
								else
								{
									xslfo.properties.Property property = column.getProperty(propertyId);
									// The column's property is resolved against the original
									// context object, not the column, and the result is always
									// typed String with Value 0.
									result = new ExpressionToken(TokenKind.Literal, DataType.String, property.getString(container), 0f);
								}
							}
						}
					}
				}
			}
		}
		result.Arity = Associativity.Operand;
		operands.Push(result);
	}
}
