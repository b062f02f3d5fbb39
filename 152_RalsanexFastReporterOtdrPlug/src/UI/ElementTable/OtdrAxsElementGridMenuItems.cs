/*
 * Holds the single set of context-menu items used by the AXS element grid, and the logic that
 * enables the matching ribbon buttons. The grid adds these items to its context menu according to
 * the selection. Their click handlers either open the element-change dialog or pass the span start
 * or end request to SetSpanStartEndInformation. EnableDisableRibbonItems applies the same
 * selection rules to the ribbon, so menu and ribbon agree after each mouse-up in the grid or
 * selection from the graph.
 */
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using System;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrPlug.UI.ElementTable
{
    /// <summary>
    /// class for menu items for otdr element grid
    /// </summary>
    internal sealed class OtdrAxsElementGridMenuItems
    {
        #region Private static variable

        private static readonly OtdrAxsElementGridMenuItems MenuItems = new OtdrAxsElementGridMenuItems();
        #endregion Private static variable

        #region Private Local variable

        /// <summary>
        /// Each item is created once here, and the same instance is added to the grid's context
        /// menu whenever the grid asks for it.
        /// </summary>
        private readonly ToolStripMenuItem changeElementTypeMenuItem = new ToolStripMenuItem();
        private readonly ToolStripMenuItem elementProperties = new ToolStripMenuItem();
        private readonly ToolStripMenuItem setSpanStart = new ToolStripMenuItem();
        private readonly ToolStripMenuItem setSpanEnd = new ToolStripMenuItem();        

        /// <summary>
        /// Getting the grid here runs the grid's static initializer if it has not run yet, so both
        /// singletons exist once this type is first used.
        /// </summary>
        private readonly OtdrAxsElementGrid grid = OtdrAxsElementGrid.GetInstance();
        #endregion

        #region Constructors

        private OtdrAxsElementGridMenuItems()
        {
            this.changeElementTypeMenuItem.Text = Resource.ChangeElementtype;
            this.changeElementTypeMenuItem.Click += this.ChangeElementTypeMenuItem_Click;

            this.elementProperties.Text = Resource.Menu_Text_Properties;
            this.elementProperties.Click += this.ChangeElementTypeMenuItem_Click;

            setSpanStart.Text= Resource.Menu_Text_SetAsSpanStart;
            setSpanStart.Click += SetSpanStartOnClick;

            setSpanEnd.Text= Resource.Menu_Text_SetAsSpanEnd;
            setSpanEnd.Click += SetSpanEndOnClick;
        }
        #endregion Constructors

        #region Private methods
        private void SetSpanEndOnClick(object sender, EventArgs e)
        {
            // False selects span end; one shared routine handles both roles.
            SetSpanStartEndInformation.SetSpanStartSpanEndForOtdrTrcx(false);
        }

        private void SetSpanStartOnClick(object sender, EventArgs e)
        {
            SetSpanStartEndInformation.SetSpanStartSpanEndForOtdrTrcx(true);
        }
        #endregion Private methods

        #region Internal methods

        internal static OtdrAxsElementGridMenuItems GetInstance()
        {
            return MenuItems;
        }

        internal void GetElementColumnMenu()
        {
            this.grid.ContextMenuStrip.Items.Add(this.changeElementTypeMenuItem);
        }

        internal void GetSpanStartColumnMenu()
        {
            this.grid.ContextMenuStrip.Items.Add(this.setSpanStart);
        }

        internal void GetSpanEndColumnMenu()
        {
            this.grid.ContextMenuStrip.Items.Add(this.setSpanEnd);
        }
        internal void GetSectionColumnMenu()
        {
            this.grid.ContextMenuStrip.Items.Add(this.elementProperties);
        }

        private void ChangeElementTypeMenuItem_Click(object sender, EventArgs e)
        {
            this.ChangeElementType();
        }
        #endregion Internal methods

        internal void ChangeElementType()
        {
            // In trial mode, changing elements is limited to a single selected measurement; with
            // two or more, the activation message is shown and no dialog opens.
            if (ServiceRepository.FeatureController.Mode == FastReporter.ProductManagement.Core.ApplicationSetting.ApplicationMode.TrialMode && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }
            ChangeElement changeElement = new ChangeElement();
            // Shown modally with the main form as owner, so the call returns only after the dialog
            // closes.
            changeElement.ShowDialog(ServiceRepository.MainFormService);
        }
        internal void EnableDisableRibbonItems()
        {
            ElementSectionManagementModel elementSectionManagementModel = ElementSectionManagementModel.CreateInstance();
            // SelectionDetails is read without a null check here, so the model must already hold
            // selection details when this runs.
            bool haselementSelected = elementSectionManagementModel.SelectionDetails.SelectedElementList != null && elementSectionManagementModel.SelectionDetails.SelectedElementList.Count > 0;
            bool hasSectionSelected = elementSectionManagementModel.SelectionDetails.SelectedSectionList != null && elementSectionManagementModel.SelectionDetails.SelectedSectionList.Count > 0;
            PlugServices.OtdrRibbon.ribBtnOTDRProperties.Enabled = haselementSelected || hasSectionSelected;
            PlugServices.OtdrRibbon.ribBtnOTDRChangeEventType.Enabled = haselementSelected;
            // When no element list exists, the span buttons are disabled.
            if (elementSectionManagementModel.SelectionDetails.SelectedElementList != null)
            {
                SetSpanStartEndInformation.CanSetSpanStartEnd(elementSectionManagementModel.SelectionDetails.SelectedElementList, out bool canSetSpanStart, out bool canSetSpanEnd);
                // An empty but non-null element list makes CanSetSpanStartEnd report true for
                // both, so the element-selected check is what keeps the span buttons disabled in
                // that case.
                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = haselementSelected && canSetSpanStart;
                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = haselementSelected && canSetSpanEnd;
            }
            else
            {
                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanStart.Enabled = false;
                PlugServices.OtdrRibbon.ribBtnOTDRSetSpanEnd.Enabled = false;
            }
        }
    }
}
