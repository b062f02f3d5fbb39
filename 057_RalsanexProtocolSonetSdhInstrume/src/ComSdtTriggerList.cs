namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B648B752-D8DD-5DF3-86ED-EDC1F650DDD2"), CoClass(typeof(ComSdtTriggerListClass))]
    public interface ComSdtTriggerList : ISdtTriggerList
    {
    }
}
