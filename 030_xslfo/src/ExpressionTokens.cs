/// <summary>
/// Creates one shared instance of each punctuation and operator token in the static constructor and
/// registers eight spellings in Symbols. "/" and "div" map to the same DivideOperator instance, and
/// "%" and "mod" to the same Modulo token.
/// </summary>
internal class ExpressionTokens
{
	public static xslfo.collections.GenericMap Symbols;

	public static ExpressionToken EndOfInput;

	public static ExpressionToken OpenParen;

	public static ExpressionToken CloseParen;

	public static ExpressionToken Comma;

	public static ExpressionToken Multiply;

	public static ExpressionToken Divide;

	public static ExpressionToken Modulo;

	public static ExpressionToken UnaryPlus;

	public static ExpressionToken Add;

	public static ExpressionToken Negate;

	public static ExpressionToken Subtract;

	static ExpressionTokens()
	{
		Symbols = new xslfo.collections.GenericMap();
		EndOfInput = new ExpressionToken(TokenKind.EndOfInput, "eof", Associativity.End);
		OpenParen = new ExpressionToken(TokenKind.OpenParen, "(", Associativity.OpenParen);
		CloseParen = new ExpressionToken(TokenKind.CloseParen, ")", Associativity.CloseParen);
		Comma = new ExpressionToken(TokenKind.Comma, ",", Associativity.Separator);
		Multiply = new MultiplyOperator();
		Divide = new DivideOperator();
		// Modulo is a plain ExpressionToken rather than a FunctionToken, so it has no evaluate of
		// its own.
		Modulo = new ExpressionToken(TokenKind.Modulo, "mod", Associativity.Binary);
		UnaryPlus = new UnaryPlusOperator();
		Add = new AddOperator();
		Negate = new NegateOperator();
		Subtract = new SubtractOperator();
		// Add, Subtract, UnaryPlus and Negate are not registered here; "+" and "-" are each the
		// Text of two tokens.
		Symbols["%"] = Modulo;
		Symbols["*"] = Multiply;
		Symbols["("] = OpenParen;
		Symbols[")"] = CloseParen;
		Symbols["/"] = Divide;
		Symbols["div"] = Divide;
		Symbols["mod"] = Modulo;
		Symbols[","] = Comma;
	}
}
