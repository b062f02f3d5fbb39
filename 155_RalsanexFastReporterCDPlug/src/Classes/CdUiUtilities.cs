using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.CDPlug;

namespace Ralsanex.FastReporter.CdPlug.Classes
{
    /// <summary>
    /// Refreshes the CD pages of the result window after a measurement changed, with the rule the plug-in uses
    /// elsewhere: the page on show is rebuilt now, the hidden ones when next shown.
    /// </summary>
    internal static class CdUiUtilities
    {
        internal static void UpdateResultTabPage(IMeasurement measurement)
        {
            var resultWindowService = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();
            List<IMeasurement> selectedMeasurements = CdPmdFileProcessing.GetSelectedMeasurements();
            if (resultWindowService == null || !selectedMeasurements.Contains(measurement))
                return;

            foreach (var tabPageId in new[] { CdConstants.CD_RESULT_TABPAGE, CdConstants.CD_SUMMARY_TABPAGE, CdConstants.CD_THRESHOLD_TABPAGE })
            {
                if (!(resultWindowService.GetTabPage(tabPageId) is ITabPage tabPage))
                    continue;
                if (resultWindowService.SelectedTabPage == tabPage)
                    tabPage.UpdateTabPage(selectedMeasurements);
                else
                    tabPage.IsUpdateRequired = true;
            }
        }
    }
}
