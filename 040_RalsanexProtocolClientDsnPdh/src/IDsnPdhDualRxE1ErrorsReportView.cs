/*
 * Describes the dual-receiver E1 errors report view as two parallel sets of get-only items,
 * prefixed P1 and P2. Each set has FAS, CRC-4 and E-bit error appendage items and an E1 error
 * list.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDualRxE1ErrorsReportView
        : Application.FrameworkTypes.IApplicationViewContent
    {
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1FasError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1Crc4Error
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1EBitError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           P1E1Errors
        {
            get;
        }


        /// <summary>
        /// Mirrors the first set and the unprefixed IDsnPdhE1ErrorsReportView, so all three should
        /// change together.
        /// </summary>
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2FasError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2Crc4Error
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2EBitError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           P2E1Errors
        {
            get;
        }
    }
}
