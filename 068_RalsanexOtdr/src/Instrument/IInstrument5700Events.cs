using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// The events of Instrument5700 as COM clients receive them (its ComSourceInterfaces).
    /// </summary>
    [ComVisible(true)]
    [Guid("5A7D0B3E-2F4C-4C1B-9E0A-57005700F002")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IInstrument5700Events
    {
        [DispId(1)] void OtdrAcquisitionStarted(object sender, EventArgs e);
        [DispId(2)] void OtdrAcquisitionReady(object sender, EventArgs e);
        [DispId(3)] void OtdrAcquisitionCompleted(object sender, EventArgs e);
        [DispId(4)] void LiveFiberDetected(object sender, EventArgs e);
        [DispId(5)] void FiberCheckStarted(object sender, EventArgs e);
        [DispId(6)] void FiberLengthEstimated(object sender, EventArgs e);
        [DispId(7)] void FiberLengthFound(object sender, FiberLengthFoundEventArgs e);
        [DispId(8)] void FiberCheckCompleted(object sender, EventArgs e);
        [DispId(9)] void CDMeasureStarted(object sender, EventArgs e);
        [DispId(10)] void CDMeasureStepCompleted(object sender, EventArgs e);
        [DispId(11)] void CDMeasureCompleted(object sender, CDMeasureCompletedEventArgs e);
        [DispId(12)] void PmdMeasureStarted(object sender, EventArgs e);
        [DispId(13)] void PmdMeasureStepCompleted(object sender, EventArgs e);
        [DispId(14)] void PmdMeasurePrescanCompleted(object sender, EventArgs e);
        [DispId(15)] void PmdMeasureCompleted(object sender, PmdMeasureCompletedEventArgs e);
    }
}
