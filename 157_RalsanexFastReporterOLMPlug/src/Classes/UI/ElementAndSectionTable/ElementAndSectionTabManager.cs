/*
 * A single shared instance that finds, creates and refreshes the OLM element and section tab page
 * in the result window. It acts only when the current selection holds nothing but OLM or
 * bidirectional OLM files. GetTabPage looks the page up through the factory and, when none exists,
 * creates one and adds it to the result window. UpdateTabPage therefore gets a page on first use,
 * rebuilds it at once when it is the selected tab, and otherwise only flags it for a later update
 * and resets its caption.
 */
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM.Classes;
using static Ralsanex.FastReporter.OLMPlug.ServiceRepository;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable
{
    internal sealed class ElementAndSectionTabManager
    {
        private static readonly ElementAndSectionTabManager Manager = new ElementAndSectionTabManager();

        internal static ElementAndSectionTabManager GetInstance()
        {
            return Manager;
        }

        internal void UpdateTabPage()
        {
            if (!OlmFileProcessing.IsOnlyOlmOrBdrType())
                return;
            var tabPage = GetInstance().GetTabPage();
            //Attention!!! No OLM focus or the tab page doesn't exist !!!
            if (tabPage == null)
                return;
            // When the OLM tab is the one shown, it is rebuilt at once from the selected OLM
            // measurements; otherwise the rebuild waits until the page is flagged as needing an
            // update.
            if (ResultWindowServices.SelectedTabPage is OlmElementAndSectionTabPage)
                tabPage.UpdateTabPage(OlmBaseFileProcessing.SelectedOlmMeasurements);
            else
            {
                tabPage.IsUpdateRequired = true;
                tabPage.SetTabCaption();
            }
        }

        internal ElementAndSectionTabPage CreateTabPage()
        {
            ElementAndSectionTabPage tabPage = null;
            if (OlmFileProcessing.IsOnlyOlmOrBdrType())
            {
                bool isUpdateRequired;
                tabPage = ElementAndSectionTabPageFactory.GetInstance().CreateTabPage(OlmBaseFileProcessing.SelectedOlmMeasurements, out isUpdateRequired);
            }
            return tabPage;
        }

        internal ElementAndSectionTabPage GetTabPage()
        {
            ElementAndSectionTabPage tabPage;

            //Exit for not olm/bdr file types
            if (!OlmFileProcessing.IsOnlyOlmOrBdrType())
                return null;

            tabPage = ElementAndSectionTabPageFactory.GetInstance().GetTabPage(OlmBaseFileProcessing.SelectedOlmMeasurements);

            // An existing page is returned as it is; creating a page and adding it to the result
            // window happens only when the lookup finds none.
            if (tabPage != null)
                return tabPage;

            //Create tabpage:
            tabPage = CreateTabPage();
            ResultWindowServices.AddTabPage(tabPage);
            return tabPage;
        }
        
        /// <summary>
        /// Refresh the area of the main form that contains the OLM Grid
        /// </summary>
        internal void RefreshTabPage()
        {
            if (!OlmFileProcessing.IsOnlyOlmOrBdrType())
                return;
            // Repaints the existing page without rebinding its grid; nothing happens when no page
            // exists.
            if (ElementAndSectionTabPageFactory.GetInstance().GetTabPage(MeasurementWindowServices.SelectedMeasurements) != null)
                ElementAndSectionTabPageFactory.GetInstance().GetTabPage(MeasurementWindowServices.SelectedMeasurements).Refresh();
        }


    }
}
