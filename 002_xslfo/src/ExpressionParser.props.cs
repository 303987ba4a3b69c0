using System;
using System.Collections;
using torbera.logging;
using xslfo.properties;

partial class ExpressionParser
{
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
        input = (expression == null ? "" : expression).ToCharArray();
        position = 0;
        try
        {
            ExpressionToken result = ParseValue();
            if (result == null)
            {
                return 0;
            }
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
        ExpressionToken bottom = new ExpressionToken(TokenType.Eof, "", TokenGrouping.End);
        operatorStack.Push(bottom);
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
                    callDepths.Push(-1);
                    state = _969.ExpectOperand;
                    break;
                case TokenGrouping.Separator:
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
        while (operatorStack.Peek() != bottom)
        {
            if (!IsPendingOperator((ExpressionToken)operatorStack.Peek()))
            {
                throw new Exception("missing ')'");
            }
            _2();
        }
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
        if (t.Kind == TokenType.Modulo)
        {
            return 9;
        }
        return t.Precedence;
    }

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
        int depth = (int)callDepths.Pop();
        if (depth < 0)
        {
            return;
        }
        FunctionToken function = (FunctionToken)operatorStack.Pop();
        if (function is UnsupportedFunction)
        {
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
            ExpressionToken right = (ExpressionToken)valueStack.Pop();
            ExpressionToken left = (ExpressionToken)valueStack.Pop();
            OperatorHelper.CheckCompatible(right, left);
            if (right.Value == 0f)
            {
                throw new Exception("attempted mod by zero");
            }
            valueStack.Push(new ExpressionToken(TokenType.Numeric, left.Unit, left.Symbol + " mod " + right.Symbol, left.Value % right.Value));
            return;
        }
        throw new Exception("cannot evaluate '" + op.Symbol + "'");
    }
}
