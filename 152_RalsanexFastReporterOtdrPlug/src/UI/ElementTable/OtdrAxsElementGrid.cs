/*
 * Supplies the single element-and-section grid shown for AXS traces. It is built on the shared
 * OTDR/OLM grid base with the AXS fiber view settings and the common measurement-window and
 * application services. After a mouse-up in the table, the base class manages the context menu,
 * this class adds AXS items through OtdrAxsElementGridMenuItems according to the current
 * selection, and the ribbon buttons are refreshed to match. A click on a row whose measurement
 * object is an AXS measurement makes that measurement the main one, unless it already is.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrPlug.UI.ElementTable
{
    internal sealed class OtdrAxsElementGrid : OtdrOlmElementGridBase
    {
        #region Private static variable

        /// <summary>
        /// Created once when the type is first used; every caller of GetInstance, including the
        /// menu items and the tab page, shares this one control.
        /// </summary>
        private static readonly OtdrAxsElementGrid Grid = new OtdrAxsElementGrid();

        #endregion Private static variable

        #region Constructors

        private OtdrAxsElementGrid() : base(ServiceRepository.AxsFibersViewSettings, ServiceRepository.MeasurementWindowServices, OtdrProperties.CreateInstance(), ServiceRepository.ApplicationSetting)
        {
        }

        #endregion Constructors

        #region Internal static methods

        internal static OtdrAxsElementGrid GetInstance()
        {
            return Grid;
        }

        #endregion Internal static methods

        protected override IOtdrOlmGraphBase GetGraph()
        {
            // The as cast yields null when the factory's current graph does not implement
            // IOtdrOlmGraphBase.
            return OtdrGraphFactory.GetInstance().GetGraph() as IOtdrOlmGraphBase;
        }

        /// <summary>
        /// This method is to set the menu options after the selection of element and sections
        /// </summary>
        protected override void SetOptionsForSelection()
        {
            if (ElementSectionManagementModel.SelectionDetails == null)
            {
                return;
            }

            List<IElement> selectedElements = ElementSectionManagementModel.SelectionDetails.SelectedElementList;
            // An element selection takes precedence: sections are looked at only when no element
            // is selected, and in both cases items are added only when the selection was made in
            // the table.
            if (selectedElements != null && selectedElements.Count > 0)
            {
                if (ElementSectionManagementModel.SelectionZone == LinkViewData.LinkViewData.SelectionZone.TABLE)
                {
                    OtdrAxsElementGridMenuItems.GetInstance().GetElementColumnMenu();
                    // Span items appear only if every selected OLM element accepts the role; one
                    // element that cannot be a span start hides the start item even if the rest
                    // could.
                    SetSpanStartEndInformation.CanSetSpanStartEnd(ElementSectionManagementModel.SelectionDetails.SelectedElementList, out bool canSetSpanStart, out bool canSetSpanEnd);
                    if (canSetSpanStart)
                    {
                        OtdrAxsElementGridMenuItems.GetInstance().GetSpanStartColumnMenu();
                    }
                    if (canSetSpanEnd)
                    {
                        OtdrAxsElementGridMenuItems.GetInstance().GetSpanEndColumnMenu();
                    }
                }
            }
            else
            {
                selectedElements = ElementSectionManagementModel.SelectionDetails.SelectedSectionList;
                if (selectedElements != null && selectedElements.Count > 0)
                {
                    if (ElementSectionManagementModel.SelectionZone == LinkViewData.LinkViewData.SelectionZone.TABLE)
                    {
                        OtdrAxsElementGridMenuItems.GetInstance().GetSectionColumnMenu();
                    }
                }
            }
        }

        protected override void ManageContextMenuOnMouseUp()
        {
            base.ManageContextMenuOnMouseUp();
            OtdrAxsElementGridMenuItems.GetInstance().EnableDisableRibbonItems();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            int startRowIndex, endRowIndex;

            // Orders the cursor row and the selection end so the loop runs upward; with Row 5 and
            // RowSel 2 it visits rows 2 to 5.
            if (Row < RowSel) { startRowIndex = Row; endRowIndex = RowSel; } else { startRowIndex = RowSel; endRowIndex = Row; }

            for (int z = startRowIndex; z <= endRowIndex; z++)
            {
                if (Row != 0 && !(Rows[z].DataSource == null))
                {
                    DataRow row = ((DataRowView)Rows[z].DataSource).Row;
                    if (row["Measurement_Object"] != System.DBNull.Value)
                    {
                        // Only the first row in the range that holds an AXS measurement is acted
                        // on; the method returns after it either way.
                        if (row["Measurement_Object"] is Otdr.AXS.AxsMeasurement axsMeasurement)
                        {
                            MeasurementTrace mainMeasurementTraceDuplication = MeasurementManagementModel.CreateInstance().MainMeasurement;
                            // A row counts as the current main trace when both its file name and
                            // its measurement id display value match; then SetMainMeasurement is
                            // not called.
                            if (mainMeasurementTraceDuplication.TraceMeasurement.TestFile.FileName ==
                            axsMeasurement.TestFile.FileName && mainMeasurementTraceDuplication.TraceMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue
                            == axsMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue)
                            {
                                return;
                            }
                            MeasurementManagementModel.CreateInstance().SetMainMeasurement(axsMeasurement, axsMeasurement.Direction);
                            return;
                        }
                    }
                }
            }
        }        
    }
}
