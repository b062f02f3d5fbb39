using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ContractManagerWebServices;
using LicenseInstrument.FTB500;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.MCM.FTB500.Properties;

namespace Ralsanex.Platform.MCM.FTB500
{
    /// <summary>
    /// The Renew contract wizard: ContractManagerView chooses the web site, a contract file or an
    /// entered contract; Next applies it through LicensingWrapper and shows the result in
    /// ActivationConfirmationView.
    /// </summary>
    public class ContractManagerWorkSpace : SingleWorkspaceForm
    {
        private readonly WorkspaceBuilder m_workspaceBuilder;
        private readonly ViewID m_contractManagerViewID = new ViewID(typeof(ContractManagerView), 1);
        private readonly ViewID m_confirmationViewID = new ViewID(typeof(ActivationConfirmationView), 2);
        private XButton m_btnNext;
        private XButton m_btnCancel;

        public ContractManagerWorkSpace(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            m_workspaceBuilder = formWorkspaceBuilder;
            InitializeComponent();
            WorkspaceView.GetControl().Size = new Size(500, 330);
            WorkspaceView.GetControl().Location = new Point(6, 6);

            m_workspaceBuilder.Controller.AddView(new PageBuilder<ContractManagerView>(WorkContext, m_contractManagerViewID, false), new ViewInfo("Contract", string.Empty));
            // Built only when it is loaded, after the renewal: the page reads its result once.
            m_workspaceBuilder.Controller.AddView(new PageBuilder<ActivationConfirmationView>(WorkContext, m_confirmationViewID, false), new ViewInfo("Confirmation", string.Empty));
            m_workspaceBuilder.Controller.LoadView(m_contractManagerViewID);
        }

        /// <summary>
        /// Applies the chosen contract; LicensingWrapper keeps the result and its error message.
        /// </summary>
        public void RenewContract()
        {
            switch (DataModel.SelectedSetting)
            {
                case SettingsType.WebServices:
                    LicensingWrapper.SetLicensewithWebService(new Licensing(GetSetControls.UserName, GetSetControls.Password));
                    break;
                case SettingsType.UserGivenLocation:
                    LicensingWrapper.SetLicensewithKey(DataModel.LocationPath);
                    break;
                case SettingsType.ManualEntry:
                    string file = Path.GetTempFileName();
                    try
                    {
                        File.WriteAllText(file, GetSetControls.ManualEntry ?? string.Empty);
                        LicensingWrapper.SetLicensewithKey(file);
                    }
                    finally
                    {
                        File.Delete(file);
                    }
                    break;
            }
        }

        private void m_btnNext_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                RenewContract();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            m_workspaceBuilder.Controller.LoadView(m_confirmationViewID);
            m_btnNext.Visible = false;
            m_btnCancel.Text = Resources.Button_Ok;
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            m_btnNext = new XButton();
            m_btnNext.Location = new Point(300, 345);
            m_btnNext.Name = "m_btnNext";
            m_btnNext.Size = new Size(100, 35);
            m_btnNext.Text = Resources.Button_Next;
            m_btnNext.Click += new EventHandler(m_btnNext_Click);
            m_btnCancel = new XButton();
            m_btnCancel.Location = new Point(406, 345);
            m_btnCancel.Name = "m_btnCancel";
            m_btnCancel.Size = new Size(100, 35);
            m_btnCancel.Text = Resources.Button_Cancel;
            m_btnCancel.Click += new EventHandler(m_btnCancel_Click);
            ClientSize = new Size(512, 390);
            BackColor = Color.FromArgb(242, 242, 242);
            Controls.Add(m_btnNext);
            Controls.Add(m_btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Name = "ContractManagerWorkSpace";
            ShowInTaskbar = false;
            ResumeLayout(false);
        }
    }
}
