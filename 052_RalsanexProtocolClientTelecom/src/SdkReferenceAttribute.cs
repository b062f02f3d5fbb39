using System;

namespace Ralsanex.Sdk.Common
{
    /// <summary>
    /// Marks a type of the telecom extension as a reference for the SDK, at the stage given.
    /// </summary>
    // Declared nowhere; written from the interfaces of this part that carry it. Nothing reads it.
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class SdkReferenceAttribute : Attribute
    {
        public SdkReferenceAttribute(ReferenceStage stage)
        {
            Stage = stage;
        }

        public ReferenceStage Stage { get; private set; }
    }
}
