/*
 * Evaluates a property-value expression by operator-precedence parsing over two stacks: operands
 * in valueStack and pending operators, open brackets and function names in operatorStack. Evaluate
 * stores the property, container and characters in fields and resets position. ParseExpression
 * then pulls tokens from NextToken until the end token. Each binary operator first applies any
 * pending operators that bind at least as tightly, through _2. A function call records the operand
 * depth in callDepths so that CloseGroup can count its arguments. The fields hold the state of one
 * evaluation at a time.
 */
using System;
using System.Collections;
using xslfo;
using xslfo.collections;
using xslfo.properties;
using torbera.logging;

partial class ExpressionParser
{
    GenericMap predefined;
    /// <summary>
    /// Holds ExpressionToken operands; the results of operators and functions are pushed back here.
    /// </summary>
    private Stack valueStack;

    public ExpressionParser()
    {
        predefined = new GenericMap();
        valueStack = new Stack();
        operatorStack = new Stack();
    
        // Prebuilt tokens for a few common literals, keyed by their exact text.
        predefined["0"] = new GenericProperty((PropertyType)1, "0");
        predefined["1"] = new GenericProperty((PropertyType)1, "1");
        predefined["0pt"] = new GenericProperty((PropertyType)14, "0");
        predefined["2pt"] = new GenericProperty((PropertyType)14, "2");
        predefined["0%"] = new GenericProperty((PropertyType)7, "0");
    }

    public ExpressionToken ParseValue()
    {
        return ParseExpression();
    }

    private ExpressionToken NextToken(_969 section)
    {
        int start = position;
        while (position < input.Length)
        {
            if (position - start == 1)
            {
                if (input[start] == '(')
                {
                    return OperatorTable.OpenParenToken;
                }
                if (input[start] == ')')
                {
                    return OperatorTable.CloseParenToken;
                }
            }
            if (position >= input.Length)
            {
                break;
            }
            char c = input[position];
            bool isDelimiter = false;
            if ("-+/* (),".IndexOf(c) >= 0)
            {
                isDelimiter = true;
            }
            // A hyphen stays inside the token when the text just before it ends in one of the
            // listed names, or when the token so far is only letters and hyphens. So
            // "start-indent" is one token, but "2pt-1pt" splits at the hyphen because "2pt" holds
            // digits.
            if (c == '-')
            {
                string[] names = { "label", "body", "inherited", "inherited-property", "proportional-column-width", "proportional-column", "proportional", "font" };
                foreach (string name in names)
                {
                    int n = name.Length;
                    if (position >= start + n)
                    {
                        String o = new String(input, position - n, n);
                        if (name.Equals(o))
                        {
                            isDelimiter = false;
                            break;
                        }
                    }
                }
                // any other property name, e.g. start-indent in inherited-property-value()
                bool inName = position > start;
                for (int i = start; i < position && inName; i++)
                {
                    inName = Char.IsLetter(input[i]) || input[i] == '-';
                }
                if (inName)
                {
                    isDelimiter = false;
                }
            }
            if (!isDelimiter)
            {
                position++;
            }
            else if (c == ' ' || c == '\t')
            {
                if (position > start)
                {
                    break;
                }
                start++;
                position++;
            }
            else
            {
                if ((position - start) != 0)
                {
                    break;
                }
                position++;
                break;
            }
        }
        if (position == start)
        {
            return OperatorTable.EofToken;
        }
        {
            String p = new String(input, start, position - start);
            return ExpressionToken._1(this, section, p);
        }
    }

    public Property GetProperty()
    {
        return property;
    }

    public FlowObject2 GetContainer()
    {
        return container;
    }

    private Stack operatorStack;

    private void PushOperator()
    {
        operatorStack.Push(currentToken);
    }

    private void HandleOperator()
    {
        ApplyOperator();
    }

    /// <summary>
    /// Pushes currentToken directly when the top operator has the lower precedence. Otherwise it
    /// applies the top operator once through _2 and then pushes.
    /// </summary>
    private void ApplyOperator()
    {
        ExpressionToken top = (ExpressionToken) operatorStack.Peek();
        if (top.Precedence < currentToken.Precedence)
        {
            PushOperator();
            return;
        }
        if (top.Precedence > currentToken.Precedence)
        {
            _2();
            PushOperator();
            return;
        }
        _2();
        PushOperator();
    }

    /// <summary>
    /// Characters of the expression being parsed; Evaluate replaces them on each call.
    /// </summary>
    public char[] input;

    private Property property;
    private FlowObject2 container;
    /// <summary>
    /// Index of the next unread character in input.
    /// </summary>
    private int position;
    /// <summary>
    /// The token most recently read in ParseExpression; PushOperator pushes this token.
    /// </summary>
    private ExpressionToken currentToken;

    /// <summary>
    /// Operand-stack depth at each open function call, to count its arguments.
    /// </summary>
    private Stack callDepths = new Stack();

    /// <summary>
    /// Evaluates a property-value expression such as "2pt + 10%" or "max(1em, 12pt)" for the given
    /// property and container, and returns the result in millipoints. A malformed expression is
    /// logged and gives 0.
    /// </summary>
    public int Evaluate(Property p, FlowObject2 c, string expression)
    {
        property = p;
        container = c;
        // A null expression is treated as empty text.
        input = (expression == null ? "" : expression).ToCharArray();
        position = 0;
        try
        {
            ExpressionToken result = ParseValue();
            if (result == null)
            {
                return 0;
            }
            // Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 3.5 → 4.
            return (int)Math.Round(result.Value);
        }
        catch (Exception e)
        {
            Logger.getLogger().warning("cannot evaluate expression '" + expression + "': " + e.Message);
            return 0;
        }
    }

    /// <summary>
    /// Operator-precedence parse of the whole input; returns the single value left on the operand
    /// stack.
    /// </summary>
    private ExpressionToken ParseExpression()
    {
        valueStack.Clear();
        operatorStack.Clear();
        callDepths.Clear();
        // Sentinel that marks the floor of the operator stack; the final loop reduces until it is
        // on top again.
        ExpressionToken bottom = new ExpressionToken(TokenType.Eof, "", TokenGrouping.End);
        operatorStack.Push(bottom);
        // Becomes ExpectOperator after an operand or ")", and goes back to ExpectOperand after an
        // operator, "(" or ",". The state is passed to NextToken with each read.
        _969 state = _969.ExpectOperand;
        while (true)
        {
            currentToken = NextToken(state);
            if (currentToken.Grouping == TokenGrouping.End)
            {
                break;
            }
            if (currentToken.id != 0)
            {
                // a function call: the name waits below its "(" until the ")" is read
                operatorStack.Push(currentToken);
                // The very next token must be "(". Example: for "max(1em, 12pt)", max is pushed,
                // then "(", and the operand count 0 is recorded. When ")" arrives, two operands
                // lie above that depth.
                ExpressionToken open = NextToken(_969.ExpectOperand);
                if (open.Kind != TokenType.OpenParen)
                {
                    throw new Exception("'(' expected after " + currentToken.Symbol);
                }
                operatorStack.Push(open);
                callDepths.Push(valueStack.Count);
                state = _969.ExpectOperand;
                continue;
            }
            switch (currentToken.Grouping)
            {
                case TokenGrouping.Operand:
                    valueStack.Push(currentToken);
                    state = _969.ExpectOperator;
                    break;
                case TokenGrouping.OpenGroup:
                    PushOperator();
                    // -1 marks a plain bracket, so CloseGroup drops the bracket and does not call
                    // any function.
                    callDepths.Push(-1);
                    state = _969.ExpectOperand;
                    break;
                case TokenGrouping.Separator:
                    // A comma reduces pending operators back to the open bracket and leaves the
                    // bracket in place for the next argument.
                    ReduceToOpenGroup();
                    state = _969.ExpectOperand;
                    break;
                case TokenGrouping.CloseGroup:
                    CloseGroup();
                    state = _969.ExpectOperator;
                    break;
                case TokenGrouping.Unary:
                    // prefix operators wait for their operand
                    PushOperator();
                    state = _969.ExpectOperand;
                    break;
                case TokenGrouping.Binary:
                    // Because the test is >=, equal precedence reduces first, so operators of one
                    // level group to the left. For example, "a mod b mod c" is evaluated as (a mod
                    // b) mod c.
                    while (IsPendingOperator((ExpressionToken)operatorStack.Peek()) && PrecedenceOf((ExpressionToken)operatorStack.Peek()) >= PrecedenceOf(currentToken))
                    {
                        _2();
                    }
                    PushOperator();
                    state = _969.ExpectOperand;
                    break;
                default:
                    throw new Exception("unexpected '" + currentToken.Symbol + "'");
            }
        }
        // Only pending operators may remain. An open bracket or function name still on the stack
        // means a ")" never came.
        while (operatorStack.Peek() != bottom)
        {
            if (!IsPendingOperator((ExpressionToken)operatorStack.Peek()))
            {
                throw new Exception("missing ')'");
            }
            _2();
        }
        // Exactly one operand must remain; "1 2" leaves two and throws.
        if (valueStack.Count != 1)
        {
            throw new Exception("malformed expression");
        }
        return (ExpressionToken)valueStack.Pop();
    }

    /// <summary>
    /// An operator that is waiting for evaluation (not a bracket, not a function call name).
    /// </summary>
    private static bool IsPendingOperator(ExpressionToken t)
    {
        return t.id == 0 && (t.Grouping == TokenGrouping.Binary || t.Grouping == TokenGrouping.Unary);
    }

    /// <summary>
    /// mod binds like * and div.
    /// </summary>
    private static int PrecedenceOf(ExpressionToken t)
    {
        // Every other token keeps its own precedence.
        if (t.Kind == TokenType.Modulo)
        {
            return 9;
        }
        return t.Precedence;
    }

    /// <summary>
    /// Applies pending operators down to the nearest "(". A ")" or "," with no "(" reaches the
    /// bottom sentinel, which is not an open bracket, so it throws.
    /// </summary>
    private void ReduceToOpenGroup()
    {
        while (IsPendingOperator((ExpressionToken)operatorStack.Peek()))
        {
            _2();
        }
        if (((ExpressionToken)operatorStack.Peek()).Kind != TokenType.OpenParen)
        {
            throw new Exception("unbalanced ')' or ','");
        }
    }

    /// <summary>
    /// Reduces to the matching "(", drops it and, for a call, evaluates the function.
    /// </summary>
    private void CloseGroup()
    {
        ReduceToOpenGroup();
        operatorStack.Pop();
        // A depth of -1 means a plain bracket; any other value is the operand count when the
        // call's "(" was read.
        int depth = (int)callDepths.Pop();
        if (depth < 0)
        {
            return;
        }
        FunctionToken function = (FunctionToken)operatorStack.Pop();
        if (function is UnsupportedFunction)
        {
            // The argument count is the operands pushed since the "(". For example, a depth of 3
            // with 5 operands now gives 2.
            function.minoperands = valueStack.Count - depth;
        }
        function.evaluate(this, valueStack);
    }

    /// <summary>
    /// Applies the operator on top of the operator stack to the operand stack.
    /// </summary>
    private void _2()
    {
        ExpressionToken op = (ExpressionToken)operatorStack.Pop();
        // A function token on the operator stack evaluates itself against the operand stack.
        if (op is FunctionToken)
        {
            ((FunctionToken)op).evaluate(this, valueStack);
            return;
        }
        if (op.Kind == TokenType.Modulo)
        {
            if (valueStack.Count < 2)
            {
                throw new Exception("not enough operands for mod");
            }
            // Right is popped before left, so "7pt mod 2pt" computes 7 % 2 = 1. The remainder
            // takes the sign of the left side: -7 mod 2 gives -1.
            ExpressionToken right = (ExpressionToken)valueStack.Pop();
            ExpressionToken left = (ExpressionToken)valueStack.Pop();
            OperatorHelper.CheckCompatible(right, left);
            if (right.Value == 0f)
            {
                throw new Exception("attempted mod by zero");
            }
            // The result keeps the left operand's unit and records the text "left mod right" as
            // its symbol.
            valueStack.Push(new ExpressionToken(TokenType.Numeric, left.Unit, left.Symbol + " mod " + right.Symbol, left.Value % right.Value));
            return;
        }
        throw new Exception("cannot evaluate '" + op.Symbol + "'");
    }
}
