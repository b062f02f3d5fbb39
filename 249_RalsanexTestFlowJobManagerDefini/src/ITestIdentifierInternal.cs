/*
 * Internal setters for a test identifier's aggregated identifier, group and custom identifiers. It
 * also sets the identifiers of the previous and next entries used for ordering.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface ITestIdentifierInternal : ITestIdentifier, IOrderedEntityInternal, ISynchroObjectInternal
    {
        new string AggregatedIdentifier { set; }
        new string GroupId { set; }
        new List<ICustomIdentifier> CustomIdentifiers { set; }
        new Guid PreviousObjectUniqueIdentifier { set; }
        new Guid NextObjectUniqueIdentifier { set; }
    }
}
