/*
 * True only when both range ends are numeric; Char.IsNumber also accepts non-ASCII Unicode
 * numerals.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class NumericPatternValidator : IIdentifierPatternValidator<char>
    {
        public bool Validate(char from, char to)
        {
            return Char.IsNumber(from) && Char.IsNumber(to);
        }
    }
}
