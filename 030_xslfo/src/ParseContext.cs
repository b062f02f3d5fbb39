/// <summary>
/// State that reading an expression carries from one token to the next: whether an operand is
/// expected, which tells a unary sign from a binary operator.
/// </summary>
internal class ParseContext {
    public bool ExpectOperand = true;
}
