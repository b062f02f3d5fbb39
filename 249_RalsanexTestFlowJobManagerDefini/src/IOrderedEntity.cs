/*
 * Position in an ordering, given by the previous and next entity Guids.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IOrderedEntity
    {
        Guid PreviousObjectUniqueIdentifier { get; }
        Guid NextObjectUniqueIdentifier { get; }
    }
}
