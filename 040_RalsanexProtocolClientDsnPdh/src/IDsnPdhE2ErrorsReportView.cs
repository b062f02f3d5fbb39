/*
 * Describes the E2 errors report view with a single get-only FAS appendage item and an E2 error
 * list.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE2ErrorsReportView
        : Application.FrameworkTypes.IApplicationViewContent
    {
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     FasError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           E2Errors
        {
            get;
        }
    }
}
