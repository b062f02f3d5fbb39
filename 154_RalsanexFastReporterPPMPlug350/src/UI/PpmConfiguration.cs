namespace Ralsanex.FastReporter.PPMPlug350.UI
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using Ralsanex.Ppm.Data;

    /// <summary>
    /// The PPM350D test configuration creator and viewer of the ribbon tab (.ppmc files): the configuration's name and
    /// its first standard layer (PpmConfigStandardLayer). Written from its callers in RibbonTabPpm: new PpmConfiguration()
    /// creates one (Save writes it), new PpmConfiguration(fileName) views one, IsValidFile is false (after a message)
    /// when the file cannot be read. The meter's own .ppmc format is not in the tree: a configuration is kept as the
    /// JSON of the test configuration model (Ralsanex.Ppm.Data.TestConfig).
    /// </summary>
    public class PpmConfiguration : Form
    {
        private readonly TextBox name = new TextBox();
        private readonly PpmConfigStandardLayer layerControl = new PpmConfigStandardLayer();
        private readonly Button save = new Button();
        private readonly Button close = new Button();
        private readonly string fileName;
        private TestConfig config;

        /// <summary>A new configuration, saved where the user chooses.</summary>
        public PpmConfiguration()
            : this(null)
        {
        }

        /// <summary>The configuration of a .ppmc file (read-only view).</summary>
        public PpmConfiguration(string fileName)
        {
            this.fileName = fileName;
            this.Text = "PPM350D " + (fileName == null ? "configuration" : Path.GetFileName(fileName));
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(640, 520);
            this.name.Location = new Point(12, 12);
            this.name.Width = 300;
            this.layerControl.Location = new Point(12, 44);
            this.layerControl.Size = new Size(616, 420);
            this.save.Text = "Save";
            this.save.Location = new Point(472, 480);
            this.save.Click += this.Save_Click;
            this.close.Text = "Close";
            this.close.Location = new Point(553, 480);
            this.close.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.close;
            this.Controls.AddRange(new Control[] { this.name, this.layerControl, this.save, this.close });

            this.IsValidFile = true;
            if (fileName == null)
            {
                this.config = new TestConfig { Id = Guid.NewGuid(), Name = string.Empty };
                this.layerControl.FillStandards();
            }
            else
            {
                this.config = Read(fileName);
                this.IsValidFile = this.config != null;
                if (!this.IsValidFile)
                {
                    MessageBox.Show(string.Format("{0} is not a PPM350D configuration that can be read.", Path.GetFileName(fileName)),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                this.name.Text = this.config.Name;
                this.name.ReadOnly = true;
                this.save.Visible = false;
                // The first layer is shown among all the standards (FillStandards(first) lists those a second layer may take).
                this.layerControl.FillStandards();
                var first = this.config.Layers?.FirstOrDefault();
                if (first != null)
                {
                    this.layerControl.SetData(first);
                }

                this.layerControl.Enabled = false;
            }
        }

        /// <summary>False when the file given could not be read as a configuration.</summary>
        public bool IsValidFile { get; private set; }

        /// <summary>The configuration of a file, or null when it is not one.</summary>
        internal static TestConfig Read(string path)
        {
            try
            {
                return JsonConvert.DeserializeObject<TestConfig>(File.ReadAllText(path));
            }
            catch (Exception ex) when (ex is IOException || ex is JsonException || ex is UnauthorizedAccessException)
            {
                return null;
            }
        }

        private void Save_Click(object sender, EventArgs e)
        {
            this.config.Name = this.name.Text;
            var layer = this.layerControl.GetFirstLayer();
            this.config.Layers = layer == null ? null : new Collection<Layer> { layer };
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = "PPM350D configuration (*.ppmc)|*.ppmc";
                dialog.FileName = string.IsNullOrEmpty(this.name.Text) ? "Configuration.ppmc" : this.name.Text + ".ppmc";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                File.WriteAllText(dialog.FileName, JsonConvert.SerializeObject(this.config, Formatting.Indented));
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
