/*
 * Describes the E4 errors report view with a single get-only FAS appendage item and an E4 error
 * list.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE4ErrorsReportView
        : Application.FrameworkTypes.IApplicationViewContent
    {
        Application.FrameworkTypes.IAlarmErrorAppendageViewItem     FasError
        {
            get;
        }

        Application.FrameworkTypes.IAlarmListViewViewItem           E4Errors
        {
            get;
        }
    }
}
