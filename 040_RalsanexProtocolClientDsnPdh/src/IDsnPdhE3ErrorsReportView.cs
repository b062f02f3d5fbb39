/*
 * Describes the E3 errors report view with a single get-only FAS appendage item and an E3 error
 * list.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE3ErrorsReportView
        : Application.FrameworkTypes.IApplicationViewContent
    {
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     FasError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           E3Errors
        {
            get;
        }
    }
}
