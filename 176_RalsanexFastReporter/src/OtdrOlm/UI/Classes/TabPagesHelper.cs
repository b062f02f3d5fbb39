/*
 * Updates the OLM thresholds tab with new measurements right away when a thresholds tab is the
 * selected page. Otherwise it only flags the tab, so the update can run later. It does nothing if
 * the tab is not found.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.Pages;

namespace Ralsanex.FastReporter.OtdrOlm.UI.Classes
{
    public static class TabPagesHelper
    {
        public static void UpdateOtdrOlmThresholdTabPage(List<IMeasurement> measurements,IResultWindowServices resultWindowServices)
        {
            // A page of another type throws here, while a missing page gives null.
            var olmThresholdTabPage = (ThresholdsTabPage)(object)resultWindowServices.GetTabPage("OLM ThresholdTabPage");
            if (olmThresholdTabPage != null)
            {
                // This checks the type of the selected page, not whether it is this same instance.
                if (resultWindowServices.SelectedTabPage is ThresholdsTabPage)
                {
                    olmThresholdTabPage.UpdateTabPage(measurements);
                }
                else
                {
                    olmThresholdTabPage.IsUpdateRequired = true;
                }
            }
        }
    }
}
