using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.Project_Control
{
    /// <summary>
    /// New project from a template: the project templates (*.prjt) of the template folder; OK keeps the one
    /// chosen in <see cref="TemplateName"/> (empty when none was chosen).
    /// </summary>
    internal sealed class TemplateList : Form
    {
        private readonly ListBox lstTemplates = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        internal TemplateList()
        {
            Text = Resources.ProjectTemplates;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 260);
            string folder = FastReporterHaServices.CreateInstance().GetService<ApplicationSetting>()?.DefaultProjectTemplatePath;
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                lstTemplates.Items.AddRange(Directory.GetFiles(folder, "*.prjt").OrderBy(file => file).Cast<object>().ToArray());
            }
            lstTemplates.Format += (sender, e) => e.Value = Path.GetFileNameWithoutExtension((string)e.ListItem);
            lstTemplates.DoubleClick += (sender, e) => { if (lstTemplates.SelectedItem != null) { Choose(); } };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var btnCancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = Resources.OK };
            btnOk.Click += (sender, e) => Choose();
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(lstTemplates);
            Controls.Add(buttons);
            CancelButton = btnCancel;
            TemplateName = string.Empty;
        }

        /// <summary>The template file chosen last; empty when none.</summary>
        internal static string TemplateName { get; set; } = string.Empty;

        private void Choose()
        {
            TemplateName = lstTemplates.SelectedItem as string ?? string.Empty;
            DialogResult = DialogResult.OK;
        }
    }
}
