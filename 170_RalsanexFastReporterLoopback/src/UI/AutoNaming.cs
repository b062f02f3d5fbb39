/*
 * Backs the auto-naming step of a step sequence: checkboxes choose which parts go into generated
 * file names, a combo box picks the separator, and a folder explorer picks where to save. The
 * constructor fills captions and defaults, and each checkbox change copies all four flags into the
 * shared AutoNamingData and recomputes NextSupported. Initialize runs when the step is shown; it
 * sets the start folder and hides the wavelength row when that option is off. BuildResult then
 * writes every choice, including separator and save path, into the shared data.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Properties;

namespace Ralsanex.FastReporter.Loopback.UI
{
    public partial class AutoNaming : UserControl, Interfaces.IStep
    {
        public AutoNaming(ProcessCommonData commonData)
        {
            // The designer wires chkBox_CheckedChanged, which writes into commonData, so the field
            // is assigned before InitializeComponent.
            this.commonData = commonData;
            InitializeComponent();

            baseFolderExplorer1.InitialDirectory =
                Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            grpBoxAutoNaming.Text = ControlCaption;

            chkBoxUseFirstOriginalFilename.Text = Resources.UseFirstOriginalFileName;
            chkBoxUseSecondOriginalFilename.Text = Resources.UseSecondOriginalFileName;
            chkBoxUseIdentifiers.Text = Resources.UseIdentfiers;
            chkBoxUseMeasurementWavelength.Text = Resources.UseMeasurementWavelength;
            lblSeparatorCharator.Text = Resources.SeparatorCharacter;

            cmbBoxSeparator.Items.AddRange(Utils.Separators);
            // Starts with the space separator selected; the list itself comes from
            // Utils.Separators.
            cmbBoxSeparator.SelectedItem = Common.Properties.Resources.Space;
            baseFolderExplorer1.LabelCaption = Resources.SaveAt;

            baseFolderExplorer1.FolderLocationChanged += baseFolderExplorer1_FolderLocationChanged;
        }


        #region Event Hanlders

        /// <summary>
        /// Records that the user picked a folder, so later Initialize calls stop replacing the
        /// start directory.
        /// </summary>
        void baseFolderExplorer1_FolderLocationChanged(object sender, EventArgs e)
        {
            folderSelectedUsingExplorer = true;
        }

        /// <summary>
        /// Shared by all four checkboxes: it copies every flag, not just the one that changed, so
        /// AutoNamingData always matches the whole set.
        /// </summary>
        private void chkBox_CheckedChanged(object sender, EventArgs e)
        {
            commonData.AutoNamingData.UseFirstOriginalFileName = chkBoxUseFirstOriginalFilename.Checked;
            commonData.AutoNamingData.UseSecondOriginalFileName = chkBoxUseSecondOriginalFilename.Checked;
            commonData.AutoNamingData.UseIdentifiers = chkBoxUseIdentifiers.Checked;
            commonData.AutoNamingData.UseMeasurementWavelength = chkBoxUseMeasurementWavelength.Checked;
            SetNextStepSupported();
        }


        #endregion

        #region Private methods

        /// <summary>
        /// Next is allowed only when at least one name part is chosen. The wavelength box counts
        /// only while it is displayed: with only it checked and DisplayWavelengthCheckbox false,
        /// NextSupported becomes false.
        /// </summary>
        private void SetNextStepSupported()
        {
            if (chkBoxUseFirstOriginalFilename.Checked || chkBoxUseSecondOriginalFilename.Checked ||
                chkBoxUseIdentifiers.Checked || (commonData.AutoNamingData.DisplayWavelengthCheckbox && chkBoxUseMeasurementWavelength.Checked))
            {
                NextSupported = true;
                return;
            }
            NextSupported = false;
        }

        #endregion

        #region Fields
        private readonly ProcessCommonData commonData;
        private bool folderSelectedUsingExplorer;
        #endregion

        #region IStep implementation

        string Interfaces.IStep.Name => Name;

        public bool PreviousSupported { get; set; } = true;

        public string StepCaption => ServiceRepository.CommonResourceManager.GetString("AutoNamingStepCaption");

        public string ControlCaption => ServiceRepository.CommonResourceManager.GetString("AutoNamingControlCaption");

        public StepStatus StepStatus { get; set; }

        private bool nextSupported = true;
        public bool NextSupported
        {
            get => nextSupported;
            set
            {
                nextSupported = value;
                // Fires on every assignment, even when the value is unchanged, with null event
                // args.
                NextSupportedChanged?.Invoke(this, null);
            }
        }
        

        public void Initialize()
        {
            if (folderSelectedUsingExplorer == false)
                {
                    // Needs at least one measurement pair; the folder of the first pair's first
                    // test file becomes the default location.
                    baseFolderExplorer1.InitialDirectory = Path.GetDirectoryName(commonData.MeasurementPairCollection[0].Measurement1.TestFile.FileName);
                }
            SetNextStepSupported();

            if (!commonData.AutoNamingData.DisplayWavelengthCheckbox)
            {                
                // Collapses the wavelength row and moves the separator row up into its place;
                // nothing in this class restores them.
                panelWavelength.Height = 0;
                pnlUseSeparator.Location = panelWavelength.Location;
            }
        }

        public void BuildResult()
        {
            commonData.AutoNamingData.UseFirstOriginalFileName = chkBoxUseFirstOriginalFilename.Checked;
            commonData.AutoNamingData.UseSecondOriginalFileName = chkBoxUseSecondOriginalFilename.Checked;
            commonData.AutoNamingData.UseIdentifiers = chkBoxUseIdentifiers.Checked;
            commonData.AutoNamingData.UseMeasurementWavelength = chkBoxUseMeasurementWavelength.Checked;
            // The combo text is turned back into the actual separator by Utils.GetSeparator.
            commonData.AutoNamingData.Separator = Utils.GetSeparator(cmbBoxSeparator.Text);
            // May be null if no folder has been selected.
            commonData.AutoNamingData.SaveAt = baseFolderExplorer1.SelectedPath;
        }
        public System.Collections.Generic.List<Interfaces.IStep> RequiredSteps { get; set; } = new System.Collections.Generic.List<Interfaces.IStep>();
        public bool IsActiveStep { get; set; }
        public event EventHandler NextSupportedChanged;
        
        public bool DisplayKeepOriginalFilesInCurrentProject { get; set; }
        public void ReleaseResources()
        {
            //No resources to release.
        }
        public bool IsUserInputRequiredToComplete { get; set; } = true;

        public bool ResetNextSupportedIfPreviousStepSelected { get; set; } = true;
        #endregion

        public bool DisplayLabelForLink2Selection { get; set; } //this will not have any use in this step.
        public event EventHandler DisplayLabelForLink2SelectionSelectionChanged;

    }
}
