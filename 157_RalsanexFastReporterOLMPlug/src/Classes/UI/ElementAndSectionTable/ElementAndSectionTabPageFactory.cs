/*
 * A single shared factory that creates the OLM element and section tab page and looks it up in the
 * result window by the fixed id "New OLM ElemetAndSectionTabPage". The two-argument CreateTabPage
 * reuses a page already registered under that id. It removes any page still registered under the
 * older id "OLM ElemetAndSectionTabPage" and builds a new page only when none was found, always
 * reporting isUpdateRequired as false.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using static Ralsanex.FastReporter.OLMPlug.ServiceRepository;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable
{
    internal class ElementAndSectionTabPageFactory
    {
        private static readonly ElementAndSectionTabPageFactory Factory = new ElementAndSectionTabPageFactory();

        internal static ElementAndSectionTabPageFactory GetInstance()
        {
            return Factory;
        }

        internal ElementAndSectionTabPage CreateTabPage(List<IMeasurement> measurements)
        {
            return new OlmElementAndSectionTabPage("New OLM ElemetAndSectionTabPage");
        }

        internal ElementAndSectionTabPage CreateTabPage(List<IMeasurement> measurements, out bool isUpdateRequired)
        {
            isUpdateRequired = false;
            // A page found under the current id is reused, so repeated calls do not build a second
            // page.
            var tabPage = ResultWindowServices.GetTabPage("New OLM ElemetAndSectionTabPage") as ElementAndSectionTabPage;
            // Remove the tab with the old name.
            ResultWindowServices.RemoveTabPage("OLM ElemetAndSectionTabPage");

            if (tabPage == null)
            {
                tabPage = CreateTabPage(measurements);
            }

            return tabPage;
        }

        internal ElementAndSectionTabPage GetTabPage(List<IMeasurement> measurements)
        {
            return ResultWindowServices.GetTabPage("New OLM ElemetAndSectionTabPage") as ElementAndSectionTabPage;
        }

        /// <summary>
        /// Returns true if all measurements belong to the same file id
        /// </summary>
        private bool AreMeasurementsFromSameFile(List<IMeasurement> measurements)
        {
            var result = true;
            // Reads the current selection rather than the argument and indexes its first item, so
            // the selection must be non-empty. It returns false as soon as any measurement is of
            // type "iOLM" or belongs to a different test file. Example: two measurements from one
            // "iOLM BDR" file give true.
            var currentTestFile = MeasurementWindowServices.SelectedMeasurements[0].TestFile;
            foreach (var currentMeasurement in MeasurementWindowServices.SelectedMeasurements)
            {
                if (currentMeasurement.TestFile.FileType == "iOLM")
                {
                    result = false;
                    break;
                }
                if (!currentTestFile.Equals(currentMeasurement.TestFile))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

    }
}
