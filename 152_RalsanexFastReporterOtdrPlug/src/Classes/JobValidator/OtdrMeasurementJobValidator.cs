/*
 * Connects the job validator screen to OTDR measurement settings, and to a reference trace file
 * the user picks. One shared instance is created on the first GetObject call and keeps the view
 * and file services it receives there. The current reference lives in testFile and feeds the OTDR
 * validator tab in three places: SetReference loads a user-picked file into the tab,
 * SetMeasurementValidation switches the tab between that file's values and defaults, and
 * ClearReference or SetDefault drop the file. Profile XML goes straight to and from the tab's
 * OtdrJobValidator.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.BL;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using static Ralsanex.FastReporter.OtdrPlug.ServiceRepository;
using Ralsanex.FastReporter.Common.UI.Controls;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator
{
    /// <summary>
    /// This class is used to hold validator data for OTDR measurement
    /// </summary>
    sealed class OtdrMeasurementJobValidator : IMeasurementJobValidator
    {
        #region Private Data members
        private readonly ViewControllerServices viewControllerServices;

        /// <summary>
        /// Shared by every caller of GetObject to serialize creation of the single instance.
        /// </summary>
        private static readonly object LockingObject = new object();

        /// <summary>
        /// Set once and never replaced, so later GetObject calls get this instance whatever
        /// services they pass.
        /// </summary>
        private static OtdrMeasurementJobValidator singletonObject;

        private readonly FileServices fileServices;
        #endregion
         
        /// <summary>
        /// Last value given to SetMeasurementValidation; only that method reads it.
        /// </summary>
        private bool measurementValidation;
      
        /// <summary>
        /// Reference trace file read by SetReference; null until a file loads, and again after
        /// SetDefault, ClearReference or a failed load.
        /// </summary>
        private ITestFile testFile;
      
        #region Instantiation

        private OtdrMeasurementJobValidator(ViewControllerServices viewControllerServices, FileServices fileServices)
        {
            this.viewControllerServices = viewControllerServices;
            this.fileServices = fileServices;
        }

        internal static OtdrMeasurementJobValidator GetObject(ViewControllerServices viewControllerServices, FileServices fileServices)
        {
            // Fast path that skips the lock once the instance exists; the second null check inside
            // the lock keeps two racing threads from both constructing.
            if (singletonObject != null)
                return singletonObject;
            
            lock (LockingObject)
            {
                if (singletonObject == null)
                    singletonObject = new OtdrMeasurementJobValidator(viewControllerServices,fileServices);
            }
            return singletonObject;
        }
        #endregion 

        #region Public Members

        public string MeasurementType
        {
            get { return "OTDR"; }
        } 

        public void SetDefault()
        {
            testFile = null;
            viewControllerServices.JobValidatorSuperTab.ResetTabData();
        }

        public void ClearReference(bool isFormClosing=false)
        {
            testFile = null;
            viewControllerServices.JobValidatorSuperTab.OtdrJobValidator.ResetToDefaultValues();
            //if isFormClosing == true means this method is called on delete-profile 
            //or on set default method of measurement job validator count.
            //So UI updation is not required. If not called through them then call UI updation.
            if (!isFormClosing)                
                viewControllerServices.JobValidatorSuperTab.UpdateTab(isChecked: true);
        }

        /// <summary>
        /// Returns an empty string; profile data goes through SaveXml and LoadFromXml instead.
        /// </summary>
        public string GetXMlNode()
        {
            return String.Empty;
        }

        public void LoadFromXml(XmlNode xmlNode, bool isReadOnly)
        {
            viewControllerServices.JobValidatorSuperTab.OtdrJobValidator.LoadFromXml(xmlNode);
            viewControllerServices.JobValidatorSuperTab.SetReadOnlyState(isReadOnly);
            // Value-changed handlers are only wired when the profile is editable.
            if (!isReadOnly)
                viewControllerServices.JobValidatorSuperTab.AddValueChangedHandlers();
        }

        public XmlDocument SaveXml()
        {
            return viewControllerServices.JobValidatorSuperTab.OtdrJobValidator.SaveXml();
        }

        public void SetMeasurementValidation(bool value)
        {
            measurementValidation = value;

            // Reference values are shown only when validation is on and a file is loaded;
            // otherwise the tab falls back to defaults. In both cases the tab refresh gets the new
            // flag.
            if (measurementValidation && testFile != null)
            {
                viewControllerServices.JobValidatorSuperTab.OtdrJobValidator.LoadFromReferenceFile(testFile);
                viewControllerServices.JobValidatorSuperTab.UpdateTab(value);
            }
            else
            {
                viewControllerServices.JobValidatorSuperTab.OtdrJobValidator.UpdateToDefaultValues();
                viewControllerServices.JobValidatorSuperTab.UpdateTab(value);
            }
        }

        public ITestFile SetReference()
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.Filter = Resource.OTDRValidator;

            // With no folder saved from an earlier pick, the dialog opens in an OTDR subfolder of
            // the user file path for this platform.
            if (string.IsNullOrEmpty(OtdrPlugSettings.Default.ValidatorFilePath))
            {
                var userFilePath = IoHelper.GetUserFilePath(ServiceRepository.FeatureController.IsFr64Bit, 
                    HostApplication.PlatformDetectionService.GetInstance().OnPhysicalFtb1 || 
                    HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc);
                fileDialog.InitialDirectory = Path.Combine(userFilePath, "OTDR");
            }
            else
            {
                fileDialog.InitialDirectory = OtdrPlugSettings.Default.ValidatorFilePath;
            }

            // On cancel the existing reference is returned unchanged.
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                fileDialog.Dispose();
                return testFile;
            }

            // Keeps the user's three OTDR property flags so the finally block can put them back
            // after the read forces them on.
            bool calc = OtdrProperties.CreateInstance().UseCalculationThresholdsFromFile;
            bool start = OtdrProperties.CreateInstance().IncludeSpanStartValues;
            bool end = OtdrProperties.CreateInstance().IncludeSpanEndValues;

            try
            {
                OtdrProperties.CreateInstance().UseCalculationThresholdsFromFile = true;
                OtdrProperties.CreateInstance().IncludeSpanStartValues = true;
                OtdrProperties.CreateInstance().IncludeSpanEndValues = true;

                // Drops the old reference before reading, so a failed read leaves no reference at
                // all.
                testFile = null;

                //store file path to local settings
                //settings should be persisted in settings file in any case
                //for Sysnchronize to File System Check - Please refer Bug#42414
                OtdrPlugSettings.Default.ValidatorFilePath = Path.GetDirectoryName(fileDialog.FileName);

                LoadFileResult result = LoadFileResult.LoadedSuccessfully;
                fileServices.ReadFile(fileDialog.FileName, ref testFile, ref result,MeasurementDirection.Unknown,true,false);
                if (testFile == null)
                {
                    // A file recognized as invalid gets a message naming its path; any other
                    // failure gets a generic error.
                    MessageBox.Show(result == LoadFileResult.RecognizedInvalid   
                        ? string.Format(Resource.Message_UnRecongnizedFile, fileDialog.FileName) 
                        : Resource.Message_UnknownError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Still goes through the finally block, so the property flags are restored and
                    // the dialog is disposed.
                    return null;
                }


                viewControllerServices.JobValidatorSuperTab.OtdrJobValidator.LoadFromReferenceFile(testFile);
                viewControllerServices.JobValidatorSuperTab.UpdateTab(true);
            }
            finally
            {
                OtdrProperties.CreateInstance().UseCalculationThresholdsFromFile = calc;
                OtdrProperties.CreateInstance().IncludeSpanStartValues = start;
                OtdrProperties.CreateInstance().IncludeSpanEndValues = end;
                fileDialog.Dispose();
            }

            return testFile;
        }
        #endregion
    } 
}
