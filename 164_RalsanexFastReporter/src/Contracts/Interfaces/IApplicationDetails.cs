/*
 * Exposes the application version as a read-only string.
 */
using System;

namespace Ralsanex.FastReporter.Contracts.Interfaces
{
    public interface IApplicationDetails
    {
        String ApplicationVersion { get; }
    }
}
