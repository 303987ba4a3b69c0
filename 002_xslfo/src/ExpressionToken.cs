using System;
using torbera.logging;

partial class ExpressionToken {
	private static RegexPattern numberPattern;    public string Symbol;    public float Value;    public short Precedence;
	static ExpressionToken() {
		// Accepts forms like "12", "-3.5", "4." and ".5", but a bare "-" or a leading "+" is
		// rejected.
		numberPattern = RegexBuilder.Build("^(-?\\d+(\\.\\d*)?|\\.\\d+)$");
	}
	public ExpressionToken() {
		Unit = UnitType.None;
		Grouping = TokenGrouping.None;
	}
	public ExpressionToken(TokenType t) {
		Unit = UnitType.None;
		Grouping = TokenGrouping.None;
		Kind = t;
	}
	public ExpressionToken(TokenType t, string str) {
		Unit = UnitType.None;
		Grouping = TokenGrouping.None;
		Kind = t;
		Symbol = str;
	}
	public ExpressionToken(TokenType t, string str, TokenGrouping gr) {
		Unit = UnitType.None;
		Kind = t;
		Symbol = str;
		Grouping = gr;
	}
	public ExpressionToken(TokenType t, string str, TokenGrouping gr, short precdnce) {
		Unit = UnitType.None;
		Kind = t;
		Symbol = str;
		Precedence = precdnce;
		Grouping = gr;
	}
	public ExpressionToken(TokenType t, UnitType u, string str) {
		// Unit is reset and then set from the argument, so the argument wins.
		Unit = UnitType.None;
		Grouping = TokenGrouping.None;
		Kind = t;
		Symbol = str;
		Unit = u;
	}
	public ExpressionToken(TokenType t, UnitType u, string str, float mps) {
		Unit = UnitType.None;
		Grouping = TokenGrouping.Operand;
		Kind = t;
		Unit = u;
		Symbol = str;
		Value = mps;
	}
	/// <summary>
	/// Null gives 0. Text that fails to parse logs a warning and also gives 0, so a bad number
	/// cannot be told apart from a real zero.
	/// </summary>
	public static float ParseFloat(string text) {
		if (text == null) {
			return 0f;
		}
		text = text.Trim().ToLower();
		double number = 0.0;
		try {
			// The invariant culture always parses a dot as the decimal separator, whatever the
			// system locale.
			number = Convert.ToDouble(text, Formats.InvariantCulture);
		} catch (Exception) {
			Logger.getLogger().warning("error converting '" + text + "' to double value");
		}
		return (float)number;
	}
	public virtual bool isFunction() {
		return false;
	}
}
