/*
 * Setters for the previous and next Guids; unlike the other internal interfaces, it does not
 * extend its public counterpart.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IOrderedEntityInternal
    {
        Guid PreviousObjectUniqueIdentifier { set; }
        Guid NextObjectUniqueIdentifier { set; }
    }
}
