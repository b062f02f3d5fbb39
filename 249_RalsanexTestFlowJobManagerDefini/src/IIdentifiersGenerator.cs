/*
 * Produces identifiers as preview strings or as test identifiers, with a separate Validate step.
 */
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IIdentifiersGenerator
    {
        IEnumerable<string> GetPreviewIdentifiers();
        IEnumerable<ITestIdentifier> GetIdentifiers();
        void Validate();
    }
}
