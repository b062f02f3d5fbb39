/*
 * Compiles a symbol path in an XPath-like syntax into a list of SymbolStep objects and a Regex,
 * both produced by SymbolXPathParser from the normalized path. Each step carries a symbol name, a
 * child or descendant axis, and an optional predicate whose kind selects which operands matter: an
 * integer for index or position tests, a symbol and value for symbol tests. Nothing here has a
 * setter; results are read through SymbolSteps and Matcher.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Ralsanex.Cfw.Core
{
	internal sealed class SymbolXPath
	{
		public SymbolXPath(string requestedPath)
		{
            string path = requestedPath;
			
			// Normalize the path
			if (!path.StartsWith("/"))
			{
				// A relative path such as a/b becomes //a/b, which in XPath terms searches its
				// first step at any depth rather than only at the root; a null path fails earlier,
				// on StartsWith.
				path = "//" + path;
			}

			this.symbolSteps = SymbolXPathParser.Parse(path);

			// Input the parser turns into no steps is rejected, so a constructed instance always
			// has at least one step.
			if (symbolSteps.Count == 0)
				throw new ArgumentException("path is not a valid XPath expression");

			this.symbolMatcher = SymbolXPathParser.MakeMatcher(symbolSteps);
		}

		private List<SymbolStep> symbolSteps;
		private Regex symbolMatcher;

		public IList<SymbolStep> SymbolSteps
		{
			get { return symbolSteps; }
		}

		public Regex Matcher
		{
			get { return symbolMatcher; }
		}

		public enum StepKind
		{
			Child,
			Descendant
		}

		public enum PredicateKind
		{
			None,
			Index,
			Last,
			Position,
			SymbolTest
		}

		public enum PredicateCompare
		{
			None,
			Equal,
			Different,
			Higher,
			Lower,
			HigherEqual,
			LowerEqual
		}

		public class SymbolStep
		{
            private String symbol;
			private StepKind stepKind;
			private PredicateKind predicateKind;
			private PredicateCompare predicateCompare;
			private String predicateSymbol = String.Empty;
			private String predicateValue = String.Empty;
			private int predicateInteger = -1;

            internal SymbolStep(string pSymbol,
                StepKind pStepKind,
                PredicateKind pPredicateKind,
                PredicateCompare pPredicateCompare,
                string pPredicateSymbol,
                string pPredicateValue,
                int pPredicateInteger)
			{
                this.symbol = pSymbol;
				this.stepKind = pStepKind;
				this.predicateKind = pPredicateKind;
				this.predicateCompare = pPredicateCompare;
				this.predicateSymbol = pPredicateSymbol;
				this.predicateValue = pPredicateValue;
				this.predicateInteger = pPredicateInteger;
			}

			public string Symbol
			{
				get { return this.symbol; }
			}

			public StepKind StepKind
			{
				get { return this.stepKind; }
			}

			public PredicateKind PredicateKind
			{
				get { return this.predicateKind; }
			}

			public PredicateCompare PredicateCompare
			{
				get { return this.predicateCompare; }
			}

			public string PredicateSymbol
			{
				get { return this.predicateSymbol; }
			}

			public string PredicateValue
			{
				get { return this.predicateValue; }
			}

			public int PredicateInteger
			{
				get { return this.predicateInteger; }
			}
		}
	}
}
