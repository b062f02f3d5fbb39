/*
 * A wizard step that collects auto-naming options (original file name, direction, identifiers,
 * separator, direction order, save folder) and copies them into the shared ProcessCommonData. Each
 * checkbox change, and each Initialize call, recomputes NextSupported, which raises
 * NextSupportedChanged for whoever drives the steps. Initialize points the folder explorer at the
 * first measurement's test-file folder unless FolderLocationChanged has already fired. BuildResult
 * is the only place the choices are written into commonData.AutoNamingData.
 */
using System;
using System.Windows.Forms;
using Properties = Ralsanex.FastReporter.Loopback.Properties;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Loopback.UI
{
    public partial class AutoNamingUnidirectional : UserControl, IStep
    {
        /// <summary>
        /// Shared state: Initialize reads the first measurement pair from it and BuildResult writes
        /// AutoNamingData into it.
        /// </summary>
        private readonly ProcessCommonData commonData;
        /// <summary>
        /// Starts true to match the designer defaults, where two of the three option checkboxes are
        /// already checked.
        /// </summary>
        private bool nextSupported = true;

        /// <summary>
        /// Set by the folder explorer's FolderLocationChanged event and never cleared here, so once
        /// it is set, later Initialize calls no longer overwrite the explorer's initial directory.
        /// </summary>
        bool folderSelectedUsingExplorer = false;        

        public bool PreviousSupported { get; set; } = true;
        public List<IStep> RequiredSteps { get; set; } = new List<IStep>();

        public bool IsUserInputRequiredToComplete { get; set; } = true;
        public bool ResetNextSupportedIfPreviousStepSelected { get; set; } = true;



        public AutoNamingUnidirectional(ProcessCommonData commonData)
        {
            this.InitializeComponent();

            // Only a fallback; Initialize replaces it with the test file's folder until a folder
            // change has been seen.
            this.baseFolderExplorer1.InitialDirectory =
                Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            this.commonData = commonData;

            this.grpBoxAutoNaming.Text = ControlCaption;
            this.chkBoxUseFirstOriginalFilename.Text = Properties.Resources.UseOriginalUniDirFileName;
            this.chkBoxUseDirection.Text = Properties.Resources.UseDirection;
            this.chkBoxUseIdentifiers.Text = Properties.Resources.UseIdentfiers;
            this.lblSeparatorCharator.Text = Properties.Resources.SeparatorCharacter;


            // The list is a DropDownList, so only these separators can be chosen; BuildResult maps
            // the shown text back through Utils.GetSeparator.
            this.cmbBoxSeparator.Items.AddRange(Utils.Separators);
            this.cmbBoxSeparator.SelectedItem = Common.Properties.Resources.Space;

            // Direction labels are fixed literals rather than resource strings; BuildResult maps
            // each button to its DirectionClassification.
            this.rdbAbBa.Text = "AB,BA";
            this.rdbBaAb.Text = "BA,AB";
            this.rdbRxTx.Text = "RX,TX";
            this.rdbTxRx.Text = "TX,RX";

            this.baseFolderExplorer1.LabelCaption = Properties.Resources.SaveAt;
            this.baseFolderExplorer1.FolderLocationChanged +=
                new EventHandler(this.baseFolderExplorer1_FolderLocationChanged);
        }

        private void baseFolderExplorer1_FolderLocationChanged(object sender, EventArgs e)
        {
            folderSelectedUsingExplorer = true;
        }

        /// <summary>
        /// Next is allowed when at least one naming part is enabled, e.g. unchecking all three
        /// checkboxes sets it to false. The setter fires its event even if the value did not
        /// change.
        /// </summary>
        private void SetNextStepSupported()
        {
            if (chkBoxUseFirstOriginalFilename.Checked ||
                chkBoxUseDirection.Checked ||
                chkBoxUseIdentifiers.Checked)
            {
                this.NextSupported = true;
            } 
            else
            {
                this.NextSupported = false;
            }
        }

        #region IStep Members



        string IStep.Name
        {
            get { return this.Name; }
        }


        public string StepCaption
        {
            get
            {
                return ServiceRepository.CommonResourceManager.GetString("AutoNamingStepCaption");
            }
        }

        public string ControlCaption
        {
            get
            {
                return ServiceRepository.CommonResourceManager.GetString("AutoNamingControlCaption");
            }
        }

        public StepStatus StepStatus
        { get; set; }

        public bool NextSupported
        {
            get
            {
                return this.nextSupported;
            }
            set
            {
                // Every assignment raises NextSupportedChanged, passing null as the EventArgs.
                this.nextSupported = value;

                if (NextSupportedChanged != null)
                {
                    NextSupportedChanged(this, null);
                }
            }
        }

        public bool IsActiveStep { get; set; } = false;

        /// <summary>
        /// Needs MeasurementPairCollection to hold at least one pair, since element 0 is read
        /// whenever no folder change has been seen.
        /// </summary>
        public void Initialize()
        {         
            if (!folderSelectedUsingExplorer)
            {
                baseFolderExplorer1.InitialDirectory =
                  System.IO.Path.GetDirectoryName(commonData.MeasurementPairCollection[0].Measurement1.TestFile.FileName);
            }
            
            this.SetNextStepSupported();
        }

        public void BuildResult()
        {
            this.commonData.AutoNamingData.UseFirstOriginalFileName = this.chkBoxUseFirstOriginalFilename.Checked;
            this.commonData.AutoNamingData.UseDirection = this.chkBoxUseDirection.Checked;
            this.commonData.AutoNamingData.UseIdentifiers = this.chkBoxUseIdentifiers.Checked;
            this.commonData.AutoNamingData.Separator = Utils.GetSeparator(this.cmbBoxSeparator.Text);

            // Direction is written only when direction naming is on; otherwise AutoNamingData
            // keeps whatever Direction it already had. RX,TX is the fallback when none of the
            // other three buttons is checked.
            if (this.chkBoxUseDirection.Checked)
            {
                if (rdbAbBa.Checked)
                    this.commonData.AutoNamingData.Direction = DirectionClassification.AbBa;
                else if (rdbBaAb.Checked)
                    this.commonData.AutoNamingData.Direction = DirectionClassification.BaAb;
                else if (rdbTxRx.Checked)
                    this.commonData.AutoNamingData.Direction = DirectionClassification.TxRx;
                else
                    this.commonData.AutoNamingData.Direction = DirectionClassification.RxTx;
            }

            // The designer starts SelectedPath as null, so SaveAt can be null if no folder was
            // ever chosen.
            this.commonData.AutoNamingData.SaveAt = this.baseFolderExplorer1.SelectedPath;
        }

        public event EventHandler NextSupportedChanged;






        public bool DisplayKeepOriginalFilesInCurrentProject { get; set; } = false;



        /// <summary>
        /// The step holds no resources of its own to release.
        /// </summary>
        public void ReleaseResources()
        {
        }



        public bool DisplayLabelForLink2Selection { get; set; }

        public event EventHandler DisplayLabelForLink2SelectionSelectionChanged;
        #endregion

        private void chkBoxUseDirection_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the panel greys out the radio buttons but keeps their checked state for
            // when the box is rechecked.
            this.pnlDirection.Enabled = this.chkBoxUseDirection.Checked;
            this.SetNextStepSupported();
        }

        private void chkBoxUseFirstOriginalFilename_CheckedChanged(object sender, EventArgs e)
        {
            this.SetNextStepSupported();
        }

        private void chkBoxUseIdentifiers_CheckedChanged(object sender, EventArgs e)
        {
            this.SetNextStepSupported();
        }
    }
}
