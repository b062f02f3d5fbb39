/*
 * Describes the dual-receiver DS3 errors report view as two parallel sets of get-only items,
 * prefixed P1 and P2. Each set has CP-bit, F-bit, P-bit and FEBE error appendage items and a DS3
 * error list.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDualRxDs3ErrorsReportView
        : Application.FrameworkTypes.IApplicationViewContent
    {
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1CpBitError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1FBitError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1PBitError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1FebeError
        {
            get;
        }

        /// <summary>
        /// List item for this set's DS3 errors, separate from the four single-error items above.
        /// </summary>
        Application.FrameworkTypes.IAlarmListViewViewItem           P1DS3Errors
        {
            get;
        }


        /// <summary>
        /// Mirrors the first set member for member, so an error item added there needs a twin here.
        /// </summary>
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2CpBitError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2FBitError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2PBitError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2FebeError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           P2DS3Errors
        {
            get;
        }
    }
}
