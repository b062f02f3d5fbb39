/*
 * Shows the ramp steps of an EtherSam configuration page model as a numbered list and lets the
 * user delete one of them. OnInitializeView gets the shared page model from the provider and
 * builds the two columns. RegisterForEvents then requests the model and subscribes to its
 * ModelChanged event and to row clicks. Each ModelChanged rebuilds the list and re-evaluates the
 * Delete button, and each row click re-evaluates the button alone. A Delete click passes the
 * selected step number to the model, and the list is rebuilt only when ModelChanged fires.
 * UnregisterForEvents removes both handlers and releases the model.
 */
using System;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.EtherSam.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    public partial class EtherSamConfigStreamRampDeleteStepPopup : ProtocolPage
    {
        /// <summary>
        /// Set in OnInitializeView; LoadStrings, InitializeListView and UnregisterForEvents read it
        /// directly, so they must run after it is set.
        /// </summary>
        private EtherSamRamConfigPageModel m_etherSamRamConfigPageModel;

        public EtherSamConfigStreamRampDeleteStepPopup() 
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overridable method for strings
        /// </summary>
        protected override void LoadStrings() 
        {
            // The button text comes from the model's string loader, so this requires the page
            // model to be set already.
            m_btnDelete.Text = m_etherSamRamConfigPageModel.StringLoader.Delete;
        }

        private void InitializeListView() 
        {
            Ralsanex.Selnerix.Windows.Controls.XColumnHeader columnHeader1 = new Ralsanex.Selnerix.Windows.Controls.XColumnHeader(m_etherSamRamConfigPageModel.StringLoader.Step);
            Ralsanex.Selnerix.Windows.Controls.XColumnHeader columnHeader2 = new Ralsanex.Selnerix.Windows.Controls.XColumnHeader(m_etherSamRamConfigPageModel.StringLoader.ValuePercentageCIR);
            System.Drawing.Color ColumnBackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            System.Drawing.Color ColumnForeColor = System.Drawing.Color.White;

            // Splits the grid width 1:3 using integer division; with the designer width of 353,
            // the step column gets 88 and the value column 264.
            columnHeader1.Width = m_dataGridResult.Size.Width / 4;
            columnHeader2.Width = m_dataGridResult.Size.Width * 3 / 4;

            columnHeader1.BackColor = ColumnBackColor;
            columnHeader2.BackColor = ColumnBackColor;

            columnHeader1.ForeColor = ColumnForeColor;
            columnHeader2.ForeColor = ColumnForeColor;

            m_dataGridResult.Columns.Add(columnHeader1);
            m_dataGridResult.Columns.Add(columnHeader2);
            m_dataGridResult.Selectable = true;
        }

        private void FillListView() 
        {
            // Emptying first means each refill shows only the model's current steps, and the
            // cursor is reset to -1 along with the old rows.
            if (m_dataGridResult.Items.Count > 0)
            {
                // Clear the list and add the new items
                m_dataGridResult.Items.Clear();
                m_dataGridResult.CursorIndex = -1;
            }

            System.Collections.ObjectModel.ReadOnlyCollection<Ralsanex.Protocol.Design.Presentation.DoubleDataPoint> collection = m_etherSamRamConfigPageModel.RampStepList.Line;

            int index = 0;
            foreach (Ralsanex.Protocol.Design.Presentation.DoubleDataPoint data in collection)
            {
                // Entries labelled EndOfRamp are skipped and don't advance index, so numbering
                // stays consecutive: labels A, EndOfRamp, B give rows 1 and 2.
                if (data.Label != m_etherSamRamConfigPageModel.StringLoader.EndOfRamp)
                {
                    // The first column holds the 1-based step number, and the step's label goes
                    // into the added subitem.
                    Ralsanex.Kernos.Windows.Controls.XListViewItem item = new Ralsanex.Kernos.Windows.Controls.XListViewItem((index + 1).ToString());
                    item.StringAlignment = System.Drawing.StringAlignment.Center;
                    Ralsanex.Kernos.Windows.Controls.XListViewSubItem subItem = new Ralsanex.Kernos.Windows.Controls.XListViewSubItem(data.Label);
                    subItem.StringAlignment = System.Drawing.StringAlignment.Center;
                    item.SubItems.Add(subItem);
                    m_dataGridResult.Items.Add(item);
                    index++;
                }
            }
        }

        private void UpdateDeleteButton()
        {
            // Enable or keep the delete button disabled.
            if (m_etherSamRamConfigPageModel.GetNumberOfPreCIRStepes() <= 0)
            {
                m_btnDelete.Enabled = false;
            }
            else
            {
                if (m_dataGridResult.SelectedIndex != -1)
                {
                    // Labels CIR, Overshoot and EIR are not allowed to be deleted.
                    if (
                        !(m_dataGridResult.Items[m_dataGridResult.SelectedIndex].SubItems[0].Text.Equals(m_etherSamRamConfigPageModel.StringLoader.CIR)) &&
                        !(m_dataGridResult.Items[m_dataGridResult.SelectedIndex].SubItems[0].Text.Equals(m_etherSamRamConfigPageModel.StringLoader.Overshoot)) &&
                        !(m_dataGridResult.Items[m_dataGridResult.SelectedIndex].SubItems[0].Text.Equals(m_etherSamRamConfigPageModel.StringLoader.EIR))
                       )
                    {
                        m_btnDelete.Enabled = true;
                    }
                    else
                    {
                        m_btnDelete.Enabled = false;
                    }
                }
                else
                {
                    m_btnDelete.Enabled = false;
                }
            }
        }

        private void m_btnDelete_Click(object sender, EventArgs e)
        {
            // Disabled on every click, so another delete needs UpdateDeleteButton to run again
            // from a row click or ModelChanged.
            m_btnDelete.Enabled = false;
            // Same checks as previous function in case the delete button is enabled.
            if (m_dataGridResult.SelectedIndex != -1 &&
                m_dataGridResult.Items[m_dataGridResult.SelectedIndex].SubItems[0].Text != m_etherSamRamConfigPageModel.StringLoader.CIR &&
                m_dataGridResult.Items[m_dataGridResult.SelectedIndex].SubItems[0].Text != m_etherSamRamConfigPageModel.StringLoader.Overshoot &&
                m_dataGridResult.Items[m_dataGridResult.SelectedIndex].SubItems[0].Text != m_etherSamRamConfigPageModel.StringLoader.EIR
                )
            {
                // Removing the step will affect to other values.
                m_etherSamRamConfigPageModel.DeleteStep(m_dataGridResult.SelectedIndex + 1);             
            }
        }

        private void m_dataGridResult_RowClick(int rowIndex, Ralsanex.Kernos.Windows.Controls.XListViewItem listViewItem)
        {
            UpdateDeleteButton();
        }

        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_btnDelete);
            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            if (m_etherSamRamConfigPageModel != null)
            {
                // Request here is matched by Release in UnregisterForEvents, and the ModelChanged
                // subscription is made only when the model exists.
                m_etherSamRamConfigPageModel.Request();
                m_etherSamRamConfigPageModel.ModelChanged += new EventHandler(m_etherSamRamConfigPageModel_ModelChanged);
            }
            // Row clicks are hooked whether or not the model was found.
            m_dataGridResult.RowClick += new Ralsanex.Kernos.Windows.Controls.ListViewItemClickDelegate(m_dataGridResult_RowClick);
        }

        protected override void UnregisterForEvents()
        {
            // Removing a freshly created delegate works because delegate equality compares target
            // and method, so it matches the one added in RegisterForEvents.
            m_etherSamRamConfigPageModel.ModelChanged -= new EventHandler(m_etherSamRamConfigPageModel_ModelChanged);
            m_etherSamRamConfigPageModel.Release();
            m_dataGridResult.RowClick -= new Ralsanex.Kernos.Windows.Controls.ListViewItemClickDelegate(m_dataGridResult_RowClick);
        }

        protected override void OnInitializeView()
        {
            base.OnInitializeView();            

            Ralsanex.Protocol.Design.Presentation.PageModelID id = new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(EtherSamRamConfigPageModel), 1);
            // Fetches the model registered under instance id 1; this must come before
            // InitializeListView, which reads the column titles from it.
            m_etherSamRamConfigPageModel = (EtherSamRamConfigPageModel)PageModelProvider.GetPageModel(id);

            // Initializes the listview ONLY ONCE.
            InitializeListView();
        }

        private void m_etherSamRamConfigPageModel_ModelChanged(object sender, EventArgs e)
        {
            // We need to fill the listview in response of ModelChange event
            FillListView();
            UpdateDeleteButton();
        }
    }
}
