/// <summary>
/// Kind of a token of a property value expression.
/// </summary>
internal enum TokenKind {
    Number,
    Literal,
    OpenParen,
    CloseParen,
    Comma,
    EndOfInput,
    Plus,
    Subtract,
    Negate,
    Multiply,
    Divide,
    Modulo,
    Abs,
    Min,
    Max,
    Round,
    FromTableColumn,
    InheritedPropertyValue,
    LabelEnd,
    BodyStart
}
