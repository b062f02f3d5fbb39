/*
 * A custom identifier: a unique Guid, a display name and a value, plus the IVersionSynchroObject
 * members.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ICustomIdentifier : IVersionSynchroObject
    {
        Guid ObjectUniqueIdentifier { get; }
        string DisplayName { get; }
        string Value { get; }
    }
}
