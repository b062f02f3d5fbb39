/*
 * Turns compact slash-separated paths such as "/a//b[2]" into a list of SymbolStep values, and
 * turns such a list back into a regex for matching paths. Parse runs PathMatcher once and reads
 * the repeated step, symbol and predicate captures in parallel. It assigns each predicate to the
 * step it follows, then decodes it with PredicateMatcher into a kind, a comparison, a symbol, a
 * value or an integer. MakeMatcher rebuilds a pattern anchored at the end of the string. In it a
 * child step matches one level, and a descendant step allows any number of intermediate
 * "/name[...]" segments. MakeMatcher accepts any bracketed text after a symbol and does not check
 * predicates.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Text.RegularExpressions;
using Ralsanex.Kernos;

namespace Ralsanex.Cfw.Core
{
    /// <summary>
    /// Parser for SymbolXPath queries.
    /// </summary>
    /// <remarks>
    /// Provides an algorithm to match Xml node with compact SymbolXPath queries.
    /// </remarks>
    internal sealed class SymbolXPathParser
    {
        /// <summary>
        /// Identifiers.
        /// </summary>
        private const string StepId = "step";
        /// <summary>
        /// Each group name is used both inside the patterns and in the Groups lookups in Parse, so
        /// the two stay in step through these constants.
        /// </summary>
        private const string PredicateId = "predicate";
        private const string LastId = "last";
        private const string PositionId = "position";
        private const string IntegerId = "int";
        private const string OperatorId = "operator";
        private const string SymbolId = "symbol";
        private const string FloatId = "float";
        private const string StringId = "string";
        private const string ValueId = "value";
        private const string SymbolValueId = "symbolValue";
        private const string PositionValueId = "positionValue";
        private const string FullStepId = "fullStep";

        /// <summary>
        /// Patterns.
        /// </summary>
        private const string StepPattern = "(?'" + StepId + "'/{1,2}|[.])";
        /// <summary>
        /// The symbol is either an identifier or a single "*" wildcard.
        /// </summary>
        private const string SymbolPattern = @"(?'" + SymbolId + "'" + SymbolPatternNC + "|[*])";
        /// <summary>
        /// The lazy ".+?" stops at the first closing bracket, so predicate text cannot contain "]".
        /// </summary>
        private const string GeneralPredicatePattern = @"(?'" + PredicateId + @"'[\[].+?[\]])";
        /// <summary>
        /// The fullStep group repeats, and .NET keeps every capture of a repeated group, so
        /// "/a//b[2]" yields steps "/" and "//", symbols "a" and "b", and one predicate "[2]". The
        /// pattern is not anchored.
        /// </summary>
        private const string PathPattern =
            @"(?'" + FullStepId + @"'" +
            StepPattern +
            SymbolPattern +
            GeneralPredicatePattern + "?)+";

        private const string LastPattern = @"(?'" + LastId + @"'last\(\))";
        private const string PositionPattern = @"(?'" + PositionId + @"'position\(\))";
        /// <summary>
        /// The pattern requires a nonzero first digit, so "0" and numbers with leading zeros are
        /// not integers here.
        /// </summary>
        private const string IntegerPattern = @"(?'" + IntegerId + "'[1-9][0-9]*)";
        private const string OperatorPattern = @"(?'" + OperatorId + @"'!=|<=|>=|<|>|=)";
        /// <summary>
        /// A float needs a nonzero leading digit before the dot, so "1.5" matches but "0.5" does
        /// not.
        /// </summary>
        private const string FloatPattern = @"(?'" + FloatId + @"'[1-9][0-9]*[.][0-9]*)";
        private const string StringPattern = @"(?'" + StringId + @"'['][^']*['])";
        /// <summary>
        /// The sign and the quotes fall inside the value group, and Parse stores that group, so
        /// "[name='x']" keeps "'x'" with its quotes as predValue.
        /// </summary>
        private const string ValuePattern =
            @"(?'" + ValueId + @"'" +
            StringPattern + "|[+-]?" +
            FloatPattern + "|[+-]?" +
            IntegerPattern + ")";

        private const string SymbolValuePattern =
            @"(?'" + SymbolValueId + @"'(" + SymbolPattern + ")" +
            "(" + OperatorPattern + ")" +
            "(" + ValuePattern + "))";

        /// <summary>
        /// A position predicate also fills the shared int group, which is why Parse tests
        /// PositionValueId before IntegerId.
        /// </summary>
        private const string PositionValuePattern =
            @"(?'" + PositionValueId + @"'(" + PositionPattern + ")" +
            "(" + OperatorPattern + ")" +
            "(" + IntegerPattern + "))";

        /// <summary>
        /// The pattern is not anchored, so Match scans from the opening bracket onward and takes
        /// the first alternative that fits at the earliest position.
        /// </summary>
        private const string PredicatePattern =
                    "(?'" + IntegerId + @"'[1-9][0-9]*)|" +
                    LastPattern + @"|" +
                    PositionValuePattern + @"|" +
                    SymbolValuePattern;


        /// <summary>
        /// Compiled regex for parsing the SymbolXPath.
        /// </summary>
        private static readonly Regex PathMatcher = new Regex(PathPattern, RegexOptions.Compiled);

        /// <summary>
        /// Compiled regex for parsing predicates.
        /// </summary>
        private static readonly Regex PredicateMatcher = new Regex(
            PredicatePattern,
            RegexOptions.Compiled);

        #region Builder stuff
        /// <summary>
        /// Patterns for building the final pattern.
        /// </summary>
        private const string ChildPattern = "/";
        /// <summary>
        /// Being non-capturing, this pattern can be reused in SymbolPattern and in MakeMatcher
        /// without adding groups.
        /// </summary>
        private const string SymbolPatternNC = @"(?:[_a-zA-Z][_a-zA-Z0-9]*)";
        /// <summary>
        /// Lets a built matcher skip any bracketed predicate text that follows a name in the tested
        /// path.
        /// </summary>
        private const string GeneralPredicatePatternNC = @"(?:[\[].*?[\]])?";
        /// <summary>
        /// The pattern is zero or more "/name[...]" segments followed by one "/". A descendant step
        /// for "b" therefore matches "/b", "/x/b" and "/x[1]/y/b".
        /// </summary>
        private const string DescendantPattern =
            "(?:" +
            "/" +
            SymbolPatternNC +
            GeneralPredicatePatternNC +
            ")*?" +
            "/";

        private const string OpenNC = "(?:";
        private const string Close = ")";
        /// <summary>
        /// Only the end is anchored, so the matcher for "/b" also matches "/a/b".
        /// </summary>
        private const string EndStringPattern = "$";
        #endregion

        #region Public methods

        /// <summary>
        /// Matching a path.
        /// </summary>
        /// <param name="pPath">Expression to match.</param>
        /// <returns>A collection of steps matching the specified expression.</returns>
        internal static List<SymbolXPath.SymbolStep> Parse(string pPath)
        {
            // An input that does not match leaves this list empty.
            List<SymbolXPath.SymbolStep> result = new List<SymbolXPath.SymbolStep>();

            Match m = PathMatcher.Match(pPath);
            if (m != Match.Empty && m.Success)
            {
                // Step and symbol are captured together in each repetition, so index i is the same
                // step in both collections; predicates are optional and may be fewer.
                CaptureCollection stepsCaptures = m.Groups[StepId].Captures;
                CaptureCollection symbolsCaptures = m.Groups[SymbolId].Captures;
                CaptureCollection predicates = m.Groups[PredicateId].Captures;
                IEnumerator predicatesEnumerator = predicates.GetEnumerator();
                // The predicates are walked in text order, and hasPredicate turns false once they
                // run out.
                bool hasPredicate = predicatesEnumerator.MoveNext();

                int count = stepsCaptures.Count;
                for (int i = 0; i < count; i++)
                {
                    string symbol = symbolsCaptures[i].Value;
                    // Only "//" gives Descendant; both "/" and "." give Child.
                    SymbolXPath.StepKind stepKind = (stepsCaptures[i].Value == "//") ? SymbolXPath.StepKind.Descendant : SymbolXPath.StepKind.Child;
                    SymbolXPath.PredicateKind predicateKind = SymbolXPath.PredicateKind.None;
                    SymbolXPath.PredicateCompare predicateCompare = SymbolXPath.PredicateCompare.None;
                    string predSymbol = string.Empty;
                    string predValue = string.Empty;
                    // -1 marks that no index or position number applies.
                    int index = -1;

                    if (hasPredicate)
                    {
                        // A predicate belongs to step i if it starts before step i+1's separator;
                        // the last step takes whatever remains. In "/a/b[1]" the predicate at
                        // offset 4 is not before offset 2, so "a" gets none and "b" gets "[1]".
                        if (i == count - 1 || ((Capture)(predicatesEnumerator.Current)).Index < stepsCaptures[i + 1].Index)
                        {

                            Match predM = PredicateMatcher.Match(((Capture)(predicatesEnumerator.Current)).Value);
                            // For "[position()<=3]" this yields kind Position, comparison
                            // LowerEqual and index 3.
                            if (predM.Groups[PositionValueId].Length > 0)
                            {
                                predicateKind = SymbolXPath.PredicateKind.Position;
                                predicateCompare = StringToPredicateCompare(predM.Groups[OperatorId].Value);
                                // int.Parse throws OverflowException for digit runs too large for
                                // an int, since the pattern does not limit their length.
                                index = int.Parse(predM.Groups[IntegerId].Value);
                            }
                            else if (predM.Groups[IntegerId].Length > 0)
                            {
                                predicateKind = SymbolXPath.PredicateKind.Index;
                                index = int.Parse(predM.Groups[IntegerId].Value);
                            }
                            else if (predM.Groups[LastId].Length > 0)
                            {
                                predicateKind = SymbolXPath.PredicateKind.Last;
                            }
                            else if (predM.Groups[SymbolValueId].Length > 0)
                            {
                                // For "[a='x']" no position, int or last group is filled, so this
                                // branch gives symbol "a", comparison Equal and value "'x'".
                                predicateKind = SymbolXPath.PredicateKind.SymbolTest;
                                predSymbol = predM.Groups[SymbolId].Value;
                                predicateCompare = StringToPredicateCompare(predM.Groups[OperatorId].Value);
                                predValue = predM.Groups[ValueId].Value;
                            }

                            // The enumerator moves on only after a predicate has been consumed, so
                            // an unconsumed predicate waits for a later step.
                            hasPredicate = predicatesEnumerator.MoveNext();
                        }
                    }
                    // Every step is added, and steps without a predicate keep None, empty strings
                    // and -1.
                    result.Add(new SymbolXPath.SymbolStep(symbol, stepKind, predicateKind, predicateCompare, predSymbol, predValue, index));
                }
            }
            return result;
        }

        private static SymbolXPath.PredicateCompare StringToPredicateCompare(string pString)
        {
            switch (pString)
            {
                case "=":
                    return SymbolXPath.PredicateCompare.Equal;
                case "!=":
                    return SymbolXPath.PredicateCompare.Different;
                case "<":
                    return SymbolXPath.PredicateCompare.Lower;
                case ">":
                    return SymbolXPath.PredicateCompare.Higher;
                case "<=":
                    return SymbolXPath.PredicateCompare.LowerEqual;
                case ">=":
                    return SymbolXPath.PredicateCompare.HigherEqual;
            }
            // Any text outside the six operators, including an empty group, maps to None.
            return SymbolXPath.PredicateCompare.None;
        }

        /// <summary>
        /// Produce the SymbolXPathMatcher used to match SymbolXPath queries.
        /// </summary>
        internal static Regex MakeMatcher(List<SymbolXPath.SymbolStep> pSteps)
        {
            // For the steps "/a//b" the result has the shape "/(?:a[pred]?)" + descendant pattern
            // + "(?:b[pred]?)$".
            StringBuilder matcher = new StringBuilder();
            foreach (SymbolXPath.SymbolStep s in pSteps)
            {
                if (s.StepKind == SymbolXPath.StepKind.Child)
                {
                    matcher.Append(ChildPattern);
                }
                else
                {
                    matcher.Append(DescendantPattern);
                }
                matcher.Append(OpenNC);
                // The symbol is inserted raw, except "*", which is replaced by a pattern matching
                // any symbol name.
                matcher.Append(s.Symbol == "*" ? SymbolPatternNC : s.Symbol);
                matcher.Append(GeneralPredicatePatternNC);
                matcher.Append(Close);
            }
            matcher.Append(EndStringPattern);
            // Each call compiles a new Regex.
            return new Regex(matcher.ToString(), RegexOptions.Compiled);

        }
        #endregion
    }
}
