/*
 * Implements the FIP job validator for the host: it keeps one reference test file and forwards
 * loading, saving and display to the ProbeJobValidator and tab owned by ViewControllerServices.
 * One instance is shared through GetObject. SetReference lets the user pick a reference file,
 * loads it through FileServices and pushes it into the tab. SetMeasurementValidation then decides
 * whether the tab shows values from that file, from previously loaded XML, or defaults.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.ProbePlug.BL;
using Ralsanex.FastReporter.ProbePlug.Properties;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.FastReporter.ProbePlug.Classes.JobValidator
{
    internal sealed class ProbeMeasurementJobValidator : IMeasurementJobValidator
    {
        private static readonly object LockingObject = new object();
        private readonly FileServices fileServices;
        private static ProbeMeasurementJobValidator singletonObject;
        private bool measurementValidation = false;
        private ITestFile testFile;
        private ViewControllerServices viewControllerServices;

        /// <summary>
        /// Double-checked locking creates the instance once; the arguments are used only by the
        /// first call and ignored afterwards.
        /// </summary>
        internal static ProbeMeasurementJobValidator GetObject(FileServices fileServices, ViewControllerServices viewControllerServices)
        {
            if (singletonObject != null)
            {
                return singletonObject;
            }
            else
            {
                lock (LockingObject)
                {
                    if (singletonObject == null)
                    {
                        singletonObject = new ProbeMeasurementJobValidator(fileServices, viewControllerServices);
                    }
                }
                return singletonObject;
            }
        }

        private ProbeMeasurementJobValidator(FileServices fileServices, ViewControllerServices viewControllerServices)
        {
            this.fileServices = fileServices;
            this.viewControllerServices = viewControllerServices;
        }

        public string MeasurementType { get { return "FIP"; } }

        public void SetDefault()
        {
            this.testFile = null;
            this.viewControllerServices.JobValidatorSuperTab.ResetTabData();
        }

        /// <summary>
        /// The tab refresh is skipped when isFormClosing is true, so only the data is reset while
        /// the form closes.
        /// </summary>
        public void ClearReference(bool isFormClosing = false)
        {
            testFile = null;
            this.viewControllerServices.JobValidatorSuperTab.ProbeJobValidator.UpdateToDefaultValues();
            if (!isFormClosing)
            {
                this.viewControllerServices.JobValidatorSuperTab.UpdateTab(true);
            }
        }


        /// <summary>
        /// Always empty; FIP settings are produced as a document by SaveXml instead.
        /// </summary>
        public string GetXMlNode()
        {
            return string.Empty;
        }

        public void LoadFromXml(XmlNode xmlNode, bool isReadOnly)
        {
            this.viewControllerServices.JobValidatorSuperTab.ProbeJobValidator.LoadFromXml(xmlNode);
            this.viewControllerServices.JobValidatorSuperTab.SetReadOnlyState(isReadOnly);
            // Value-change handlers are attached only after the values are loaded, and only in
            // editable mode, so the load itself runs without them.
            if (isReadOnly == false)
            {
                this.viewControllerServices.JobValidatorSuperTab.AddValueChangedHandlers();
            }
        }

        public XmlDocument SaveXml()
        {
            return this.viewControllerServices.JobValidatorSuperTab.ProbeJobValidator.SaveXml();
        }

        public void SetMeasurementValidation(bool value)
        {
            measurementValidation = value;
            // Three cases, each ending in UpdateTab(value). With validation on and a reference
            // file, values are reloaded from the file. Otherwise, values already loaded from XML
            // (FipNode set) are kept. Failing both, defaults are applied; for example, true with
            // no file chosen and no FipNode gives defaults.
            if (measurementValidation && this.testFile != null)
            {
                this.viewControllerServices.JobValidatorSuperTab.ProbeJobValidator.LoadFromRefrenceFile(this.testFile);
                this.viewControllerServices.JobValidatorSuperTab.UpdateTab(value);
                return;
            }
            if (this.viewControllerServices.JobValidatorSuperTab.ProbeJobValidator.FipNode != null)
            {
                this.viewControllerServices.JobValidatorSuperTab.UpdateTab(value);
                return;
            }
            this.viewControllerServices.JobValidatorSuperTab.ProbeJobValidator.UpdateToDefaultValues();
            this.viewControllerServices.JobValidatorSuperTab.UpdateTab(value);
        }

        public ITestFile SetReference()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.Filter = Resources.ProbeValidator;
            // The dialog opens at the last used folder, or on first use at the "FIP" folder under
            // the user file path.
            if (string.IsNullOrEmpty(ProbePlugSetting.Default.ValidatorFilePath))
            {
                var folderToBrowse = Common.UI.Controls.IoHelper.GetUserFilePath(ServiceRepository.FeatureController.IsFr64Bit, PlatformDetectionService.GetInstance().OnPhysicalFtb1 || PlatformDetectionService.GetInstance().OnPhysicalPc);
                fileDialog.InitialDirectory = Path.Combine(folderToBrowse, "FIP");
            }
            else
            {
                fileDialog.InitialDirectory = ProbePlugSetting.Default.ValidatorFilePath;
            }

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // Cleared before loading, so a failed load leaves null rather than the earlier
                // reference.
                this.testFile = null;

                ProbePlugSetting.Default.ValidatorFilePath = Path.GetDirectoryName(fileDialog.FileName);

                // LoadFile fills testFile through the ref argument.
                LoadFileResult result = this.fileServices.LoadFile(fileDialog.FileName, MeasurementDirection.Oneway, ref this.testFile);


                if (this.testFile == null)
                {
                    // A null file despite a loaded or partially loaded result means the file was
                    // read but not recognised, so its name is shown; any other result gives the
                    // generic error.
                    MessageBox.Show(result == LoadFileResult.LoadedSuccessfully || result == LoadFileResult.PartiallyLoaded ? string.Format(Resources.Message_UnRecongnizedFile, fileDialog.FileName) : Resources.Message_UnknownError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    this.viewControllerServices.JobValidatorSuperTab.ProbeJobValidator.LoadFromRefrenceFile(this.testFile);
                    this.viewControllerServices.JobValidatorSuperTab.UpdateTab(true);
                }
            }
            fileDialog.Dispose();
            // Null after a failed load; on cancel, the previous reference is returned unchanged.
            return this.testFile;
        }

    }
}
