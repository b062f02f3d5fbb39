/*
 * Builds generator inputs from a name, From and To strings and a separator, then expands a
 * sequence of such inputs, given a maxCount, either into preview strings or into test identifiers.
 */
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IIdentifierGeneratorFactory
    {
        IEnumerable<string> ForPreview(IEnumerable<IIdentifierGeneratorInput> inputs, int maxCount);
        IEnumerable<ITestIdentifier> For(IEnumerable<IIdentifierGeneratorInput> inputs, int maxCount);
        IIdentifierGeneratorInput CreateIdentifierGeneratorInput(string identifierName, string from, string to, string separator);
    }
}
