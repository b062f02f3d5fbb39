/*
 * Shows smart template results in a read-only grid. The constructor formats the window title and
 * the column 1 caption for the OTDR or iOLM case and keeps the list. The Load handler then writes
 * one row per item: measurement, position, action and description.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Ralsanex.FastReporter.Common.Properties;


namespace Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl
{
    public partial class SmartTemplateSummary : BaseForm
    {
        /// <summary>
        /// Held by reference; rows are built from it only when the form loads.
        /// </summary>
        private readonly List<SmartTemplateSummaryDetails> summaryDetailList;
        
        public SmartTemplateSummary()
        {
            InitializeComponent();
        }

        public SmartTemplateSummary(List<SmartTemplateSummaryDetails> lst,bool isOtdrOrIOlM, string distanceUnit)
        {
            InitializeComponent();
            if (isOtdrOrIOlM)
            {
                // The title is a format string that takes the mode name. The column 1 caption
                // takes the event or element word and the distance unit.
                Text = string.Format(Text, "OTDR");
                grdBase.Cols[1].Caption = string.Format(grdBase.Cols[1].Caption, Resources.Event, distanceUnit);
            }
            else
            {
                Text = string.Format(Text, "iOLM");
                grdBase.Cols[1].Caption = string.Format(grdBase.Cols[1].Caption, Resources.Element, distanceUnit);
            }
            
            summaryDetailList = lst;
            DpiSettings dpiSetting = new DpiSettings();
            dpiSetting.GetControlSettings(this);
            dpiSetting.SetControlSettings(this);           
        }

        private void SmartTemplateSummary_Load(object sender, EventArgs e)
        {
            // Row 0 is the header, the only row the designer creates, so data rows start at index
            // 1.
            int rowIndex = 1;
            foreach (SmartTemplateSummaryDetails eventSummary in summaryDetailList)
            {
                // A failing item shows its message and the loop continues. rowIndex is taken from
                // the row just added.
                try
                {
                    grdBase.Rows.Add();
                    rowIndex = grdBase.Rows.Count - 1;
                    grdBase[rowIndex, 0] = eventSummary.Measurement;
                    grdBase[rowIndex, 1] = eventSummary.EventPosition;
                    grdBase[rowIndex, 2] = eventSummary.ActionName;
                    grdBase[rowIndex, 3] = eventSummary.Description;
                    rowIndex++;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// The designer also makes this the form's Cancel button with DialogResult.Cancel, so
        /// Escape closes the form as well.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

    }
}
