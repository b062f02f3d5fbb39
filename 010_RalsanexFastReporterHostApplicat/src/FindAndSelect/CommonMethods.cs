/*
 * Applies the result of a find to the main windows: matching measurements are selected in the
 * measurements window. For a find by file name, the same list is first used to select files in the
 * files window. When nothing matched, an information message is shown instead.
 */
using FastReporter.BL.FindAndReplace;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.FindAndSelect {
    /// <summary>
    /// Contains all common methods which is implemented for code-reusability for
    /// 1 Select measurements of MEF Search.
    /// 2 Select measurement of Find.
    /// 
    /// </summary>
    public static class CommonMethods {

        internal static void SelectMeasurements(FastReporterHaServices fastReporterHaServices, InformationFinder informationFinder, bool isFindByFileName = false)
        {
            MeasurementsWindow measurementsWindow = fastReporterHaServices.GetService<MeasurementsWindow>();
            FilesWindow filesWindow = fastReporterHaServices.GetService<FilesWindow>();
            // Without a measurements window nothing happens, not even the no-match message.
            if (measurementsWindow == null) return;

            if (informationFinder.ListMeasurementsToSelect.Count > 0) {
                if (isFindByFileName) {
                    filesWindow.SetSelectedFiles(informationFinder.ListMeasurementsToSelect);
                }

                measurementsWindow.SelectMeasurements(informationFinder.ListMeasurementsToSelect);
            }
            else {
                MessageBox.Show(Resources.NoMatchFoundForSelectMeasurementByKeyword, Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }

        }
    }
}
