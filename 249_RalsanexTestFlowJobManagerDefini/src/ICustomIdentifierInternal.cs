/*
 * Internal write access to a custom identifier: the new set-only members hide the public getters,
 * and VersionInCompatibleFields is an extra readable and writable string.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface ICustomIdentifierInternal : ICustomIdentifier
    {
        new Guid ObjectUniqueIdentifier { set; }
        new string DisplayName { set; }
        new string Value { set; }
        new string Version { set; }
        string VersionInCompatibleFields { get; set; }
    }
}
