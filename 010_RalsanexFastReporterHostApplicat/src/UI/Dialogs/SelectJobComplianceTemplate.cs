/*
 * Lists the .JCTmpl files of a folder by name, without extension, in a one-column grid and
 * preselects the template passed in. The last saved sort order is reapplied. Pressing OK or
 * double-clicking a row maps the chosen name back to its full path in SelectedTemplate, stores the
 * grid's current sort in the application settings and closes with OK. If reading the folder is
 * refused, an error is shown and ErrorExists is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Common.Logging.Filtering;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;

namespace Ralsanex.FastReporter.HostApplication.UI.Dialogs
{
    public partial class SelectJobComplianceTemplate : BaseForm
    {
        /// <summary>
        /// Full path of the template. It is preselected on entry and replaced on OK by the chosen
        /// file's path, or by null if no listed path matches the chosen cell.
        /// </summary>
        public string SelectedTemplate { get; set; }
        private readonly List<string> templateList;
        /// <summary>
        /// Set when the folder could not be read; the dialog itself still gets built.
        /// </summary>
        public bool ErrorExists = false;

        public SelectJobComplianceTemplate()
        {
            InitializeComponent();
            c1FlexGrid1.AfterSort += C1FlexGrid1_AfterSort;
            this.Shown += SelectJobComplianceTemplate_Shown;

            DpiSettings dpiSettings = new DpiSettings();
            dpiSettings.GetControlSettings(this);
            dpiSettings.SetControlSettings(this);
        }

        private void SelectJobComplianceTemplate_Shown(object sender, EventArgs e)
        {
            // With a vertical scrollbar showing, the column is made 20 pixels narrower than the
            // grid; this is repeated on show, after each sort and at the end of construction.
            if (this.c1FlexGrid1.HasVerticalScrollbar())
            {
                this.c1FlexGrid1.Cols[0].Width = this.c1FlexGrid1.Width - 20;
            }
        }

        private void C1FlexGrid1_AfterSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e)
        {
            if (this.c1FlexGrid1.HasVerticalScrollbar())
            {
                this.c1FlexGrid1.Cols[0].Width = this.c1FlexGrid1.Width - 20;
            }
        }

        public SelectJobComplianceTemplate(string path, string selectedTemplate)
            : this()
        {
            try
            {
                SelectedTemplate = selectedTemplate;
                templateList = new List<string>();
                if (Directory.Exists(path))
                {
                    // The extension is compared case-insensitively, so ".jctmpl" files are listed
                    // too.
                    IEnumerable<string> jctmplFiles = Directory.GetFiles(path).Where(x => Path.GetExtension(x).ToLower() == ".JCTmpl".ToLower());
                    foreach (var file in jctmplFiles)
                    {
                        templateList.Add(file);
                    }

                    // The grid is filled before the sort is applied, so the saved sort orders the
                    // loaded rows.
                    FillGrid();
                    SetGridStyle();
                }
                DpiSettings dpiSettings = new DpiSettings();
                dpiSettings.GetControlSettings(this);
                dpiSettings.SetControlSettings(this);
                if (this.c1FlexGrid1.HasVerticalScrollbar())
                {
                    this.c1FlexGrid1.Cols[0].Width = this.c1FlexGrid1.Width - 20;
                }
            }
            catch (UnauthorizedAccessException)
            {
                var applicationSetting = FastReporterHaServices.CreateInstance().GetService<IApplicationSetting>();
                MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(),
                                string.Format(Properties.Resources.Message_JCTemplate_ReadOnly2, applicationSetting.DefaultJobValidatorProjectTemplatePath),
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                ErrorExists = true;
            }
        }

        private void SetGridStyle()
        {
            C1.Win.C1FlexGrid.SortFlags sort;
            if (!string.IsNullOrEmpty(Properties.Settings.Default.ApplyJobComplianceDialogSort))
            {
                // The stored text must parse as a SortFlags name; an empty or unparsable value
                // leaves rows in the order the folder listing returned.
                bool sortAvailable = Enum.TryParse(Properties.Settings.Default.ApplyJobComplianceDialogSort, out sort);
                if (sortAvailable)
                {
                    this.c1FlexGrid1.Sort(sort, 0);
                }
            }
        }

        private void FillGrid()
        {
            if (templateList != null && templateList.Count > 0)
            {
                // Row 0 is the header row, so file i goes into row i + 1, e.g. the third file
                // lands in row 3.
                for (int i = 0; i < templateList.Count; i++)
                {
                    string fileName = Path.GetFileName(templateList[i]);
                    c1FlexGrid1.Rows.Add();
                    c1FlexGrid1[i + 1, 0] = fileName.Remove(fileName.Length - ".JCTmpl".Length);
                    if (!string.IsNullOrEmpty(SelectedTemplate) && Path.GetFileName(SelectedTemplate).Remove(Path.GetFileName(SelectedTemplate).Length - ".JCTmpl".Length) == c1FlexGrid1[i + 1, 0].ToString())
                    {
                        c1FlexGrid1.Select(i + 1, 0);
                    }
                }
            }
            else
            {
                // With no templates there is nothing to pick, so OK is disabled.
                btnOk.Enabled = false;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // RowSel above 0 excludes the header row. With no data row selected, SelectedTemplate
            // keeps its incoming value and the dialog still closes with OK.
            if (c1FlexGrid1.Rows.Count > 0 && c1FlexGrid1.RowSel > 0)
            {
                SelectedTemplate = templateList.FirstOrDefault(x => Path.GetFileName(x).Remove(Path.GetFileName(x).Length - ".JCTmpl".Length) == c1FlexGrid1[c1FlexGrid1.RowSel, c1FlexGrid1.ColSel].ToString());
            }
            CloseDialog();
        }

        private void c1FlexGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click that lands on a data row picks a template; the picked row
            // is the current selection.
            if (e.Button == MouseButtons.Left && c1FlexGrid1.HitTest(e.X, e.Y).Row > 0)
            {
                SelectedTemplate = templateList.FirstOrDefault(x => Path.GetFileName(x).Remove(Path.GetFileName(x).Length - ".JCTmpl".Length) == c1FlexGrid1[c1FlexGrid1.RowSel, c1FlexGrid1.ColSel].ToString());
                CloseDialog();
            }
        }

        private void CloseDialog()
        {
            // SortColumn is null when the grid was never sorted, and then the previously saved
            // sort setting is kept.
            if(this.c1FlexGrid1.SortColumn != null)
            {
                Properties.Settings.Default.ApplyJobComplianceDialogSort = this.c1FlexGrid1.SortColumn.Sort.ToString();
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
