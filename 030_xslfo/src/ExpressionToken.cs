internal partial class ExpressionToken
{
	/// <summary>
	/// Anchored pattern for plain decimals: an optional minus with digits and an optional fraction,
	/// or a bare fraction; "-12.5", "3." and ".5" match, "1e3" and "+4" do not.
	/// </summary>
	private static RegexMatcher numberPattern;

	public string Text;

	public float Value;

	public short Precedence;

	static ExpressionToken()
	{
		numberPattern = RegexFactory.CreateMatcher("^(-?\\d+(\\.\\d*)?|\\.\\d+)$");
	}

	public ExpressionToken()
	{
		ResultType = DataType.None;
		Arity = Associativity.None;
	}

	public ExpressionToken(TokenKind t)
	{
		ResultType = DataType.None;
		Arity = Associativity.None;
		Id = t;
	}

	public ExpressionToken(TokenKind t, string str)
	{
		ResultType = DataType.None;
		Arity = Associativity.None;
		Id = t;
		Text = str;
	}

	public ExpressionToken(TokenKind t, string str, Associativity gr)
	{
		ResultType = DataType.None;
		Id = t;
		Text = str;
		Arity = gr;
	}

	public ExpressionToken(TokenKind t, string str, Associativity gr, short precdnce)
	{
		ResultType = DataType.None;
		Id = t;
		Text = str;
		Precedence = precdnce;
		Arity = gr;
	}

	public ExpressionToken(TokenKind t, DataType u, string str)
	{
		ResultType = DataType.None;
		Arity = Associativity.None;
		Id = t;
		Text = str;
		ResultType = u;
	}

	/// <summary>
	/// Only this constructor sets Arity to Operand, and every new result token pushed by the
	/// evaluate methods here is built with it.
	/// </summary>
	public ExpressionToken(TokenKind t, DataType u, string str, float mps)
	{
		ResultType = DataType.None;
		Arity = Associativity.Operand;
		Id = t;
		ResultType = u;
		Text = str;
		Value = mps;
	}

	/// <summary>
	/// Returns 0 for null; otherwise trims and lower-cases the text and converts it with
	/// PdfStreamWriter.NumberFormat. A failed conversion is logged as a warning and also yields 0,
	/// so "abc" and "0" give the same result.
	/// </summary>
	public static float ParseNumber(string a)
	{
		if (a == null)
		{
			return 0f;
		}
		a = a.Trim().ToLower();
		double num = 0.0;
		try
		{
			num = System.Convert.ToDouble(a, PdfStreamWriter.NumberFormat);
		}
		catch (System.Exception t)
		{
			torbera.logging.Logger.getLogger().warning("error converting '" + a + "' to double value", t);
		}
		return (float)num;
	}

	/// <summary>
	/// FunctionToken overrides this to return true; plain tokens such as the parentheses, comma and
	/// Modulo return false.
	/// </summary>
	public virtual bool isFunction()
	{
		return false;
	}
}
