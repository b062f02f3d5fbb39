/*
 * Read-only view of a predefined value: its identifier, text and constraint.
 */
using System;
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IPredefinedValue
    {
        Guid ObjectUniqueIdentifier { get; }
        string Value { get; }
        Constraint Constraint { get; }
    }
}
