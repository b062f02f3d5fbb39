using System;
using xslfo.properties;

/// <summary>
/// Evaluates a property value expression (XSL 1.1, 5.9): operands go on one stack, operators and
/// functions on another, and an operator is applied when one of no lower precedence follows it,
/// at a closing bracket or at the end.
/// </summary>
internal partial class ExpressionParser {
    /// <summary>
    /// Returns the value of text as read for property on container, or null when it is empty.
    /// </summary>
    public ExpressionToken Evaluate(Property property, FormattingObject container, string text) {
        if (text == null) {
            return null;
        }
        this.lastProperty = property;
        this.container = container;
        this.Characters = text.ToCharArray();
        this.position = 0;
        this.operandStack.Clear();
        this.operatorStack.Clear();
        this.operatorStack.Push(ExpressionTokens.EndOfInput);
        ParseContext context = new ParseContext();
        ExpressionToken token;
        while ((token = this.ReadToken(context)) != ExpressionTokens.EndOfInput) {
            if (token.Arity == Associativity.Operand || token.Id == TokenKind.Literal) {
                this.operandStack.Push(token);
            } else if (token.Id == TokenKind.OpenParen || isFunctionName(token) || token.Arity == Associativity.Unary) {
                this.operatorStack.Push(token);
            } else if (token.Id == TokenKind.CloseParen) {
                this.applyUntilOpenParen();
                this.operatorStack.Pop();
                if (isFunctionName((ExpressionToken)this.operatorStack.Peek())) {
                    this.ApplyTopOperator();
                }
            } else if (token.Id == TokenKind.Comma) {
                this.applyUntilOpenParen();
            } else {
                this.currentOperator = token;
                this.ProcessOperator();
            }
        }
        while (this.operatorStack.Peek() != ExpressionTokens.EndOfInput) {
            this.ApplyTopOperator();
        }
        if (this.operandStack.Count != 1) {
            throw new Exception("cannot evaluate expression '" + text + "'");
        }
        return (ExpressionToken)this.operandStack.Pop();
    }

    /// <summary>
    /// The object the expression is read for, which functions such as body-start() measure from.
    /// </summary>
    public FormattingObject GetContextObject() {
        return this.container;
    }

    internal Property GetConstant(string text) {
        return (Property)this.constants[text];
    }

    internal float LengthOf(Property value) {
        if (this.lastProperty == null) {
            return value.getMps(this.container);
        }
        return this.lastProperty.toMps(value._type, value.getString(null), this.container);
    }

    /// <summary>
    /// Pops the top operator and applies it to the operands; mod is the only one that is not a
    /// function token.
    /// </summary>
    public void ApplyTopOperator() {
        ExpressionToken op = (ExpressionToken)this.operatorStack.Pop();
        if (op.Id == TokenKind.OpenParen || op.Id == TokenKind.EndOfInput) {
            throw new Exception("unbalanced brackets in expression '" + new string(this.Characters) + "'");
        }
        if (op.Id == TokenKind.Modulo) {
            if (this.operandStack.Count < 2) {
                throw new Exception("not enough operands for mod");
            }
            ExpressionToken right = (ExpressionToken)this.operandStack.Pop();
            ExpressionToken left = (ExpressionToken)this.operandStack.Pop();
            if (right.Value == 0f) {
                throw new Exception("attempted to divide by zero");
            }
            this.operandStack.Push(new ExpressionToken(TokenKind.Number, left.ResultType, left.Text + " mod " + right.Text, left.Value % right.Value));
            return;
        }
        ((FunctionToken)op).evaluate(this, this.operandStack);
    }

    private void applyUntilOpenParen() {
        while (((ExpressionToken)this.operatorStack.Peek()).Id != TokenKind.OpenParen) {
            this.ApplyTopOperator();
        }
    }

    private static bool isFunctionName(ExpressionToken token) {
        switch ((int)token.Id) {
            case (int)TokenKind.Abs:
            case (int)TokenKind.Min:
            case (int)TokenKind.Max:
            case (int)TokenKind.Round:
            case (int)TokenKind.FromTableColumn:
            case (int)TokenKind.InheritedPropertyValue:
            case (int)TokenKind.LabelEnd:
            case (int)TokenKind.BodyStart:
                return true;
        }
        return false;
    }
}
