namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>A summary layer of the alarm summary, as the instrument reports it and as the wrappers copy it.</summary>
    [Serializable]
    public abstract class ComAlarmSummaryLayer : ICloneable
    {
        public abstract object Clone();
    }
}
