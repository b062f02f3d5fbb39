using System.Collections.Generic;

/// <summary>
/// The "background" shorthand: any of background-color (27), background-image (28),
/// background-repeat (29), background-attachment (26) and background-position (30 and 31, through
/// the background-position shorthand), in any order, separated by spaces. Parts that are absent
/// are left alone. Written at ValueWidth3, like background-position.
/// </summary>
internal class BackgroundProperty : OperatorHandler
{
	private readonly BackgroundPositionShorthandHandler position = new BackgroundPositionShorthandHandler();

	public override string getName()
	{
		return BackgroundPropertyName();
	}

	public static string BackgroundPropertyName()
	{
		return "background";
	}

	public override void createRealProperties(PdfWriter rc, FormattingObject container, string specified)
	{
		if (specified == null)
		{
			return;
		}
		short level = PropertyValueWidths.ValueWidth3;
		List<string> positionParts = new List<string>();
		foreach (string token in SplitTokens(specified.Trim()))
		{
			string lower = token.ToLowerInvariant();
			if (lower == "scroll" || lower == "fixed")
			{
				SetLonghand(rc, container, 26, token, level);
			}
			else if (lower == "repeat" || lower == "repeat-x" || lower == "repeat-y" || lower == "no-repeat")
			{
				SetLonghand(rc, container, 29, token, level);
			}
			else if (lower == "none" || lower.StartsWith("url("))
			{
				SetLonghand(rc, container, 28, token, level);
			}
			else if (IsPositionPart(lower))
			{
				positionParts.Add(token);
			}
			else if (lower == "inherit" && positionParts.Count == 0)
			{
				SetLonghand(rc, container, 27, token, level);
				SetLonghand(rc, container, 28, token, level);
				SetLonghand(rc, container, 29, token, level);
				SetLonghand(rc, container, 26, token, level);
			}
			else
			{
				// transparent, #RRGGBB, rgb(), rgb-icc(), system-color() or a colour name.
				SetLonghand(rc, container, 27, token, level);
			}
		}
		if (positionParts.Count > 0)
		{
			position.createRealProperties(rc, container, string.Join(" ", positionParts.ToArray()));
		}
	}

	private static bool IsPositionPart(string token)
	{
		if (token == "left" || token == "right" || token == "center" || token == "top" || token == "bottom")
		{
			return true;
		}
		// A length or a percentage starts with a digit, a sign or a decimal point.
		char c = token[0];
		return char.IsDigit(c) || ((c == '-' || c == '+' || c == '.') && token.Length > 1);
	}

	/// <summary>
	/// Splits on white space that is not inside parentheses or quotes, so url('a b.png') and
	/// rgb(1, 2, 3) stay whole.
	/// </summary>
	private static List<string> SplitTokens(string s)
	{
		List<string> tokens = new List<string>();
		System.Text.StringBuilder current = new System.Text.StringBuilder();
		int depth = 0;
		char quote = '\0';
		foreach (char c in s)
		{
			if (quote != '\0')
			{
				if (c == quote) quote = '\0';
				current.Append(c);
				continue;
			}
			if (c == '\'' || c == '"')
			{
				quote = c;
				current.Append(c);
			}
			else if (c == '(')
			{
				depth++;
				current.Append(c);
			}
			else if (c == ')')
			{
				if (depth > 0) depth--;
				current.Append(c);
			}
			else if (char.IsWhiteSpace(c) && depth == 0)
			{
				if (current.Length > 0)
				{
					tokens.Add(current.ToString());
					current.Length = 0;
				}
			}
			else
			{
				current.Append(c);
			}
		}
		if (current.Length > 0)
		{
			tokens.Add(current.ToString());
		}
		return tokens;
	}
}
