/// <summary>
/// Kind of an expression token. Numeric must stay 0: operand tokens are built with a literal 0.
/// Declared in the global namespace so that it is found before the internal System.TokenType.
/// </summary>
internal enum TokenType
{
    Numeric = 0,
    Plus,
    Subtract,
    Multiply,
    Divide,
    Modulo,
    Negate,
    Abs,
    Max,
    Min,
    Round,
    Floor,
    Ceiling,
    Function,
    Name,
    OpenParen,
    CloseParen,
    Comma,
    Eof
}

/// <summary>
/// Syntactic role of an expression token.
/// </summary>
internal enum TokenGrouping
{
    None,
    Operand,
    Unary,
    Binary,
    OpenGroup,
    CloseGroup,
    Separator,
    End
}

/// <summary>
/// Unit of an operand token. Value 5 (Millipoints) is used as a literal by the functions.
/// </summary>
internal enum UnitType
{
    None = 0,
    Dimensionless = 1,
    Percent = 2,
    Ems = 3,
    Name = 4,
    Millipoints = 5
}

/// <summary>
/// Tokenizer state: whether an operand or an operator is expected next. It decides whether
/// "+" and "-" are unary or binary.
/// </summary>
internal enum _969
{
    ExpectOperand,
    ExpectOperator
}
