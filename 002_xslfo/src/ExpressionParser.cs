using System;
using System.Collections;
using xslfo;
using xslfo.collections;
using xslfo.properties;

partial class ExpressionParser
{
    GenericMap predefined;
    private Stack valueStack;

    public ExpressionParser()
    {
        predefined = new GenericMap();
        valueStack = new Stack();
        operatorStack = new Stack();
    
        // Literal texts that map straight to prebuilt properties, keyed by their exact source
        // text.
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

    /// <summary>
    /// Returns one token starting at position and advances position past it. Spaces and tabs before
    /// a token are skipped, and operators, parentheses and commas come back as single-character
    /// tokens. A '-' stays inside a word only right after one of the listed names, so
    /// "proportional-column-width" stays whole while "10pt-2pt" gives "10pt", "-", "2pt".
    /// </summary>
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
        // Nothing left except spaces gives EofToken.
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
    /// The operator stack must not be empty, because Peek throws otherwise. A token of higher
    /// precedence than the top is pushed directly. For equal or lower precedence, _2 runs once and
    /// then the token is pushed.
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

    public char[] input;

    private Property property;
    private FlowObject2 container;
    private int position;
    private ExpressionToken currentToken;
}
