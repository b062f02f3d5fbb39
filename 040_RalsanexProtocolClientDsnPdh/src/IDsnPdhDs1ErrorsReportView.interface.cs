/*
 * A Ds1 errors report view with framing-bit and Crc6 error items plus a list view item for Ds1
 * errors.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDs1ErrorsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem FramingBitError { get; }

        IAlarmErrorAppendageViewItem Crc6Error { get; }

        IAlarmListViewViewItem DS1Errors { get; }
    }
}
