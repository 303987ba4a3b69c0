/*
 * Represents one token of a property-value expression and turns the words of an expression into
 * tokens. _1 classifies a word by trying, in order, the "+"/"-" rule, the shared symbols of
 * OperatorTable, a new object from CreateFunction, a plain number, a percentage, an em length,
 * another two-letter unit, and finally a name. The parser supplies the property and container that
 * percentages and ems are measured against.
 */
using System;
using torbera.logging;
using Property = xslfo.properties.Property;

partial class ExpressionToken {
	/// <summary>
	/// numberPattern takes an optional minus and digits with an optional fraction, or a bare
	/// fraction: "12", "-3.5", "7." and ".5" match, while "-.5" and "1e3" do not.
	/// </summary>
	private static RegexPattern numberPattern;    public string Symbol;    public float Value;    public short Precedence;
	static ExpressionToken() {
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
	/// Null gives 0. Otherwise the text is trimmed, lower-cased and parsed with
	/// Formats.InvariantCulture, and text that fails to convert is logged as a warning and gives 0.
	/// </summary>
	public static float ParseFloat(string text) {
		if (text == null) {
			return 0f;
		}
		text = text.Trim().ToLower();
		double number = 0.0;
		try {
			number = Convert.ToDouble(text, Formats.InvariantCulture);
		} catch (Exception) {
			Logger.getLogger().warning("error converting '" + text + "' to double value");
		}
		return (float)number;
	}
	public virtual bool isFunction() {
		return false;
	}

	public TokenType Kind;
	public UnitType Unit;
	public TokenGrouping Grouping;
	/// <summary>
	/// Number of operands a function takes from the operand stack.
	/// </summary>
	public int minoperands;
	/// <summary>
	/// Function number; 0 for operators and operands. Set for every function that is called with
	/// parentheses.
	/// </summary>
	public int id;

	/// <summary>
	/// Classifies one word of an expression. "+" and "-" are unary where an operand is expected and
	/// binary after an operand. Lengths are converted into millipoints, percentages and ems with
	/// the property and container of the parser; other words become name operands.
	/// </summary>
	public static ExpressionToken _1(ExpressionParser parser, _969 state, string text) {
		// "+" and "-" are decided here because OperatorTable.Symbols holds no entry for them.
		if (text == "+") {
			return state == _969.ExpectOperand ? (ExpressionToken)new UnaryPlusOperator() : new AddOperator();
		}
		if (text == "-") {
			return state == _969.ExpectOperand ? (ExpressionToken)new NegateOperator() : new SubtractOperator();
		}
		// A table hit returns the shared instance, so every "*" in every expression is the same
		// object.
		object symbol = OperatorTable.Symbols[text];
		if (symbol != null) {
			return (ExpressionToken)symbol;
		}
		// A function name yields a fresh object for each occurrence; other words get null and fall
		// through.
		ExpressionToken function = CreateFunction(text);
		if (function != null) {
			return function;
		}
		if (numberPattern.Matches(text)) {
			return new ExpressionToken(TokenType.Numeric, UnitType.Dimensionless, text, ParseFloat(text));
		}
		Property property = parser.GetProperty();
		FlowObject2 container = parser.GetContainer();
		// Example: "50%" with a percent base of 20000 gives 20000 * 50 / 100 = 10000. Without a
		// property the base is 0, so the result is 0.
		if (text.EndsWith("%") && numberPattern.Matches(text.Substring(0, text.Length - 1))) {
			float pct = ParseFloat(text.Substring(0, text.Length - 1));
			float reference = property == null ? 0f : property.getPercentBaseMps(container);
			return new ExpressionToken(TokenType.Numeric, UnitType.Millipoints, text, reference * pct / 100f);
		}
		// Example: "1.5em" without a property gives 1.5 * 12000 = 18000. This test runs before the
		// general unit rule below.
		if (text.EndsWith("em") && numberPattern.Matches(text.Substring(0, text.Length - 2))) {
			float ems = ParseFloat(text.Substring(0, text.Length - 2));
			float em = property == null ? 12000f : property.getEmMps(container);
			return new ExpressionToken(TokenType.Numeric, UnitType.Millipoints, text, ems * em);
		}
		float mps;
		// The text minus its last two characters must be a number. For "12pt" that part is "12",
		// and the whole text goes to lengthTextToMps. "auto" has the part "au", so it becomes a
		// name.
		if (text.Length > 2 && numberPattern.Matches(text.Substring(0, text.Length - 2)) && Property.lengthTextToMps(text, out mps)) {
			return new ExpressionToken(TokenType.Numeric, UnitType.Millipoints, text, mps);
		}
		// property names (inherited-property-value) and quoted strings
		return new ExpressionToken(TokenType.Name, UnitType.Name, text, 0f);
	}

	/// <summary>
	/// A new function object for a function name, or null.
	/// </summary>
	private static ExpressionToken CreateFunction(string name) {
		// Only some cases set id and minoperands. label-end, body-start and
		// inherited-property-value keep 0 for both, and the two column functions share id 10.
		FunctionToken f = null;
		switch (name) {
			case "abs":
				f = new AbsFunction();
				f.id = 1;
				f.minoperands = 1;
				break;
			case "max":
				f = new MaxFunction();
				f.id = 2;
				f.minoperands = 2;
				break;
			case "min":
				f = new MinFunction();
				f.id = 3;
				f.minoperands = 2;
				break;
			case "round":
				f = new RoundFunction();
				f.id = 4;
				f.minoperands = 1;
				break;
			case "floor":
				f = new FloorFunction();
				f.id = 5;
				f.minoperands = 1;
				break;
			case "label-end":
				f = new LabelEndFunction();
				break;
			case "body-start":
				f = new BodyStartFunction();
				break;
			case "ceiling":
				f = new CeilingFunction();
				f.id = 8;
				f.minoperands = 1;
				break;
			case "inherited-property-value":
				f = new InheritedPropertyValueFunction();
				break;
			case "from-table-column":
			case "proportional-column-width":
				f = new UnsupportedFunction(name);
				f.id = 10;
				break;
		}
		return f;
	}
}
