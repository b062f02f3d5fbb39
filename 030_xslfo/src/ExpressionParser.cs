/*
 * Holds the state of an expression parser working over a character array. ReadToken scans
 * Characters from position and turns each piece into an ExpressionToken, while operators are
 * stacked according to precedence. Names contain hyphens that also serve as the minus sign, so a
 * static table of known hyphenated prefixes, filled once by the first constructor, tells the
 * scanner when a '-' continues a name.
 */
using System;
using xslfo.collections;
using xslfo.properties;

internal partial class ExpressionParser {
    private GenericMap constants;
    private System.Collections.Stack operandStack;
    private System.Collections.Stack operatorStack;
    private int position;
    public char[] Characters;
    private Property lastProperty;
    private FormattingObject container;
    private ExpressionToken currentOperator;
    
    public ExpressionParser() {
        this.constants = new GenericMap();
        this.operandStack = new System.Collections.Stack();
        this.operatorStack = new System.Collections.Stack();
        // These preset values are filled before the lock block, since the early return inside it
        // ends the constructor and would skip anything placed after it.
        this.constants["0"] = new GenericProperty(2, "0");
        this.constants["1"] = new GenericProperty(2, "1");
        this.constants["0pt"] = new GenericProperty(15, "0");
        this.constants["2pt"] = new GenericProperty(15, "2");
        this.constants["0%"] = new GenericProperty(8, "0");
        
        // Fills the shared table only once, because a later constructor sees a non-empty table and
        // returns. The check sits inside the lock so that two parsers created at the same time
        // cannot both fill it.
        lock(prefixLock) {
            if (hyphenatedNames.size() != 0) {
                return;
            }
            
            int i;
            
            for (i = 0; i < PropertyNames.Names.Length; i++)
            {
                string text = PropertyNames.Names[i];
                if (text != null && text.IndexOf("-") > -1)
                {
                    string[] value = RegexMatcher.Split(text, "-");
                    System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                    int j;
                    // The loop stops before the last segment, so only proper prefixes are stored.
                    // Example: "border-bottom-width" splits into three parts and adds "border" and
                    // "border-bottom", each mapped to itself.
                    for (j = 0; j < value.Length - 1; j++)
                    {
                        if (j > 0)
                        {
                            stringBuilder.Append("-");
                        }
                        stringBuilder.Append(value[j]);
                        string prefix = stringBuilder.ToString();
                        hyphenatedNames.setString(prefix, prefix);
                    }
                }
            }
            // These entries map partial function names to the full name, so scanning
            // "from-table-column" does not stop at either hyphen.
            hyphenatedNames.setString("inherited-property-value", "inherited-property-value");
            hyphenatedNames.setString("inherited-property", "inherited-property-value");
            hyphenatedNames.setString("inherited", "inherited-property-value");
            hyphenatedNames.setString("from-table-column", "from-table-column");
            hyphenatedNames.setString("from-table", "from-table-column");
            hyphenatedNames.setString("from", "from-table-column");
            hyphenatedNames.setString("label", "label-start-and-end");
            hyphenatedNames.setString("body", "body-start-and-end");
            hyphenatedNames.setString("proportional-column-width", "proportional-column-width");
            hyphenatedNames.setString("proportional-column", "proportional-column-width");
            hyphenatedNames.setString("proportional", "proportional-column-width");
        }
    }
    
    public ExpressionToken NextTerm() {
        return null;
    }
    
    /// <summary>
    /// Reads one token from position and leaves position just after it. Characters accumulate until
    /// one of - + / * space ( ) , is met. Leading spaces are skipped, and a delimiter met before
    /// anything has been read becomes a one-character token. Example: for "1pt + 2pt" successive
    /// calls yield "1pt", "+" and "2pt", then EndOfInput.
    /// </summary>
    private ExpressionToken ReadToken(ParseContext context) {
        int start = this.position;
        while (this.position < this.Characters.Length) {
            if (this.position - start == 1) {
                if (this.Characters[start] == '(') {
                    return ExpressionTokens.OpenParen;
                }
                if (this.Characters[start] == ')') {
                    return ExpressionTokens.CloseParen;
                }
            }
            if (this.position >= this.Characters.Length) {
                break;
            }
            char c = this.Characters[this.position];
            bool endsToken = false;
            if ("-+/* (),".IndexOf(c) >= 0) {
                endsToken = true;
            }
            // A hyphen continues the token when the text read so far, as it is or without one
            // leading quote, is a key in the table. Otherwise it ends the token and comes back as
            // its own token on the next call.
            if (c == '-') {
                string readSoFar = new string(this.Characters, start, this.position - start);
                if (hyphenatedNames.ContainsKey(readSoFar)) {
                    endsToken = false;
                }
                if (readSoFar.Length > 1 && readSoFar.StartsWith("'")) {
                    readSoFar = readSoFar.Substring(1);
                    if (hyphenatedNames.ContainsKey(readSoFar)) {
                        endsToken = false;
                    }
                }
            }
            if (endsToken) {
                // A space ends a token that has already started. With nothing read yet, start and
                // position both move past the space, so leading spaces never become part of a
                // token.
                if (c == ' ' || c == '\u0009') {
                    if (this.position > start) {
                        break;
                    }
                    start++;
                    this.position++;
                }
                else {
                    if (this.position - start != 0) {
                        break;
                    }
                    this.position++;
                    break;
                }
            }
            else {
                this.position++;
            }
        }
        // Nothing was consumed, so the input is exhausted or holds only spaces.
        if (this.position == start) {
            return ExpressionTokens.EndOfInput;
        }
        string tokenText = new string(this.Characters, start, this.position - start);
        return ExpressionToken.FromText(this, context, tokenText);
    }
    
    public Property GetLastProperty() {
        return this.lastProperty;
    }
    
    public FormattingObject GetContainer() {
        return this.container;
    }
    
    private void PushCurrentOperator() {
        this.operatorStack.Push(this.currentOperator);
    }
    
    private void ProcessOperator() {
        this.PushByPrecedence();
    }
    
    /// <summary>
    /// Precondition: operatorStack must not be empty, because Stack.Peek throws on an empty stack.
    /// A current operator with higher precedence than the top is pushed straight on. Otherwise
    /// exactly one stacked operator is applied first, so equal precedence evaluates left to right.
    /// Example: a top of precedence 2 and a current operator of precedence 1 applies the top before
    /// pushing.
    /// </summary>
    private void PushByPrecedence() {
        ExpressionToken result = (ExpressionToken) this.operatorStack.Peek();
        if (result.Precedence < this.currentOperator.Precedence) {
            this.PushCurrentOperator();
            return;
        }
        if (result.Precedence > this.currentOperator.Precedence) {
            this.ApplyTopOperator();
            this.PushCurrentOperator();
            return;
        }
        this.ApplyTopOperator();
        this.PushCurrentOperator();
    }
    
    private static GenericMap hyphenatedNames = new GenericMap();
    
    /// <summary>
    /// An empty array used only as the lock object guarding the one-time fill of hyphenatedNames.
    /// </summary>
    private static byte[] prefixLock = new byte[0];
}
