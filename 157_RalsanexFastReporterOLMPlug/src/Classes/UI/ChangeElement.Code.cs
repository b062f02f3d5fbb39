/*
 * Specializes a base element-change dialog for OLM measurements. The constructor hands the base
 * the selected OLM measurements, OLM properties and the application's settings and window
 * services. The overrides write the edited comment back into link elements or fiber sections,
 * apply the chosen link start or end through OlmFileProcessing, map a custom element name to its
 * type, and fill the link start/end choices from the graph's A/B menu items. When a section's
 * measurement is BA-reverted, its element is taken by index from ElementPair.PreviousElements
 * instead of from the section itself.
 */
#region Using Directive
using System;
using System.Collections.Generic;
using System.Linq;


using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Otdr = Ralsanex.Otdr;
#endregion

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    internal sealed class ChangeElement : ChangeElementBase
    {
        /// <summary>
        /// Dispose releases this container only when it is non-null, and InitializeComponent here
        /// assigns nothing to it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Constructors
        /// <summary>
        /// The base arguments are read once, when the dialog is built, so it works on whatever OLM
        /// measurements are selected at that moment.
        /// </summary>
        public ChangeElement()
            : base(OlmBaseFileProcessing.SelectedOlmMeasurements, FastReporter.OLMPlug.Classes.OlmProperties.CreateInstance(), ServiceRepository.ApplicationSetting, ServiceRepository.MeasurementWindowServices, ServiceRepository.FilesWindowServices, ServiceRepository.ResultWindowServices)
        {
            InitializeComponent();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The Comment is updated in the selected element
        /// </summary>
        /// <param name="element">IElement element</param>
        protected override void UpdateComments(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element)
        {
            // Sub-elements and plain elements both compare against OriginalLinkElement.Comment, so
            // an unchanged comment writes nothing.
            if (element.IsSubElement)
            {
                if (StrEleComments != element.OriginalLinkElement.Comment)
                {
                    // For a sub-element, the new comment goes to the actual sub-element found in
                    // its group, not to the element whose comment was compared.
                    OtdrOlmElementsOperations.GetActualSubElementInGroup(element).Comment = StrEleComments;
                }
            }
            else if (StrEleComments != element.OriginalLinkElement.Comment)
            {
                LinkElement linkElement = element.OriginalLinkElement;
                if (linkElement != null)
                {
                    linkElement.Comment = StrEleComments;
                }
            }

        }
        
        /// <summary>
        /// Sets the Link Start & End for the Element.
        /// </summary>
        /// <param name="element">Link View Element.</param>
        /// <param name="isSet">Is Set flag.</param>
        protected override void SetLinkStartEndElement(Ralsanex.FastReporter.LinkViewData.Interfaces.IElement element, ref bool isSet)
        {
            // An empty string or the "---" entry means no link choice was made, so nothing
            // happens.
            if (!string.IsNullOrEmpty(SetLinkStartEnd) && SetLinkStartEnd != "---")
            {
                // The sort flag is local, and its value after the call is not used.
                bool sort = false;

                // LinkStartAndEnd also takes this start-only call, so in this method it only sets
                // the start.
                if (SetLinkStartEnd.Equals(Resources.LinkStart) || SetLinkStartEnd.Equals(Resources.LinkStartAndEnd))
                {
                    OlmFileProcessing.SetlinkStartForElement(element, ref sort, ref isSet);
                }
                else if (SetLinkStartEnd.Equals(Resources.LinkEnd))
                {
                    OlmFileProcessing.SetlinkEndForElement(element, ref sort, ref isSet, false);
                }
            }
        }

        /// <summary>
        /// Update the graph and select the element
        /// </summary>
        /// <param name="elementToChange">Link View Element</param>
        /// <param name="measureIndex">Measurement Index</param>
        protected override void UpdateGraphAndSelectElement(FastReporter.LinkViewData.Interfaces.IElement elementToChange, int measureIndex)
        {
            OlmFileProcessing.UpdateGraphAndSelectElement(elementToChange, measureIndex, false);
        }

        /// <summary>
        /// Set the selected Link END element.
        /// </summary>
        /// <param name="fieldSpanChange">Field needs to change</param>
        /// <param name="isSet">Is Set flag</param>
        protected override void SetLinkEndForElement(Field fieldSpanChange, ref bool isSet)
        {
            // isSet is passed by ref through every iteration, so the caller sees whatever the last
            // calls leave in it. Each element gets its own sort flag.
            foreach (
                FastReporter.LinkViewData.Interfaces.IElement element in
                    ElementSectionManagementModel.SelectionDetails.SelectedElementList)
            {
                bool sort = false;
                OlmFileProcessing.SetlinkEndForElement(element, ref sort, ref isSet, false);
            }
            // Measurements are updated only after every selected element has had its link end set.
            foreach (IMeasurement item in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                item.UpdateMeasurements(fieldSpanChange);
        }
        

        /// <summary>
        /// Check for the Custom Element Type.
        /// </summary>
        /// <param name="strNewElementType">New Element Type</param>
        /// <param name="customConnectors">Custom Connecter</param>
        /// <param name="customSplice">Custom Splice</param>
        /// <param name="customCoupler">Custom Coupler</param>
        /// <param name="customSplitter">Custom Splitter</param>
        /// <param name="customUnbalancedSplitter">Custom Unbalanced Splitter</param>
        /// <param name="customElementType">Custom Element Type</param>
        /// <param name="customElementName">Custom Element Name</param>
        /// <returns>True or False</returns>
        protected override bool CheckCustomElementType(string strNewElementType, string[] customConnectors, string[] customSplice, string[] customCoupler, string[] customSplitter, string[] customUnbalancedSplitter, out LinkElementType customElementType, out string customElementName)
        {
            // The out values get defaults first, so a false result still returns a default type
            // and an empty name.
            customElementType = default(LinkElementType);
            customElementName = string.Empty;

            // The order of these checks sets precedence: connector, splice, coupler, splitter,
            // then unbalanced splitter. If "X" is in both customSplice and customSplitter, the
            // result is Splice. Matching uses case-sensitive string equality, and every array must
            // be non-null because Length is read.
            if (customConnectors.Length != 0 && customConnectors.Any((str) => str == strNewElementType))
            {
                customElementType = LinkElementType.Connector;
                customElementName = strNewElementType;
                return true;
            }
            else if (customSplice.Length != 0 && customSplice.Any((str) => str == strNewElementType))
            {
                customElementType = LinkElementType.Splice;
                customElementName = strNewElementType;
                return true;
            }
            else if (customCoupler.Length != 0 && customCoupler.Any((str) => str == strNewElementType))
            {
                customElementType = LinkElementType.Coupler;
                customElementName = strNewElementType;
                return true;
            }
            else if (customSplitter.Length != 0 && customSplitter.Any((str) => str == strNewElementType))
            {
                customElementType = LinkElementType.Splitter;
                customElementName = strNewElementType;
                return true;
            }
            else if (customUnbalancedSplitter.Length != 0 && customUnbalancedSplitter.Any((str) => str == strNewElementType))
            {
                customElementType = LinkElementType.UnbalancedSplitter;
                customElementName = strNewElementType;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Overriding Load method.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        protected override void ChangeElement_Load(object sender, EventArgs e)
        {
            // The base load runs first, so the titles below replace its title. A non-empty element
            // list wins over sections. If the element list is empty and the section list is null,
            // the base title stays.
            base.ChangeElement_Load(sender, e);
            if (ElementSectionManagementModel.SelectionDetails.SelectedElementList != null &&
                ElementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
            {

                this.Text = "iOLM " + FastReporter.OtdrOlm.Properties.Resources.ElementProperties;
            }
            else if (ElementSectionManagementModel.SelectionDetails.SelectedSectionList != null)
            {
                this.Text = "iOLM " + FastReporter.OtdrOlm.Properties.Resources.SectionProperties;
                
            }
        }

        /// <summary>
        /// Gets the position related to a single element
        /// </summary>
        /// <param name="minPositionValue">Passes the element minimum position</param>
        /// <param name="significantDigit">Passes the decimal point when it is a decimal number</param>
        private void GetSingleElementPosition(ref double minPositionValue, ref ushort significantDigit)
        {
            // NaN is found by comparing string forms. For a NaN position, minPositionValue keeps
            // the caller's value; otherwise the position is converted from metres to the
            // application's distance unit.
            if (ElementSectionManagementModel.SelectionDetails.SelectedElementList[0].OriginalLinkElement.Position.ToString() != double.NaN.ToString())
            {
                minPositionValue =
                    Kernos.Convert.ToUnit(
                    ElementSectionManagementModel.SelectionDetails.SelectedElementList[0].OriginalLinkElement.Position, Unit.m, ServiceRepository.ApplicationSetting.DistanceUnit);
            }
            // significantDigit counts the characters after the last decimal separator of the
            // current culture in the formatted distance. For "12.345" with ".", that is 6 - (2 +
            // 1) = 3. Without a separator it stays 0.
            significantDigit = 0;
            string tempString = string.Empty;
            tempString = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatDistance(ElementSectionManagementModel.SelectionDetails.SelectedElementList[0].OriginalLinkElement.Position, false);
            if (tempString.Contains(System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator))
            {
                significantDigit = (ushort)(tempString.Length - (tempString.LastIndexOf(System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator) + 1));
            }
        }

        /// <summary>
        /// Update section details
        /// </summary>
        protected override void UpdateSectionDetails()
        {
            // If every selected section's previous fiber section already has the edited comment,
            // nothing is written.
            if (ElementSectionManagementModel.SelectionDetails.SelectedSectionList.Exists(x => x.OriginalLinkElement.PreviousFiberSection.Comment != StrEleComments))
            {
                foreach (var element in ElementSectionManagementModel.SelectionDetails.SelectedSectionList)
                {
                    // This test covers the whole list, not the current section, so it stays true
                    // as long as any section differs.
                    if (ElementSectionManagementModel.SelectionDetails.SelectedSectionList.Exists(x => x.OriginalLinkElement.PreviousFiberSection.Comment != StrEleComments))
                    {
                        OlmMeasurement measurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
                        LinkElement originalElement = null;
                        // The section's position in the selection pairs it with the entry at the
                        // same index in PreviousElements.
                        int itemIndex = ElementSectionManagementModel.SelectionDetails.SelectedSectionList.IndexOf(element);
                        // For a BA-reverted measurement, the element comes from PreviousElements.
                        // If that list is null or too short, originalElement stays null and the
                        // section is skipped.
                        if (AddElementDecider.IsBAReverted(measurement, TargetMeasurementUtility.TargetMeasurements))
                        {
                            if (ElementSectionManagementModel.ElementPair.PreviousElements != null && ElementSectionManagementModel.ElementPair.PreviousElements.Count > itemIndex)
                            {
                                originalElement = ElementSectionManagementModel.ElementPair.PreviousElements[itemIndex].OriginalLinkElement;
                            }
                        }
                        else
                        {
                            originalElement = element.OriginalLinkElement;
                        }
                        if (originalElement != null)
                        {
                            // An element with no previous fiber section gets no comment.
                            if (originalElement.PreviousFiberSection != null)
                                originalElement.PreviousFiberSection.Comment = StrEleComments;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Get the set link start end items
        /// </summary>
        /// <param name="linkStartEndList">List of links</param>
        protected override void BuildLinkStartEndList(List<string> linkStartEndList)
        {
            // An enabled A menu item adds LinkStart, an enabled B item adds LinkEnd, and both
            // together also add LinkStartAndEnd. With only A enabled, the list gains just
            // LinkStart.
            if (OlmCommonViewContextMenu.GetOlmGraphInstance().SetElementsAsAMenuItem.Enabled)
            {
                string linkStart = Resources.LinkStart;
                // The Contains checks keep a list that is already filled free of duplicates.
                if (!linkStartEndList.Contains(Resources.LinkStart))
                {
                    linkStartEndList.Add(linkStart);
                }
            }
            if (OlmCommonViewContextMenu.GetOlmGraphInstance().SetElementsAsBMenuItem.Enabled)
            {
                string linkEnd = Resources.LinkEnd;
                if (!linkStartEndList.Contains(Resources.LinkEnd))
                {
                    linkStartEndList.Add(linkEnd);
                }
            }
            // The combined entry is added only when both menu items are enabled.
            if (OlmCommonViewContextMenu.GetOlmGraphInstance().SetElementsAsAMenuItem.Enabled && OlmCommonViewContextMenu.GetOlmGraphInstance().SetElementsAsBMenuItem.Enabled)
            {
                string linkStartEnd = Resources.LinkStartAndEnd;
                if (!linkStartEndList.Contains(Resources.LinkStartAndEnd))
                {
                    linkStartEndList.Add(linkStartEnd);
                }
            }
        }

        /// <summary>
        /// Get Link Element
        /// </summary>
        /// <param name="element">Link View Element</param>
        /// <returns>LinkElement</returns>
        protected override LinkElement GetLinkElement(FastReporter.LinkViewData.Interfaces.IElement element)
        {
            // Uses the same lookup as UpdateSectionDetails: the section's index in
            // SelectedSectionList, and for a BA-reverted measurement, the entry at that index in
            // PreviousElements.
            OlmMeasurement measurement = element.MeasurementPair.PrimaryMeasurement as OlmMeasurement;
            int itemIndex = ElementSectionManagementModel.SelectionDetails.SelectedSectionList.IndexOf(element);

            if (AddElementDecider.IsBAReverted(measurement, TargetMeasurementUtility.TargetMeasurements))
            {
                if (ElementSectionManagementModel.ElementPair.PreviousElements != null && ElementSectionManagementModel.ElementPair.PreviousElements.Count > itemIndex)
                {
                    return ElementSectionManagementModel.ElementPair.PreviousElements[itemIndex].OriginalLinkElement;
                }
            }
            else
            {
                return element.OriginalLinkElement;
            }
            // Reached only in the BA-reverted case when PreviousElements is null or has no entry
            // at the index.
            return null;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Standard dispose pattern: managed components are released only when disposing is true,
        /// and then the base always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// The constructor calls this, and it adds no designer controls of its own.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
