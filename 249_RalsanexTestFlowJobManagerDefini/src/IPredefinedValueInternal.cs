/*
 * Adds internal setters for the predefined value's identifier, text and constraint. It also adds a
 * version-incompatible backup string that Json.NET skips when serializing.
 */
using System;
using Newtonsoft.Json;
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IPredefinedValueInternal : IPredefinedValue
    {
        [JsonIgnore]
        string VersionInCompatibleFields { get; set; }
        new Guid ObjectUniqueIdentifier { set; }
        new string Value { set; }
        new Constraint Constraint { set; }
    }
}
