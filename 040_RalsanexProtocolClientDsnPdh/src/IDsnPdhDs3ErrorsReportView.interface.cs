/*
 * A Ds3 errors report view with the same four error kinds as IDS3ErrorsView (CpBit, FBit, PBit,
 * Febe) plus a list view item for Ds3 errors.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDs3ErrorsReportView : IApplicationViewContent
    {
        IAlarmErrorAppendageViewItem CpBitError { get; }

        IAlarmErrorAppendageViewItem FBitError { get; }

        IAlarmErrorAppendageViewItem PBitError { get; }

        IAlarmErrorAppendageViewItem FebeError { get; }

        IAlarmListViewViewItem DS3Errors { get; }
    }
}
