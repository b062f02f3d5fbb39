/// <summary>
/// How an expression token takes its operands: none, one, two, or as an operand or bracket.
/// </summary>
internal enum Associativity {
    None,
    Operand,
    Unary,
    Binary,
    OpenParen,
    CloseParen,
    Separator,
    End
}
