/*
 * Backs the element and section properties dialog for OTDR measurements by filling in behaviour
 * for a shared base dialog. On load it titles the window after the current selection. After a
 * change it refreshes the element tab page and then either redraws the OTDR graph or updates the
 * link view and summary for the changed element. It also builds the link start and end choices
 * offered for the selected elements, and it applies whichever choice is held in SetLinkStartEnd to
 * each element passed in.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using System.Windows.Forms;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes.ElementDetails;
using Ralsanex.FastReporter.OtdrPlug.UI.ElementTable;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal sealed class ChangeElement : ChangeElementBase
    {
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ChangeElement() : base(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, OtdrProperties.CreateInstance(),
            ServiceRepository.ApplicationSetting, ServiceRepository.MeasurementWindowServices, ServiceRepository.FilesWindowServices, ServiceRepository.ResultWindowServices)
        {
        }

        #endregion

        /// <summary>
        /// Runs the base load first, then replaces the title. A non-empty element selection takes
        /// priority over sections; if there are no selected elements and the section list is null,
        /// the title stays as the base left it.
        /// </summary>
        protected override void ChangeElement_Load(object sender, EventArgs e)
        {
            base.ChangeElement_Load(sender, e);
            List<IElement> elementList = ElementSectionManagementModel.SelectionDetails.SelectedElementList;
            if (elementList != null && elementList.Count > 0)
            {
                Text = @"OTDR " + OtdrOlm.Properties.Resources.ElementProperties;
            }
            else if (ElementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
            {
                Text = @"OTDR " + OtdrOlm.Properties.Resources.SectionProperties;
            }
        }
        /// <summary>
        /// Update Graph and Select Element
        /// </summary>
        /// <param name="elementToChange"></param>
        /// <param name="measureIndex"></param>
        protected override void UpdateGraphAndSelectElement(IElement elementToChange, int measureIndex)
        {
            // Clears the stored target measurements before the tab page and graph are rebuilt from
            // the current selection.
            TargetMeasurementUtility.TargetMeasurements = null;
            OtdrAxsElementTabPage.GetInstance.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
            IGraph graph = OtdrGraphFactory.GetInstance().GetGraph();
            // Picks the refresh by graph type: a full redraw for an IOtdrGraph, otherwise a
            // link-view update at the changed element's index. If the graph is neither type,
            // nothing is redrawn.
            if (graph is IOtdrGraph otdrGraph)
            {
                try
                {
                    otdrGraph.DrawGraph(true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                var otdrGraphBase = graph as IOtdrOlmGraphBase;
                if (otdrGraphBase == null)
                {
                    return;
                }

                try
                {
                    otdrGraphBase.UpdateLinkView(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, measureIndex, elementToChange.FiberElementDetails.Index);

                    OtdrFileProcessing.UpdateOtdrSummaryTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements,
                        ServiceRepository.ResultWindowServices);
                }
                catch (ArgumentException)
                {
                    // An ArgumentException from the link-view or summary update clears the graph
                    // and asks the view controller to redraw it; any other error is shown to the
                    // user in a message box.
                    graph.Clear();
                    ServiceRepository.HaViewControllerService.UpdateGraph(true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Build the object of string list "linkStartEndList" with "Link start","Link start and Link End","Link End" by considering Condition.
        /// </summary>
        /// <param name="linkStartEndList"></param>
        protected override void BuildLinkStartEndList(List<string> linkStartEndList)
        {
            // Finds out whether the selected elements can be marked as link start, link end or
            // both; the two flags decide which options are offered.
            SetSpanStartEndInformation.CanSetSpanStartEnd(ElementSectionManagementModel.SelectionDetails.SelectedElementList,
                out var isLinkStartElementList, out var isLinkEndElementList);

            if (isLinkStartElementList)
            {
                var startInDisplayFormat = iOLM.Properties.Resources.LinkStart;
                // The Contains checks keep an option from being added twice when the list already
                // holds it.
                if (!linkStartEndList.Contains(startInDisplayFormat))
                {
                    linkStartEndList.Add(startInDisplayFormat);
                }
            }
            if (isLinkEndElementList)
            {
                var endInDisplayFormat = iOLM.Properties.Resources.LinkEnd;
                if (!linkStartEndList.Contains(endInDisplayFormat))
                {
                    linkStartEndList.Add(endInDisplayFormat);
                }
            }
            // The single & on two bools gives the same result as &&. The combined option is added
            // only when both flags are true. For example, with both flags true and an empty list,
            // the list ends as LinkStart, LinkEnd, LinkStartAndEnd.
            if ((isLinkStartElementList & isLinkEndElementList))
            {
                var bothInDisplayFormat = iOLM.Properties.Resources.LinkStartAndEnd;
                if (!linkStartEndList.Contains(bothInDisplayFormat))
                {
                    linkStartEndList.Add(bothInDisplayFormat);
                }
            }
        }

        /// <summary>
        /// Set Link Start End For Element
        /// </summary>
        /// <param name="element"></param>
        /// <param name="isSet"></param>
        protected override void SetLinkStartEndElement(IElement element, ref bool isSet)
        {
            // Empty or "---" means no link choice was made, so the element is left unchanged;
            // isSet is not written in this method.
            if (!string.IsNullOrEmpty(SetLinkStartEnd) && SetLinkStartEnd != "---")
            {
                // Exact string matches against the same resource texts that BuildLinkStartEndList
                // offers, so only those three options have an effect.
                if (SetLinkStartEnd.Equals(iOLM.Properties.Resources.LinkStart))
                {
                    SetSpanStartEndInformation.SetLinkStartEndForElement(element, true);
                }

                if (SetLinkStartEnd.Equals(iOLM.Properties.Resources.LinkEnd))
                {
                    SetSpanStartEndInformation.SetLinkStartEndForElement(element, false);
                }

                if (SetLinkStartEnd.Equals(iOLM.Properties.Resources.LinkStartAndEnd))
                {
                    // The combined option is applied as two calls, first as start (true), then as
                    // end (false).
                    SetSpanStartEndInformation.SetLinkStartEndForElement(element, true);
                    SetSpanStartEndInformation.SetLinkStartEndForElement(element, false);
                }
            }
        }
    }
}
