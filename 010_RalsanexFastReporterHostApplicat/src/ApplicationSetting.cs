/*
 * Holds the host application's settings, combining values kept in the generated
 * Properties.Settings store with the binary-serialized CustomSettings store and with what the
 * FeatureController says the product supports. The constructor builds the template and threshold
 * paths, loads both stores, then narrows the user's field-of-application and measurement choices
 * to what the product allows. Most setters write straight to the settings store and raise change
 * events that the UI subscribes to. Changes to time format or time-difference display also refresh
 * the open measurement, file and result windows. Nothing is written to disk until Save is called.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using ApplicationSettingEventArgs = Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.ContractLayer.SettingExchange;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.FastReporter.HostApplication
{
	internal sealed class ApplicationSetting : IApplicationSetting, IReportSettings, IGraphicSetting, IFcProjectSetting
	{
    /// <summary>
    /// Cached at construction and updated by the DistanceUnit setter; Reload does not refresh it.
    /// </summary>
    private Unit distanceUnit;
    /// <summary>
    /// Read at construction and on Reload only, so the UseSystemLanguage setter does not change
    /// this value until Reload.
    /// </summary>
    private bool useSystemLanguage;
    private CultureInfo currentCultureInfo;
    /// <summary>
    /// Binary-serialized user settings that back the field-of-application, measurement, column and
    /// culture properties.
    /// </summary>
    private readonly CustomSettings customSettings;
    private bool hideRestrictedFunctionalities;

    public bool HideRestrictedFunctionalities
    {
      get { return hideRestrictedFunctionalities; }
      set
      {
        // Updates both the cached field and the settings store, but the store reaches disk only
        // when Save runs.
        hideRestrictedFunctionalities = value;
        FastReporter.HostApplication.Properties.Settings.Default.HideRestrictedFuncionalities = hideRestrictedFunctionalities;
      }
    }
    #region events

		public event ApplicationSettingEventArgs.SelectedTimeFormatChangedEventHandler TimeFormatChanged;
		public event ApplicationSettingEventArgs.SelectedDistanceUnitChangedEventHandler DistanceUnitChanged;
		public event ApplicationSettingEventArgs.ShowVisualClueChangedEventHandler ShowVisualClueChanged;
    public event EventHandler WebGraphicSettingChanged;
		public event ApplicationSettingEventArgs.ShowTimeDifferenceChangedEventHandler ShowTimeDifferenceChanged;
		public event EventHandler RefreshTabData;
    public event ApplicationSettingEventArgs.FileMatchingIdentifiersChangedEventHandler FileMatchingIdentifiersChanged;

		public event ApplicationSettingEventArgs.AutoRefreshHandlerChangedEventHandler AutoRefreshChanged;
		public event EventHandler MatchingOptionChanged;
		#endregion
		/// <summary>
		/// Holds the effective field-of-application choices: the user's saved choices filtered by
		/// the product's list, rebuilt by BuildSupportedFoaInfo.
		/// </summary>
		private Dictionary<FieldOfApplication, bool> supportedFoa = new Dictionary<FieldOfApplication, bool>();
		/// <summary>
		/// Holds the effective measurement choices, rebuilt by BuildSupportedMeasurementInfo from
		/// supportedFoa, so it depends on that dictionary being built first.
		/// </summary>
		private Dictionary<SupportedMeasurementTypeInfo, bool> supportedMeasurement = new Dictionary<SupportedMeasurementTypeInfo, bool>();
		private readonly FastReporterHaServices fastReporterHaServices = FastReporterHaServices.CreateInstance();
    public string ImportFcProjectFileLocation { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
    public string ImportFcProjectFolderPath { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

    public ApplicationSetting()
    {
      // Paths must exist before the settings store is read, because BuildApplicationPaths seeds
      // DefaultProjectTemplate when that setting is empty.
      var featureController = FastReporterHaServices.CreateInstance().GetService<FeatureController>();
      BuildApplicationPaths(featureController);
      customSettings = new CustomSettings();
      customSettings.Reload();

      distanceUnit = FastReporter.HostApplication.Properties.Settings.Default.DistanceUnit;
      useSystemLanguage = FastReporter.HostApplication.Properties.Settings.Default.UseSystemLanguage;
      hideRestrictedFunctionalities = FastReporter.HostApplication.Properties.Settings.Default.HideRestrictedFuncionalities;
     
      currentCultureInfo = customSettings.CurrentCultureInfo;
      // Field-of-application info is built before measurement info because measurements are kept
      // only for fields present in supportedFoa.
      BuildSupportedFoaInfo(customSettings.SupportedFoa, featureController.SupportedFoa);
      BuildSupportedMeasurementInfo(customSettings.SupportedMeasurements, featureController.SupportedMeasurements);
      BuildTestFlowKafkaServerList();
    }

    /// <summary>
    /// Returns the template at the given path when it loads; a missing file or any load error falls
    /// back to the factory default embedded in this assembly, and an empty XmlDocument if that
    /// resource is absent.
    /// </summary>
    public XmlDocument GetProjectTemplate(string templateName)
    {
      XmlDocument doc = null;
      try
      {
        if (File.Exists(templateName))
        {
          doc = new XmlDocument();
          doc.Load(templateName);
        }
      }
      catch (Exception) { doc = null; }
      if (doc != null)
      {
        return doc;
      }

      doc = new XmlDocument(); 
      const string prjtFactoryDefaultResourceName = "Ralsanex.FastReporter.HostApplication.FactoryTemplate.FactoryDefault.prjt";
      using (var prjtFactoryDefaultResource = GetType().Assembly.GetManifestResourceStream(prjtFactoryDefaultResourceName))
      {
        if (prjtFactoryDefaultResource != null)
        {
          doc.Load(prjtFactoryDefaultResource);
        }

        return doc;
      }
    }

    /// <summary>
    /// Adds four fixed Kafka server entries to the stored TestFlow server list if they are not
    /// already there, creating the list when the setting is null; repeated calls add no duplicates.
    /// </summary>
    private static void BuildTestFlowKafkaServerList()
    {
      //Initialize with TestFlow servers
      FastReporter.HostApplication.Properties.Settings applicationSetting = FastReporter.HostApplication.Properties.Settings.Default;
      if (applicationSetting.TestFlowServerName == null)
        applicationSetting.TestFlowServerName = new System.Collections.ArrayList();

      if (!applicationSetting.TestFlowServerName.Contains("203.0.113.10:9092")) FastReporter.HostApplication.Properties.Settings.Default.TestFlowServerName.Add("203.0.113.10:9092");
      if (!applicationSetting.TestFlowServerName.Contains("203.0.113.11:9092")) FastReporter.HostApplication.Properties.Settings.Default.TestFlowServerName.Add("203.0.113.11:9092");
      if (!applicationSetting.TestFlowServerName.Contains("203.0.113.12:9092")) FastReporter.HostApplication.Properties.Settings.Default.TestFlowServerName.Add("203.0.113.12:9092");
      if (!applicationSetting.TestFlowServerName.Contains("203.0.113.13:9092")) FastReporter.HostApplication.Properties.Settings.Default.TestFlowServerName.Add("203.0.113.13:9092");
    }

		/// <summary>
		/// With no saved user choices, every field the product supports is enabled; otherwise only
		/// the saved entries whose key matches a product field are kept, with their saved on/off
		/// value.
		/// </summary>
		private void BuildSupportedFoaInfo(Dictionary<FieldOfApplication, bool> applicationSupportedFoa, List<string> productSupportedFoa)
		{
			supportedFoa = new Dictionary<FieldOfApplication, bool>();
			if (applicationSupportedFoa.Count == 0)
			{
				foreach (string foa in productSupportedFoa)
				{
					// Dictionary.Add throws on a repeated key, so two product names that map to
					// the same enum value (including two unknown names, both mapped to 0) would
					// throw here.
					supportedFoa.Add(GetFoa(foa), true);
				}
			}
			else
			{
				foreach (var foa in applicationSupportedFoa.Where(foa => productSupportedFoa.Any(name => GetFoa(name) == foa.Key)))
				{
					supportedFoa.Add(foa.Key, foa.Value);
				}
			}
		}

		/// <summary>
		/// Maps a name to its FieldOfApplication member by exact, case-sensitive comparison with
		/// the enum names; a name that matches none yields the value 0.
		/// </summary>
		private static FieldOfApplication GetFoa(string str)
		{
			FieldOfApplication foa = 0;
			string[] names = Enum.GetNames(typeof(FieldOfApplication));
			for (int i = 0; i < names.GetLength(0); i++)
			{
				if (names[i] == str)
				{
					foa = (FieldOfApplication)Enum.Parse(typeof(FieldOfApplication), names[i]);
				}
			}
			return foa;
		}

    /// <summary>
    /// Without saved choices, one entry per product measurement is added, enabled. Otherwise a
    /// saved entry is kept only if its type is in the product list and at least one of its fields
    /// is enabled in supportedFoa.
    /// </summary>
    private void BuildSupportedMeasurementInfo(Dictionary<SupportedMeasurementTypeInfo, bool> applicationSupportedMeasurements, List<string> productSupportedMeasurements)
		{
			supportedMeasurement = new Dictionary<SupportedMeasurementTypeInfo, bool>();
			if (applicationSupportedMeasurements.Count == 0)
			{
				foreach (string measurement in productSupportedMeasurements)
				{
					SupportedMeasurementTypeInfo smtInfo = new SupportedMeasurementTypeInfo();
					supportedMeasurement.Add(smtInfo, true);
				}
			}
			else
			{
				foreach (KeyValuePair<SupportedMeasurementTypeInfo, bool> measurementInfo in applicationSupportedMeasurements)
				{
					if (!productSupportedMeasurements.Any(str => measurementInfo.Key.SupportedMeasurementType == str))
					{
						continue;
					}
					// The entry is visited once per matching field; the first visit adds it, and
					// later visits can only switch it to true, never back to false.
					foreach (FieldOfApplication foa in measurementInfo.Key.SupportedFoa.Where(foa => supportedFoa.ContainsKey(foa)))
					{
						if (supportedMeasurement.ContainsKey(measurementInfo.Key))
						{
							if (measurementInfo.Value)
							{
								supportedMeasurement[measurementInfo.Key] = measurementInfo.Value;
							}
						}
						else
						{
							supportedMeasurement.Add(measurementInfo.Key, measurementInfo.Value);
						}
					}
				}
			}
		}

    /// <summary>
    /// Builds the template, validator and threshold paths under the machine-wide application data
    /// folder and creates the validator template folder if needed.
    /// </summary>
    private void BuildApplicationPaths(FeatureController featureController)
    {
      string commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

      // Plain string concatenation, so any separator between the common data folder and the
      // relative path must come from the FeatureController value.
      DefaultProjectTemplatePath = commonApplicationData + featureController.FactoryDefaultTemplatePath;
      ReportTemplatePath = commonApplicationData + featureController.ReportTemplatePath;

      FactoryDefaultTemplate = DefaultProjectTemplatePath + Path.DirectorySeparatorChar + "FactoryDefault.prjt";
      // GetDirectoryName takes the parent of the project template folder, so "Validator Templates"
      // is created as a sibling of that folder, not inside it.
      DefaultJobValidatorProjectTemplatePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(DefaultProjectTemplatePath), "Validator Templates");
      if (!System.IO.Directory.Exists(DefaultJobValidatorProjectTemplatePath))
      {
        System.IO.Directory.CreateDirectory(DefaultJobValidatorProjectTemplatePath);
      }

      FactoryDefaultJobValidatorTemplate = DefaultJobValidatorProjectTemplatePath + Path.DirectorySeparatorChar + "JobComplianceTemplate.JCTmpl"; // JCTmpl is a different file extension option than XML for job validator templates
      if (!System.IO.File.Exists(FactoryDefaultJobValidatorTemplate))
      {
        // This fallback is used without checking that the sample file exists.
        FactoryDefaultJobValidatorTemplate = System.IO.Path.Combine(DefaultJobValidatorProjectTemplatePath, "OTDR Validation sample.JCTmpl");
      }
   

      PredefinedThresholdsPath = commonApplicationData + featureController.PreDefinedThresholdFilesPath;

      // On first run, or when the setting has been cleared, the factory default template becomes
      // the user's default project template.
      if (string.IsNullOrEmpty(FastReporter.HostApplication.Properties.Settings.Default.DefaultProjectTemplate))
      {
        FastReporter.HostApplication.Properties.Settings.Default.DefaultProjectTemplate = FactoryDefaultTemplate;
      }
    }

    #region non-persistent properties

    public Unit DistanceUnit
		{
			get
			{
				return distanceUnit;
			}
			// Unlike most setters here, this one raises DistanceUnitChanged even when the value is
			// unchanged.
			set
			{
				if (FastReporter.HostApplication.Properties.Settings.Default.DistanceUnit != value)
				{
					FastReporter.HostApplication.Properties.Settings.Default.DistanceUnit = value;
				}
				distanceUnit = value;
				OnDistanceUnitChanged(new ApplicationSettingEventArgs.SelectedDistanceUnitChangedEventArgs(value));
			}
		}
		public Dictionary<FieldOfApplication, bool> SupportedFoa
		{
			get
			{
				return supportedFoa;
			}
			// Only the custom store is written; the getter keeps returning the built dictionary
			// until Reload rebuilds it from the product list.
			set
			{
				customSettings.SupportedFoa = value;
			}
		}
		public Dictionary<SupportedMeasurementTypeInfo, bool> SupportedMeasurements
		{
			get
			{
				return supportedMeasurement;
			}
			// As with SupportedFoa, the stored value takes effect only after Reload.
			set
			{
				customSettings.SupportedMeasurements = value;
			}
		}

		public Dictionary<string, List<Project_Control.ColumnConfiguration>> MeasurementWindowContextMenuDictionary
		{
			get
			{
				return customSettings.MeasurementWindowContextMenuDictionary;
			}
			// Assigning saves the custom store at once, unlike the other setters, which wait for
			// Save.
			set
			{
				customSettings.MeasurementWindowContextMenuDictionary = value;
				customSettings.Save();
			}
		}
		public Hashtable FileWindowContextMenuDictionary
		{
			get
			{
				return customSettings.FilesWindowContextMenuDictionary;
			}
			set
			{
				customSettings.FilesWindowContextMenuDictionary = value;
				customSettings.Save();
			}
		}
		public List<Project_Control.ColumnConfiguration> FileWindowColumnSettings
		{
			get
			{
				return customSettings.FilesWindowColumnSettings;
			}
			set
			{
				customSettings.FilesWindowColumnSettings = value;
				customSettings.Save();
			}
		}
		public TimeFormat TimeFormat
		{
			get
			{
				return FastReporter.HostApplication.Properties.Settings.Default.TimeFormat;
			}
			// Returns early when the value is unchanged, so handlers and the window refresh run
			// only on a real change.
			set
			{
				if (FastReporter.HostApplication.Properties.Settings.Default.TimeFormat == value)
				{
					return;
				}
				FastReporter.HostApplication.Properties.Settings.Default.TimeFormat = value;
				OnTimeFormatChanged(new ApplicationSettingEventArgs.SelectedTimeFormatChangedEventArgs(value));
			}
		}
		public string VisualClue
		{
			get
			{
				return FastReporter.HostApplication.Properties.Settings.Default.VisibleClue;
			}
			set
			{
				FastReporter.HostApplication.Properties.Settings.Default.VisibleClue = value;
			}
		}
		public bool DisplayWebInGraphic
		{
			get
			{
				return FastReporter.HostApplication.Properties.Settings.Default.DisplayWebInGraphic;
			}
			// DisplayWebInGraphic, OpenWenInNewBrowser and WebUrl all raise the same
			// WebGraphicSettingChanged event without saying which value changed.
			set
			{
				if (FastReporter.HostApplication.Properties.Settings.Default.DisplayWebInGraphic == value)
				{
					return;
				}
				FastReporter.HostApplication.Properties.Settings.Default.DisplayWebInGraphic = value;
				OnWebGraphicSettingChanged(EventArgs.Empty);
			}
		}

		public bool OpenWenInNewBrowser
		{
			get
			{
				return FastReporter.HostApplication.Properties.Settings.Default.OpenNewBrowser;
			}
			set
			{
				if (FastReporter.HostApplication.Properties.Settings.Default.OpenNewBrowser == value)
				{
					return;
				}
				FastReporter.HostApplication.Properties.Settings.Default.OpenNewBrowser = value;
				OnWebGraphicSettingChanged(EventArgs.Empty);
			}
		}
		public string WebUrl
		{
			get
			{
				return FastReporter.HostApplication.Properties.Settings.Default.WebURL;
			}
			set
			{
				if (FastReporter.HostApplication.Properties.Settings.Default.WebURL == value)
				{
					return;
				}
				FastReporter.HostApplication.Properties.Settings.Default.WebURL = value;
				OnWebGraphicSettingChanged(EventArgs.Empty);
			}
		}
    #endregion

    #region persistent properties
    
    public string FactoryDefaultTemplate { get; private set; }

    public string FactoryDefaultJobValidatorTemplate { get; private set; }
    
    public string DefaultProjectTemplatePath { get; private set; }

    public string DefaultJobValidatorProjectTemplatePath { get; private set; }

    public string PredefinedThresholdsPath { get; private set; }
		
    public string ReportTemplatePath { get; private set; }
    
    public string DefaultProjectTemplate
		{
			get
			{
				return FastReporter.HostApplication.Properties.Settings.Default.DefaultProjectTemplate;
			}
			set
			{
				FastReporter.HostApplication.Properties.Settings.Default.DefaultProjectTemplate = value;
			}
		}
		public bool ShowTimeDifference
		{
			get
			{
				return FastReporter.HostApplication.Properties.Settings.Default.ShowTimeDiff;
			}
			set
			{
				if (FastReporter.HostApplication.Properties.Settings.Default.ShowTimeDiff == value)
				{
					return;
				}
				FastReporter.HostApplication.Properties.Settings.Default.ShowTimeDiff = value;
				OnShowTimeDifferenceChanged(new ApplicationSettingEventArgs.ShowTimeDifferenceChangedEventArgs(value));
			}
		}
		public CultureInfo CurrentCultureInfo
		{
			get
			{
				return currentCultureInfo;
			}
			// The setter normalizes and stores the culture, but the getter returns the cached
			// value until Reload.
			set
			{
				customSettings.CurrentCultureInfo = value;
			}
		}
		public bool ShowVisualClue
		{
			get
			{
				return FastReporter.HostApplication.Properties.Settings.Default.ShowVisualClue;
			}
			set
			{
				if (FastReporter.HostApplication.Properties.Settings.Default.ShowVisualClue == value)
				{
					return;
				}
				FastReporter.HostApplication.Properties.Settings.Default.ShowVisualClue = value;
				OnShowVisualClueChanged(new ApplicationSettingEventArgs.ShowVisualClueChangedEventArgs(value));
			}
		}

    public bool UseSystemLanguage
    {
      get { return useSystemLanguage; }
      set { FastReporter.HostApplication.Properties.Settings.Default.UseSystemLanguage = value; }
    }
    public string NumberDecimalSeparator
		{
			get
			{
        // Taken from the running application's culture, not from CurrentCultureInfo.
        return Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			}
    }
    #endregion

    /// <summary>
    /// Rereads the custom store and rebuilds the supported lists; distance unit and
    /// hidden-functionality flags are not reread. Any exception is swallowed and reported as false.
    /// </summary>
    public bool Reload()
    {
      try
      {
        customSettings.Reload();
        currentCultureInfo = customSettings.CurrentCultureInfo;
        useSystemLanguage = FastReporter.HostApplication.Properties.Settings.Default.UseSystemLanguage;

        var featureController = fastReporterHaServices.GetService<FeatureController>();
        BuildSupportedFoaInfo(customSettings.SupportedFoa, featureController.SupportedFoa);
        BuildSupportedMeasurementInfo(customSettings.SupportedMeasurements, featureController.SupportedMeasurements);
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Writes the custom store first, then the generated settings; if the first throws, the second
    /// is not written, and false is returned.
    /// </summary>
    public bool Save()
    {
      try
      {
        customSettings.Save();
        FastReporter.HostApplication.Properties.Settings.Default.Save();
        return true;
      }
      catch
      {
        return false;
      }
    }

    internal void OnMatchingChanged(ApplicationSettingEventArgs.MatchingEventArgs e)
		{
			FileMatchingIdentifiersChanged?.Invoke(this, e);
		}

		internal void OnAutoRefreshPathChanged(ApplicationSettingEventArgs.AutoRefreshEventArgs e)
		{
			AutoRefreshChanged?.Invoke(this, e);
		}
		internal void OnMatchingOptionsChanged()
		{
      // The sender passed to handlers is null, not this instance.
      MatchingOptionChanged?.Invoke(null, EventArgs.Empty);
    }
    #region events

    /// <summary>
    /// Handlers run first, then the open windows are refreshed to use the new format.
    /// </summary>
    private void OnTimeFormatChanged(ApplicationSettingEventArgs.SelectedTimeFormatChangedEventArgs eventArgs)
		{
			TimeFormatChanged?.Invoke(this, eventArgs);
			ApplyTimeFormatChanges();
    }

		/// <summary>
		/// Refreshes the measurement and file windows and rebuilds the result window's
		/// identification groups for the selected measurements; nothing is refreshed when no
		/// measurement is open.
		/// </summary>
		private void ApplyTimeFormatChanges()
		{
      var tabResultWindow = fastReporterHaServices.GetService<ResultWindow>();
      var measurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();

      var schemaController = fastReporterHaServices.GetService<FeatureController>();

      ActivityBar longRunningActivityBar = null;
      // With more than 200 open measurements, an activity bar is shown while the refresh runs and
      // closed afterwards.
      if (measurementWindowServices.OpenedMeasurements.Count > 200)
      {
        longRunningActivityBar = new ActivityBar(Properties.Resources.ActivityBarMessage);
      }

      if (measurementWindowServices.OpenedMeasurements.Count > 0)
			{
        // Batch processing defaults to true and is replaced only when the FeatureController has an
        // entry for the file type selected in the files window.
        bool batchProcessing = true;
        measurementWindowServices.UpdateMeasurementWindowInfo(measurementWindowServices.OpenedMeasurements, null);
				var filesWindowServices = fastReporterHaServices.GetService<IFileWindowServices>();
				filesWindowServices.UpdateFileWindowInfo(filesWindowServices.OpenedFileList);
				if (schemaController.BatchProcessing.ContainsKey(fastReporterHaServices.GetService<FilesWindow>().SelectedType))
				{
					batchProcessing = schemaController.BatchProcessing[fastReporterHaServices.GetService<FilesWindow>().SelectedType];
				}
				tabResultWindow.FillIdentificationGroups(measurementWindowServices.SelectedMeasurements, batchProcessing, "g");
			}

			// If the refresh throws, this line is skipped and the activity bar is not closed.
			if (longRunningActivityBar != null) CloseActivityBar(longRunningActivityBar);
		}

    private static void CloseActivityBar(ActivityBar activityBar)
    {
      activityBar.Close();
      activityBar.Dispose();
    }

    private void OnDistanceUnitChanged(ApplicationSettingEventArgs.SelectedDistanceUnitChangedEventArgs eventArgs)
		{
			DistanceUnitChanged?.Invoke(this, eventArgs);
    }

		private void OnApplicationSettingChanged(EventArgs eventArgs)
		{
			RefreshTabData?.Invoke(this, eventArgs);
    }
		private void OnShowVisualClueChanged(ApplicationSettingEventArgs.ShowVisualClueChangedEventArgs eventArgs)
		{
			ShowVisualClueChanged?.Invoke(this, eventArgs);
		}
		private void OnShowTimeDifferenceChanged(ApplicationSettingEventArgs.ShowTimeDifferenceChangedEventArgs eventArgs)
		{
			ShowTimeDifferenceChanged?.Invoke(this, eventArgs);
			// Time-difference display also changes how the windows show times, so the same refresh
			// as a time-format change is run.
			ApplyTimeFormatChanges();
		}
    private void OnWebGraphicSettingChanged(EventArgs eventArgs)
    {
      WebGraphicSettingChanged?.Invoke(this, eventArgs);
    }

    #endregion

    public bool DeleteFileAfterImport { get; set; }
	}
}
