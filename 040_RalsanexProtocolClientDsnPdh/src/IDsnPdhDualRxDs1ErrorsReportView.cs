/*
 * Describes the dual-receiver DS1 errors report view as two matching sets of get-only items,
 * prefixed P1 and P2. Each set has framing-bit and CRC-6 error appendage items and a DS1 error
 * list.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDualRxDs1ErrorsReportView
        : Application.FrameworkTypes.IApplicationViewContent
    {
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1FramingBitError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P1Crc6Error
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           P1DS1Errors
        {
            get;
        }


        /// <summary>
        /// Mirrors the first set, so adding an error item there means adding it here too.
        /// </summary>
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2FramingBitError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     P2Crc6Error
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           P2DS1Errors
        {
            get;
        }
    }
}
