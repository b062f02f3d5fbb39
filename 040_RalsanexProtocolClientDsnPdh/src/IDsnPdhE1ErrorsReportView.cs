/*
 * Describes the E1 errors report view with get-only FAS, CRC-4 and E-bit appendage items and a
 * separate E1 error list.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE1ErrorsReportView
        : Application.FrameworkTypes.IApplicationViewContent
    {
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     FasError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     Crc4Error
        {
            get;
        }

        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     EBitError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           E1Errors
        {
            get;
        }
    }
}
