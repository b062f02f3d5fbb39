/*
 * One generator input: a name, From and To bounds as strings, a separator, and a read-only unique
 * Guid.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IIdentifierGeneratorInput
    {
         Guid UniqueObjectId { get; }
         string Name { get; set; }
         string From { get; set; }
         string To { get; set; }
         string Separator { get; set; }
    }
}
