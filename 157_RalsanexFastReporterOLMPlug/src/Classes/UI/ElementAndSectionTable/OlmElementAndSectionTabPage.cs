/*
 * A tab page that hosts the shared element and section grid for OLM and bidirectional OLM
 * measurements, with helpers to change a link element's type and to format element text. The
 * constructor sets the page id, loads resources and DPI settings, takes the shared
 * ElementSectionManagementModel and sets the caption. UpdateTabPage later rebinds the grid, adds
 * it to the page and reselects the first element the model marks as selected. ChangeType searches
 * the element changes that the link analysis allows, applies the first whose type and name or
 * splitter settings match the request, then copies the new type and ratio onto the element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using static Ralsanex.FastReporter.OLMPlug.Enums;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.Enums;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.Otdr;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable
{
    internal sealed class OlmElementAndSectionTabPage : ElementAndSectionTabPage
    {
        /// <summary>
        /// Shared model: its selection details drive reselection in InitTabPage, and its main
        /// measurement feeds GenerateWavelengthList.
        /// </summary>
        private readonly ElementSectionManagementModel elementSectionManagementModel;

        /// <summary>
        /// One grid instance from GetInstance; InitTabPage adds it to this page's controls, and a
        /// WinForms control has only one parent at a time.
        /// </summary>
        private readonly ElementAndSectionGrid elementAndSectionGrid = ElementAndSectionGrid.GetInstance();

        /// <summary>
        /// Starts false in the constructor.
        /// </summary>
        private bool IsElementTypeChanged { get; set; }

        /// <summary>
        /// Starts true so the first activation builds the grid.
        /// </summary>
        public override bool IsUpdateRequired { get; set; } = true;

        public override string TabPageId { get; } = string.Empty;
        public override int TabPagePosition { get; } = 4;
        public OlmElementAndSectionTabPage(string pageId)
        {
            // The factory passes its fixed lookup id here, which is how the result window finds
            // this page again.
            TabPageId = pageId;
            this.InitializeComponent();

            // DPI settings are applied after the resources load, so they act on the loaded layout.
            new DpiSettings().GetControlSettings(this);
            this.elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
            // Set Grid Style
            this.SetGridStyle();
            this.IsElementTypeChanged = false;
            this.SetTabCaption();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OlmElementAndSectionTabPage));
            resources.ApplyResources(this, "$this");
            this.UseVisualStyleBackColor = true;
            this.Name = "TablePage";
            ((System.ComponentModel.ISupportInitialize)(this.elementAndSectionGrid)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Sets the property value of MenuStrip for the DockWindowItemsControl.
        /// </summary>
        public ContextMenuStrip DockWindowContextMenu { get; set; }

        /// <summary>
        /// Performs link element type change operation based on the type of clicked cell
        /// (Fiber/Reflective/Mux/Demux/Splitter)
        /// </summary>
        /// <param name="element">The selected Mux/ Demux/ Splitter element 
        /// in OLM element table</param>
        /// <param name="linkElementType">Type of the link</param>
        /// <param name="currentSplitterRatio">The update Splitter Ratio</param>
        /// <param name="linkAnalysis">Link Analysis object of the selected measurement of type OLM file</param>
        /// <param name="customElementName">The custom element name</param>
        /// <param name="twoByNSplitter">Splitter type 1:n or 2:n</param>
        private void ChangeElementType(IElement element, LinkElementType linkElementType, int currentSplitterRatio,
            LinkAnalysis linkAnalysis, string customElementName, bool twoByNSplitter)
        {
            // The overload is picked by the analysis type, single-direction or bidirectional.
            this.ChangeType(element, linkElementType, currentSplitterRatio, linkAnalysis, customElementName, twoByNSplitter);
        }

        /// <summary>
        /// Performs link element type change operation based on the type of clicked cell
        /// (Fiber/Reflective/Mux/Demux/Splitter)
        /// </summary>
        /// <param name="element">The selected Mux/ Demux/ Splitter element 
        /// in OLM element table</param>
        /// <param name="linkElementType">Selected part from context menu</param>
        /// <param name="currentSplitterRatio">Updated Splitter Ratio</param>
        /// <param name="bdrAnalysis">Link Analysis object of the selected measurement of type OLM bidirectional file</param>
        /// <param name="customElementName">The custom element name</param>
        /// <param name="twoByNSplitter">Splitter type 1:n or 2:n</param>
        private void ChangeElementType(IElement element, LinkElementType linkElementType, int currentSplitterRatio,
            Ralsanex.Olm.SignalProcessing.BidirectionalLinkAnalysis bdrAnalysis, string customElementName, bool twoByNSplitter)
        {
            this.ChangeType(element, linkElementType, currentSplitterRatio, bdrAnalysis, customElementName, twoByNSplitter);
        }

        /// <summary>
        /// Suports link element type change operation for olm bidirectional file
        /// </summary>
        private void ChangeType(IElement element, LinkElementType linkElementType, int currentSplitterRatio, BidirectionalLinkAnalysis bdrAnalysis, string customElementName, bool twoByNSplitter)
        {
            // Bidirectional variant: only non-splitter changes are matched, so a Splitter request
            // finds no match and leaves the element as it was.
            foreach (LinkElement currentLinkEle in bdrAnalysis.GetAllowedLinkElementChanges(element.OriginalLinkElement))
            {
                if (currentLinkEle.Type == linkElementType)
                {

                    // Type and custom element name must both match; the break applies only the
                    // first match.
                    if (currentLinkEle.Type != LinkElementType.Splitter && customElementName == currentLinkEle.CustomElementName)
                    {
                        if (element.IsSubElement)
                            bdrAnalysis.ChangeLinkElement(OtdrOlmElementsOperations.GetActualSubElementInGroup(element), currentLinkEle);
                        else
                            bdrAnalysis.ChangeLinkElement(element.OriginalLinkElement, currentLinkEle);

                        // The element's own type and ratio are updated only after the analysis has
                        // accepted the change, keeping the table in step with it.
                        element.Type = this.GetElementType(linkElementType);
                        element.SplitterRatio = currentSplitterRatio;
                        break;
                    }
                }

            }

        }

        /// <summary>
        /// Supports link element type change operation for olm file
        /// </summary>
        private void ChangeType(IElement element, LinkElementType linkElementType, int currentSplitterRatio, LinkAnalysis linkAnalysis, string customElementName, bool twoByNSplitter)
        {
            foreach (LinkElement currentLinkEle in linkAnalysis.GetAllowedLinkElementChanges(element.OriginalLinkElement))
            {
                // Sets link type based on clicked cell (Fiber/Mux/Demux/Reflective/Splitter)
                if (currentLinkEle.Type == linkElementType)
                {

                    // Non-splitter requests match on type plus custom name, as in the
                    // bidirectional variant.
                    if (currentLinkEle.Type != LinkElementType.Splitter && customElementName == currentLinkEle.CustomElementName)
                    {
                        if (element.IsSubElement)
                            linkAnalysis.ChangeLinkElement(OtdrOlmElementsOperations.GetActualSubElementInGroup(element), currentLinkEle);
                        else
                            linkAnalysis.ChangeLinkElement(element.OriginalLinkElement, currentLinkEle);

                        element.Type = this.GetElementType(linkElementType);
                        element.SplitterRatio = currentSplitterRatio;
                        break;
                    }

                    // Splitter requests match on ratio and on the 1:n or 2:n form. Example: ratio
                    // 8 with twoByNSplitter false picks the allowed change with SplitterRatio 8
                    // and TwoByNSplitter false.
                    if (currentLinkEle.Type == linkElementType && currentLinkEle.Type == LinkElementType.Splitter)
                    {
                        if (currentLinkEle.SplitterRatio == currentSplitterRatio && currentLinkEle.TwoByNSplitter == twoByNSplitter)
                        {
                            if (element.IsSubElement)
                                linkAnalysis.ChangeLinkElement(OtdrOlmElementsOperations.GetActualSubElementInGroup(element), currentLinkEle);
                            else
                                linkAnalysis.ChangeLinkElement(element.OriginalLinkElement, currentLinkEle);

                            element.Type = this.GetElementType(linkElementType);
                            element.SplitterRatio = currentSplitterRatio;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the style for Grid
        /// </summary>
        private void SetGridStyle()
        {
        }

        /// <summary>
        /// Gets Element splitter with ratio
        /// </summary>
        /// <param name="subElement">Sub Link Element</param>
        /// <returns>Element splitter with ratio</returns>
        private string GetSubElementSplitterWithRatio(SubLinkElement subElement)
        {
            // Builds the cell text from the type's text, then "2:" or "1:", then the ratio.
            // Example: a 2:n splitter with ratio 32 gives the type text followed by " 2:32".
            string splitterCellValue;
            if (subElement.TwoByNSplitter)
            {
                splitterCellValue = subElement.Type + " 2:" + subElement.SplitterRatio;
            }
            else
            {
                splitterCellValue = subElement.Type + " 1:" + subElement.SplitterRatio;
            }

            return splitterCellValue;
        }

        /// <summary>
        /// Gets Element splitter with ratio
        /// </summary>
        /// <param name="linkElement">Link Element</param>
        /// <returns>Element splitter with ratio</returns>
        private string GetSplitterWithRatio(LinkElement linkElement)
        {
            // Same format as the sub-element version, taken from a LinkElement.
            string splitterCellValue;
            if (linkElement.TwoByNSplitter)
            {
                splitterCellValue = linkElement.Type + " 2:" + linkElement.SplitterRatio;
            }
            else
            {
                splitterCellValue = linkElement.Type + " 1:" + linkElement.SplitterRatio;
            }

            return splitterCellValue;
        }

        /// <summary>
        /// Gets Element Type
        /// </summary>
        /// <param name="linkElementType">Link Element Type </param>
        /// <returns>Element type</returns>
        private LinkViewData.LinkViewData.ElementType GetElementType(LinkElementType linkElementType)
        {
            // FiberSection is the default, so any type without a case below, such as Mux, maps to
            // FiberSection.
            var elementType = LinkViewData.LinkViewData.ElementType.FiberSection;

            switch (linkElementType)
            {
                case LinkElementType.Connector:
                    elementType = LinkViewData.LinkViewData.ElementType.Connector;
                    break;
                case LinkElementType.Patch:
                    elementType = LinkViewData.LinkViewData.ElementType.PatchCord;
                    break;
                case LinkElementType.Reflective:
                    elementType = LinkViewData.LinkViewData.ElementType.OtdrReflective;
                    break;
                case LinkElementType.Demux:
                    elementType = LinkViewData.LinkViewData.ElementType.Demux;
                    break;
                case LinkElementType.Splitter:
                    elementType = LinkViewData.LinkViewData.ElementType.Splitter;
                    break;
                case LinkElementType.Fiber:
                    elementType = LinkViewData.LinkViewData.ElementType.FiberSection;
                    break;
                case LinkElementType.User0:
                    elementType = LinkViewData.LinkViewData.ElementType.User0;
                    break;
                case LinkElementType.User2:
                    elementType = LinkViewData.LinkViewData.ElementType.User2;
                    break;
                case LinkElementType.User5:
                    elementType = LinkViewData.LinkViewData.ElementType.User5;
                    break;
            }

            return elementType;
        }

        public override void SetTabCaption()
        {
            try
            {
                // The FTTx caption is used only when FTTx creation is possible; any exception is
                // swallowed and leaves the caption unchanged.
                this.Text = CanCreateFttx() ? Resources.FTTxElementsTable : OtdrOlm.Properties.Resources.ElementTable;
            }
            catch (Exception)
            {
            }
        }

        private static bool CanCreateFttx()
        {
            // Both the settings and the current OLM selection must allow FTTx; the selection has
            // to classify as FtTx.
            return TargetMeasurementUtility.CanCreateFtTx(ServiceRepository.OlmSettings, OlmProperties.CreateInstance()) 
                && TargetMeasurementUtility.IsFtTxCreationAllowed(OlmBaseFileProcessing.SelectedOlmMeasurements) == SelectedMeasurementsType.FtTx;
        }

        public override void UpdateTabPage(List<IMeasurement> measurements)
        {
            // Paints any pending invalid regions before the rebuild starts.
            this.Update();
            // Cleared before the rebuild so a failure in it leaves the tab flagged for another update.
            this.IsUpdateRequired = false;
            this.InitTabPage();
            // Owner drawing is switched on only after the data source is set.
            this.elementAndSectionGrid.DrawMode = DrawModeEnum.OwnerDraw;
        }

        private void InitTabPage()
        {
            this.SetTabCaption();
            try
            {
                this.elementAndSectionGrid.SetDataSource();
                // Adding the shared grid here takes it from any page that held it before.
                this.Controls.Add(this.elementAndSectionGrid);
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Error occured in InitTabPage" + ex);
                // A failed bind flags the page again, so the next activation retries the rebuild.
                this.IsUpdateRequired = true;
            }

            this.Refresh();
            // Reselection happens only when the model holds at least one selected element; the
            // first one is selected in the grid.
            if (this.elementSectionManagementModel.SelectionDetails.SelectedElementList != null 
                && this.elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0)
                this.elementAndSectionGrid.SelectElementCellInGrid(
                    this.elementSectionManagementModel.SelectionDetails.SelectedElementList[0], SelectionType.Element);
        }

        /// <summary>
        /// Refreshes all  at once, not window by window
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The bit is ORed into the base style, so the styles that TabPage already sets
                // stay in place.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Generates the wavelength list from cached values in the measurement reader object
        /// </summary>
        /// <returns>The wavelength list</returns>
        private List<string> GenerateWavelengthList()
        {
            List<string> wavelengthList = new List<string>();
            // Wavelengths come only from the physical events of the first link element; values
            // equal after formatting are kept once, in first-seen order. Example: events at 1310,
            // 1550 and 1310 give two entries.
            OlmMeasurement olmMeasurement = this.elementSectionManagementModel.MainMeasurement.MeasurementReaderObject as OlmMeasurement;
            if (olmMeasurement.LinkElements != null && olmMeasurement.LinkElements.Count > 0)
            {
                for (int i = 0; i < olmMeasurement.LinkElements[0].PhysicalEvents.Count; i++)
                {
                    if (!wavelengthList.Contains(OtdrFormatter.CurrentFormatter.FormatWavelength(olmMeasurement.LinkElements[0].PhysicalEvents[i].Wavelength)))
                        wavelengthList.Add(OtdrFormatter.CurrentFormatter.FormatWavelength(olmMeasurement.LinkElements[0].PhysicalEvents[i].Wavelength));
                }
            }

            return wavelengthList;
        }

        private string GetDiagnostics(IElement objElement)
        {
            string diagnostics = string.Empty;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();

            byte[] byteArray = { 149 };
            // A single-byte prefix, decoded with code page 1252, is put in front of each
            // diagnostic.
            string strAlert = System.Text.Encoding.GetEncoding(1252).GetString(byteArray);
            foreach (string diagnostic in objElement.Diagnostics)
            {
                // The hashtable drops repeats, and only lines after the first start with a
                // newline. Example: diagnostics A, B, A give the prefix and A, then a new line
                // with the prefix and B.
                if (diagnostics == string.Empty)
                {
                    diagnostics = strAlert + " " + diagnostic;
                    ht.Add(diagnostic, diagnostic);
                }
                else
                {
                    if (!ht.ContainsKey(diagnostic))
                    {
                        diagnostics = diagnostics + "\n" + strAlert + " " + diagnostic;
                        ht.Add(diagnostic, diagnostic);
                    }
                }
            }

            return diagnostics;
        }

        public override void SelectTypeFromOlmGraph()
        {
            // Delegates to the grid, which selects the cell that matches the graph selection.
            this.elementAndSectionGrid.SelectCellFromGraph();
        }
    }
}
