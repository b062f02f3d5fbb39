/*
 * Keeps one shared validator for the plug and links it to the job validator super tab, holding an
 * optional reference test file between calls. SetReference lets the user pick a file, loads it
 * through the plug's file services and pushes it into the tab. SetMeasurementValidation later
 * either reloads that stored reference into the tab or resets the tab to default values.
 * SetDefault and ClearReference drop the reference, and XML settings are loaded and saved through
 * the tab's OlmJobValidator.
 */
namespace Ralsanex.FastReporter.OLMPlug.Classes.JobValidator
{
  using System.IO;
  using System.Xml;
  using System.Windows.Forms;

  using FastReporter.Common.UI.Controls;
  using HostApplication;
  using static OLMPlug.ServiceRepository;
  using OlmPlug;
  using iOLM.Properties;

  using FastReporter.ContractLayer;
  using ContractLayer.Enums;
  using iOLM;
  using ContractLayer.Interfaces;

  /// <summary>
  /// OlmMeasurementJobValidator class.
  /// </summary>
  internal sealed class OlmMeasurementJobValidator : IMeasurementJobValidator
  {
    /// <summary>
    /// Lock used only by GetObject while the single instance is created.
    /// </summary>
    private static readonly object LockingObject = new object();
    private readonly PlugServices plugService;
    private static OlmMeasurementJobValidator singletonObject;
    /// <summary>
    /// Set with an "as" cast in the constructor, so it holds null when the plug's view controller
    /// services are of another type.
    /// </summary>
    private readonly Ralsanex.FastReporter.OlmPlug.ViewControllerServices viewControllerServices;
    private bool measurementValidation;
    /// <summary>
    /// Current reference file, or null when none is chosen; set by SetReference and cleared by
    /// SetDefault and ClearReference.
    /// </summary>
    private ITestFile testFile;

    /// <summary>
    /// Initializes a new instance of the <see cref="OlmMeasurementJobValidator"/> class.
    /// </summary>
    /// <param name="plugService">Plugin service object.</param>
    private OlmMeasurementJobValidator(PlugServices plugService)
    {
      this.plugService = plugService;
      this.viewControllerServices = this.plugService.ViewControllerServices as Ralsanex.FastReporter.OlmPlug.ViewControllerServices;
    }

    /// <summary>
    /// used to return singleton object.
    /// </summary>
    /// <param name="plugService">the plugin service.</param>
    /// <returns>OlmMeasurementJobValidator</returns>
    internal static OlmMeasurementJobValidator GetObject(PlugServices plugService)
    {
      // Fast path without locking; once an instance exists, the plugService argument is ignored
      // and the first caller's services stay in use.
      if (singletonObject != null)
      {
        return singletonObject;
      }

      lock (LockingObject)
      {
        // Checked again inside the lock so that two threads that both passed the first check still
        // create only one instance.
        if (singletonObject == null)
        {
          singletonObject = new OlmMeasurementJobValidator(plugService);
        }
      }

      return singletonObject;
    }

    /// <summary>
    /// used to return the measurement type.
    /// </summary>
    public string MeasurementType
    {
      get
      {
        return "iOLM";
      }
    }

    /// <summary>
    /// method to set the default.
    /// </summary>
    public void SetDefault()
    {
      this.testFile = null;
      this.viewControllerServices.JobValidatorSuperTab.ResetTabData();
    }

    /// <summary>
    /// method to clear reference.
    /// </summary>
    /// <param name="isFormClosing">to set progressbar to false.</param>
    public void ClearReference(bool isFormClosing = false)
    {
      this.testFile = null;
      this.viewControllerServices.JobValidatorSuperTab.OlmJobValidator.UpdateToDefaultValues();

      // While the form is closing, the tab values are reset but the tab itself is not refreshed.
      if (!isFormClosing)
      {
        this.viewControllerServices.JobValidatorSuperTab.UpdateTab(
            true,
            false,
            false);
      }
    }

    /// <summary>
    /// method to get the xml node.
    /// </summary>
    /// <returns>xml node</returns>
    public string GetXMlNode()
    {
      return string.Empty;
    }

    /// <summary>
    /// Method to load the content from node which passed.
    /// </summary>
    /// <param name="xmlNode">node containing settings to be set.</param>
    /// <param name="isReadOnly">Flag to check set the form as Readonly.</param>
    public void LoadFromXml(
        XmlNode xmlNode,
        bool isReadOnly)
    {
      this.viewControllerServices.JobValidatorSuperTab.OlmJobValidator.LoadFromXml(xmlNode);

      this.viewControllerServices.JobValidatorSuperTab.SetReadOnlyState(isReadOnly);

      // Value-changed handlers are attached only in editable mode, after the XML values and the
      // read-only state have been applied.
      if (!isReadOnly)
      {
        this.viewControllerServices.JobValidatorSuperTab.AddValueChangedHandlers();
      }
    }

    public XmlDocument SaveXml()
    {
      return this.viewControllerServices.JobValidatorSuperTab.OlmJobValidator.SaveXml();
    }

    /// <summary>
    /// Method to set the status of Measurement Validation.
    /// </summary>
    /// <param name="value">Status of the Measurement validation.</param>
    public void SetMeasurementValidation(
        bool value)
    {
      this.measurementValidation = value;
      // The reference is shown only when validation is turned on and a reference exists; in every
      // other case the tab falls back to defaults, and both paths pass the new state as the first
      // tab flag.
      if (this.measurementValidation && this.testFile != null)
      {
        this.viewControllerServices.JobValidatorSuperTab.OlmJobValidator.LoadFromReferenceFile(this.testFile);
        this.viewControllerServices.JobValidatorSuperTab.UpdateTab(value, false, false);
      }
      else
      {
        this.viewControllerServices.JobValidatorSuperTab.OlmJobValidator.UpdateToDefaultValues();
        this.viewControllerServices.JobValidatorSuperTab.UpdateTab(value, false, false);
      }
    }

    /// <summary>
    /// Method to set the Refernce Test file.
    /// </summary>
    /// <returns>Test file.</returns>
    public ITestFile SetReference()
    {
      using (OpenFileDialog ofd = new OpenFileDialog())
      {
      ofd.Filter = Resources.OLMValidatorFileFilter;

      // Opens in the last folder saved in settings, or in an iOLM subfolder of the user file path
      // when nothing is saved yet.
      if (string.IsNullOrEmpty(OlmPlug.Properties.Settings.Default.ValidatorFilePath))
      {
        string folderPath =
            IoHelper.GetUserFilePath(
                FeatureController.IsFr64Bit,
                PlatformDetectionService.GetInstance().OnPhysicalFtb1 || PlatformDetectionService.GetInstance().OnPhysicalPc);
        ofd.InitialDirectory = Path.Combine(folderPath, "iOLM");
      }
      else
      {
        ofd.InitialDirectory = OlmPlug.Properties.Settings.Default.ValidatorFilePath;
      }

      if (ofd.ShowDialog() == DialogResult.OK)
      {
        // The user's threshold setting is saved here and restored in finally, even if loading
        // throws, because it is forced on only while the file loads.
        bool isUseThreshold = OlmProperties.CreateInstance().UseThresholdsFromFile;
        try
        {
          OlmProperties.CreateInstance().UseThresholdsFromFile = true;
          // The old reference is kept aside and the field is nulled, so a failed load leaves null,
          // which is detected below and the old reference is restored.
          ITestFile tempFile = this.testFile;
          this.testFile = null;
          // The chosen folder is remembered even when the file then fails to load.
          OlmPlug.Properties.Settings.Default.ValidatorFilePath = Path.GetDirectoryName(ofd.FileName);
          var result = this.plugService.FileServices.LoadFile(ofd.FileName, MeasurementDirection.Oneway, ref this.testFile);

          if (this.testFile == null)
          {
            _ = MessageBox.Show(
                result == LoadFileResult.UnrecognizedFile
                    ? string.Format(Resources.MessageUnRecongnizedFile, ofd.FileName)
                    : Resources.Message_UnknownError,
                Application.ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
            this.testFile = tempFile;
          }
          else
          {
            this.viewControllerServices.JobValidatorSuperTab.OlmJobValidator.LoadFromReferenceFile(this.testFile);
            this.viewControllerServices.JobValidatorSuperTab.UpdateTab(true, false, true);
          }
        }
        finally
        {
          OlmProperties.CreateInstance().UseThresholdsFromFile = isUseThreshold;
        }
      }

      }

      // Returns the newly loaded reference, or the earlier one if the dialog was cancelled or the
      // load failed.
      return this.testFile;
    }
  }
}
