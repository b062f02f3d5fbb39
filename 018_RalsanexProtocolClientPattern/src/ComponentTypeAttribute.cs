using System;

namespace Ralsanex.Protocol.Client.Pattern
{
    // Declared nowhere; names the client component type of a presenter. Nothing reads it.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ComponentTypeAttribute : Attribute
    {
        public string ComponentTypeName { get; set; }
    }
}
