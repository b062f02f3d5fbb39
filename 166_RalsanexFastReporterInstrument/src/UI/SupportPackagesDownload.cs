using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Grpc.Core;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Instrument.Classes;
using Ralsanex.FastReporter.Instrument.Model;
using Ralsanex.FastReporter.Instrument.Properties;

namespace Ralsanex.FastReporter.Instrument.UI
{
    /// <summary>
    /// Lists the support packages an instrument offers and downloads the selected ones into a folder, as the pass/fail
    /// criteria dialog does for standards.
    /// </summary>
    internal sealed class SupportPackagesDownload : BaseForm
    {
        private readonly ResultOperations resultOperations;
        private readonly AutomationHostWrapper automationHostWrapper;
        private readonly ITelemetryClient telemetryClient;
        private readonly ExtendedGrid grdPackages = new ExtendedGrid();
        private readonly Button btnDownload = new Button();
        private readonly Button btnCancel = new Button();
        private List<SupportPackage> supportPackages = new List<SupportPackage>();

        public SupportPackagesDownload(AutomationHostWrapper host, ITelemetryClient telemetryClient)
        {
            resultOperations = new ResultOperations(host);
            automationHostWrapper = host;
            this.telemetryClient = telemetryClient;

            Text = Resources.SupportPackagesDownload;
            ClientSize = new Size(445, 434);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            grdPackages.Location = new Point(13, 13);
            grdPackages.Size = new Size(422, 380);
            grdPackages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdPackages.Rows.Count = 1;
            grdPackages.ExtendLastCol = true;
            btnDownload.Text = Resources.Message_Downloading.TrimEnd('.');
            btnDownload.Location = new Point(256, 402);
            btnDownload.Size = new Size(86, 23);
            btnDownload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Text = Common.Properties.Resources.Cancel;
            btnCancel.Location = new Point(348, 402);
            btnCancel.Size = new Size(86, 23);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancel;
            Controls.Add(grdPackages);
            Controls.Add(btnDownload);
            Controls.Add(btnCancel);
            btnDownload.Click += BtnDownload_Click;
            grdPackages.AfterEdit += (s, e) =>
            {
                // The grid keeps its fixed header column, so the tick column is the first after it.
                if (e.Col == grdPackages.Cols.Fixed && e.Row > 0)
                {
                    supportPackages[e.Row - 1].Selected = Convert.ToBoolean(grdPackages.GetData(e.Row, e.Col));
                }
            };
            Load += SupportPackagesDownload_Load;
            FormClosing += (s, e) => resultOperations.Dispose();
        }

        private async void SupportPackagesDownload_Load(object sender, EventArgs e)
        {
            btnDownload.Enabled = false;
            try
            {
                supportPackages = (await resultOperations.GetSupportPacakgesList()).OrderBy(p => p.Name).ToList();
                var table = new DataTable();
                table.Columns.Add("Selected", typeof(bool));
                table.Columns.Add("Name", typeof(string));
                supportPackages.ForEach(p => table.Rows.Add(p.Selected, p.Name));
                grdPackages.DataSource = table;
                btnDownload.Enabled = true;
            }
            catch (RpcException exception)
            {
                if (exception.StatusCode == StatusCode.Cancelled)
                {
                    return;
                }

                MessageBox.Show(this, exception.StatusCode == StatusCode.Unavailable ? Resources.Message_Disconnected : exception.Status.Detail,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private async void BtnDownload_Click(object sender, EventArgs e)
        {
            var selected = supportPackages.Where(p => p.Selected).ToList();
            if (selected.Count == 0)
            {
                MessageBox.Show(this, Resources.Message_NoPackageSelected, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var folderDialog = new FolderBrowserDialog
            {
                Description = Resources.DownloadSupportPackageDescription,
                SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
            };
            if (folderDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            btnDownload.Enabled = false;
            try
            {
                foreach (var package in selected)
                {
                    await resultOperations.DownloadSupportPackage(package.Identifier, Path.Combine(folderDialog.SelectedPath, Path.GetFileName(package.Name)));
                }

                var properties = new Dictionary<string, string>();
                if (automationHostWrapper?.Model != null)
                {
                    properties["Device Type"] = automationHostWrapper.Model;
                }

                telemetryClient.TrackEvent("Support Package Download", properties);
                DialogResult = DialogResult.OK;
            }
            catch (RpcException exception)
            {
                MessageBox.Show(this, exception.StatusCode == StatusCode.Unavailable ? Resources.Message_Disconnected : exception.Status.Detail,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnDownload.Enabled = true;
            }
        }
    }
}
