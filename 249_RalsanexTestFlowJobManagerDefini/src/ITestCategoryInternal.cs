/*
 * Internal setters for a test category's display name, type and subtype. It also sets the
 * identifiers of the previous and next entries in its ordering.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface ITestCategoryInternal : ITestCategory, IOrderedEntityInternal, ISynchroObjectInternal
    {
        new string DisplayName { set; }
        new string Type { set; }
        new string SubType { set; }
        new Guid PreviousObjectUniqueIdentifier { set; }
        new Guid NextObjectUniqueIdentifier { set; }
    }
}
