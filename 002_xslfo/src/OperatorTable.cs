/*
 * Holds the shared operator and punctuation tokens, and the Symbols map that ExpressionToken._1
 * looks words up in.
 */
using xslfo.collections;

class OperatorTable {
	/// <summary>
	/// Field initializers run before the static constructor body, so each token exists when Symbols
	/// is filled. UnaryPlusToken, AddToken, NegateToken and SubtractToken are never put in the map.
	/// </summary>
	public static GenericMap Symbols = new GenericMap();    public static ExpressionToken EofToken = new ExpressionToken(TokenType.Eof, "eof", TokenGrouping.End);    public static ExpressionToken OpenParenToken = new ExpressionToken(TokenType.OpenParen, "(", TokenGrouping.OpenGroup);    public static ExpressionToken CloseParenToken = new ExpressionToken(TokenType.CloseParen, ")", TokenGrouping.CloseGroup);    public static ExpressionToken CommaToken = new ExpressionToken(TokenType.Comma, ",", TokenGrouping.Separator);    public static ExpressionToken MultiplyToken = new MultiplyOperator();    public static ExpressionToken DivideToken = new DivideOperator();    public static ExpressionToken ModuloToken = new ExpressionToken(TokenType.Modulo, "mod", TokenGrouping.Binary);    public static ExpressionToken UnaryPlusToken = new UnaryPlusOperator();    public static ExpressionToken AddToken = new AddOperator();    public static ExpressionToken NegateToken = new NegateOperator();    public static ExpressionToken SubtractToken = new SubtractOperator();
	/// <summary>
	/// "/" and "div" share DivideToken, and "%" and "mod" share ModuloToken. A lone "%" is
	/// therefore modulo, while "50%" misses the map and is read as a percentage.
	/// </summary>
	static OperatorTable() {
		Symbols["%"] = ModuloToken;
		Symbols["*"] = MultiplyToken;
		Symbols["("] = OpenParenToken;
		Symbols[")"] = CloseParenToken;
		Symbols["/"] = DivideToken;
		Symbols["div"] = DivideToken;
		Symbols["mod"] = ModuloToken;
		Symbols[","] = CommaToken;
	}
}
