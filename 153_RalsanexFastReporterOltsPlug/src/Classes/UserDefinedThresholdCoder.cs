  /*
   * Supplies the column titles and status keys used by OLTS result tables, and lists, applies and
   * clears threshold standards on OLTS measurements. Title properties are rebuilt on every read
   * from resources, the current distance unit or the selected loss item, while status keys are
   * fixed strings. ApplyStandards writes the user's applied standard selection into each
   * measurement whose stored keys differ, and also into the linked duplex partner found through
   * GetLinkedMeasurement. After that loop it refreshes the summary, table, file and graph views
   * and recomputes certification. BuildPredefinedStandardsInfo offers only the standards that fit
   * the union of the measurements' fiber types and the wavelengths they all share.
   */
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;
  using Common = Ralsanex.FastReporter.Common; 
  using Ralsanex.FastReporter.ContractLayer;
  using Ralsanex.FastReporter.ContractLayer.Interfaces;
  using Ralsanex.FastReporter.OltsPlug.UserInterface.Pages;
  using Ralsanex.Oltsx;
  using Ralsanex.Oltsx.Thresholds;
  
  namespace Ralsanex.FastReporter.OltsPlug.Classes
  {
    /// <summary>
    /// Each getter is evaluated on every read, so localized titles and composed headers follow the
    /// current resource lookup, display unit and loss selection, while the status keys are literal
    /// strings that do not change with culture.
    /// </summary>
    internal static class OltsResultsColumnsName
    {
      public static string Diagnostics
      {
        get { return "Diagnostics"; }
      }
  
      public static string Identifiers
      {
        get { return Properties.Resource.Identifiers; }
      }
  
      public static string WaveLength
      {
        get { return Properties.Resource.RT_WaveLength; }
      }
  
      public static string LossAverage
      {
        get { return Properties.Resource.LossAverage; }
      }
  
      public static string LossAverageStatus
      {
        get { return "avgloss"; }
      }
  
      public static string LossMargin
      {
        get { return Properties.Resource.LossMargin; }
      }
  
      public static string Length
      {
        // Joins the localized word with the current display unit in parentheses, so a lookup of
        // "Length" with unit "km" yields "Length (km)".
        get { return string.Format("{0} ({1})", ServiceRepository.ResourceManager.GetString("Length"), OltsApplicationPreference.DisPlayDistanceUnit); }
      }

      public static string LengthStatus
      {
          get { return "LengthStatus"; }
      }

      public static string LossAToB
      {
        get { return Properties.Resource.RT_LossAB; }
      }
  
      public static string LossAToBStatus
      {
        get { return "lossab"; }
      }
  
      public static string RefAToB
      {
        // The header embeds whatever GetSelectedItemForLoss returns at the time of the read, so
        // the reference column title changes with that selection.
        get { return string.Format("{0} ({1})", Properties.Resource.RT_RefAB, OltsFileProcessing.GetSelectedItemForLoss()); }
      }
  
      public static string RefAToBStatus
      {
        get { return "RefABStatus"; }
      }
  
      public static string LossBToA
      {
        get { return Properties.Resource.RT_LossBA; }
      }
  
      public static string LossBToAStatus
      {
        get { return "lossba"; }
      }
  
      public static string RefBToA
      {
        get { return string.Format("{0} ({1})", Properties.Resource.RT_RefBA, OltsFileProcessing.GetSelectedItemForLoss()); }
      }
  
      public static string RefBToAStatus
      {
        get { return "RefBAStatus"; }
      }
  
      public static string TestUnits
      {
        get { return Properties.Resource.TestUnits; }
      }
  
      public static string Loss
      {
        get { return string.Format("{0} (dB)", Properties.Resource.Loss); }
      }
  
      public static string LossStatus
      {
        get { return "loss"; }
      }
  
      public static string ReferenceMethod
      {
        get { return Properties.Resource.RT_ReferenceMethod; }
      }
  
      public static string TestCord
      {
        get { return Properties.Resource.TestCord; }
      }
  
      public static string Reference
      {
        get { return string.Format("{0} ({1})", Properties.Resource.RT_Ref, OltsFileProcessing.GetSelectedItemForLoss()); }
      }
  
      public static string ReferenceStatus
      {
        get { return "RefStatus"; }
      }
  
      public static string TcVerification
      {
        get { return string.Format("{0} (dB)", Properties.Resource.TCVerification); }
      }
  
      public static string TcVerificationStatus
      {
        get { return "TCVerificStatus"; }
      }
  
      public static string TcVerificationAToB
      {
          get { return string.Format("{0} (dB)", Properties.Resource.TCVerificationAB); }
      }
  
      public static string TcVerificationAToBStatus
      {
          get { return "TCVerificABStatus"; }
      }
  
      public static string TcVerificationBToA
      {
          get { return string.Format("{0} (dB)", Properties.Resource.TCVerificationBA); }
      }
  
      public static string TcVerificationBToAStatus
      {
          get {  return "TCVerificBAStatus"; }
      }
  
      public static string MeasureResultObject
      {
        get { return "MeasureResults"; }
      }
  
      public static string DiagnosticsResultObject
      {
        get { return "DiagnosticsResults"; }
      }
  
      public static string WorstLoss
      {
        get { return Properties.Resource.WorstLossDB; }
      }
  
      public static string WorstLossStatus
      {
        get { return "worstloss"; }
      }
  
      public static string Orla
      {
        get { return Properties.Resource.RT_ORLA; }
      }
  
      public static string Orlb
      {
        get { return Properties.Resource.RT_ORLB; }
      }
  
      public static string OrlaStatus
      {
        get { return "ORLAStatus"; }
      }
  
      public static string OrlbStatus
      {
        get { return "ORLBStatus"; }
      }

      public static string ReferenceDateTime
      {
          get { return Properties.Resource.ReferenceDateTime; }
      }
    }
  
    /// <summary>
    /// Instance methods read and write each measurement's TestConfiguration and call
    /// SetTestConfiguration after a change. Some also flag the test file as modified and push a
    /// "Threshold" field through UpdateMeasurements.
    /// </summary>
    internal class OltsThresholdOperations
    {
      #region Standards
  
      /// <summary>
      /// Merges the per-measurement dictionaries, and the first measurement to supply a key wins:
      /// if two measurements both offer key K, the name from the earlier one is kept. Items that
      /// are not OltsxMeasurement become null through the cast and contribute an empty dictionary.
      /// </summary>
      public Dictionary<string, string> GetConfigurationList(List<IMeasurement> measurements)
      {
        Dictionary<string, string> keyValuePair = new Dictionary<string, string>();
  
        foreach (IMeasurement measurement in measurements)
        {
          foreach (KeyValuePair<string, string> standard in GetConfigurationList(measurement as OltsxMeasurement))
            if (!keyValuePair.ContainsKey(standard.Key))
              keyValuePair.Add(standard.Key, standard.Value);       
        }
  
        return keyValuePair;
      }

      /// <summary>
      /// Returns an empty dictionary for null input. The reader object is cast directly, so a
      /// reader of another type throws instead of being skipped.
      /// </summary>
      public Dictionary<string, string> GetConfigurationList(OltsxMeasurement measurement)
      {
          Dictionary<string, string> keyValuePair = new Dictionary<string, string>();
  
          if (measurement != null)
          {
            Oltsx.OltsMeasurement oltsxMeasurement = (Oltsx.OltsMeasurement)measurement.MeasurementReaderObject;
  
            foreach(Oltsx.Thresholds.Standard standard in oltsxMeasurement.TestConfiguration.Standards)
            {
	            if(!standard.Hidden)
	            {
	                Oltsx.Wavelength[] wl = oltsxMeasurement.GetWavelengthsUsed();
                    // A visible standard is listed only when at least one of its values applies to
                    // this measurement's fiber types and the wavelengths its reader reports as
                    // used.
                    bool isAnyApplicable = standard.Values.IsAnyApplicable(measurement.TestConfiguration.FiberTypes, wl, false);
	                if (isAnyApplicable)
	                  keyValuePair.Add(standard.Key, standard.Name);
	            }
            }
          }
  
          return keyValuePair;
      }

      /// <summary>
      /// For each OLTS measurement, stored standard keys are rewritten only when they differ from
      /// the applied entries in the list. The view refresh and certification update run once after
      /// the loop, even when nothing was rewritten.
      /// </summary>
      public void ApplyStandards(List<IMeasurement> measurements, List<Common.UI.Controls.StandardInfo> standards)
      {
        foreach (IMeasurement measurement in measurements)
        {
          OltsxMeasurement oltsxMeasurement = measurement as OltsxMeasurement;
          if (oltsxMeasurement != null)
          {
            List<string> keys = oltsxMeasurement.TestConfiguration.StandardKeys;
            bool isApply = false;
            // Only entries flagged Applied count as the user's selection; unapplied entries in the
            // list are ignored for change detection.
            List<Common.UI.Controls.StandardInfo> selectedStandards = standards.FindAll(c => c.Applied == true);
            // The sets differ when the counts differ or a selected key is missing from the stored
            // keys. Stored {A,B} against selected {A,C} has equal counts, but C is missing, so the
            // standards are applied.
            if (selectedStandards.Count != keys.Count)
              isApply = true;
            else
            {
              foreach (Common.UI.Controls.StandardInfo standard in selectedStandards)
                if (!keys.Contains(standard.StandardKey))
                  isApply = true;
            }
            
            if (isApply)
            {
              // The duplex partner gets the same standards so that both directions of a duplex
              // test stay in step. If the partner is also in the list, it is handled again on its
              // own iteration.
              OltsxMeasurement lnkMeasure = GetLinkedMeasurement(oltsxMeasurement);
              SetStandards(standards, oltsxMeasurement);
              if (lnkMeasure != null)
                SetStandards(standards, lnkMeasure);
            }
          }
        }

        RefreshOtherWindows();
        OltsFileProcessing.UpdateCertificationInformation(ServiceRepository.MeasurementWindowService.OpenedMeasurements, true);
      }

      /// <summary>
      /// Replaces the stored keys with the applied ones that the standards repository can still
      /// resolve, so unknown keys are dropped. The new configuration is then pushed, the file is
      /// marked modified, and dependent values are updated through the "Threshold" field.
      /// </summary>
      private static void SetStandards(List<Common.UI.Controls.StandardInfo> standards, OltsxMeasurement measure)
      {
          Oltsx.OltsTestConfiguration testConfiguration = measure.TestConfiguration;
          Oltsx.Thresholds.StandardsRepository standardsRepository = Oltsx.Thresholds.StandardsRepository.Instance;
  
          testConfiguration.StandardKeys.Clear();
          foreach (Common.UI.Controls.StandardInfo standard in standards)
          {
            if (standard.Applied && standardsRepository.FindStandardByKey(standard.StandardKey) != null)
              testConfiguration.StandardKeys.Add(standard.StandardKey);
          }
  
          measure.SetTestConfiguration();
          measure.TestFile.IsModified = true;
          Field field = new Field("Threshold", "Threshold");
          measure.UpdateMeasurements(field);
      }

      /// <summary>
      /// Tab pages are looked up by name and flagged only when present; a null result means that
      /// tab is not open and is skipped. The files window and graph are then redrawn.
      /// </summary>
      private void RefreshOtherWindows()
      {
          IResultWindowServices resultWindows = ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>();
          iOltsSummaryTabPage summaryTab = (iOltsSummaryTabPage)resultWindows.GetTabPage("OltsSummaryTabPage");
          if (summaryTab != null)
            summaryTab.IsUpdateRequired = true;
          iOltsTablePage tableTab = (iOltsTablePage)resultWindows.GetTabPage("iOltsTablePage");
          if (tableTab != null)
            tableTab.IsUpdateRequired = true;
          OltsFileProcessing.UpdateFilesAndMeasurementsWindow();
          ServiceRepository.HaViewControllerService.UpdateGraph(false);        
      }

      /// <summary>
      /// Unlike ApplyStandards, this performs no view refresh. A partner that is itself in the list
      /// is left to its own iteration rather than cleared twice.
      /// </summary>
      public void ClearPredefinedStandards(List<IMeasurement> measurements)
      {
        foreach (IMeasurement measurement in measurements)
        {
          OltsxMeasurement oltsxMeasurement = measurement as OltsxMeasurement;
          if (oltsxMeasurement != null)
          {
            OltsxMeasurement lnkMeasure = GetLinkedMeasurement(oltsxMeasurement);

            ClearStandards(oltsxMeasurement);
            if (lnkMeasure != null && !measurements.Contains(lnkMeasure))
              ClearStandards(lnkMeasure);
          }
        }
      }

      /// <summary>
      /// Scans a snapshot of the opened measurements, skips the measurement itself by comparing
      /// displayed IDs, and returns the first one whose duplex measure equals this one's. It
      /// returns null when the measurement has no duplex measure or no match exists.
      /// </summary>
      internal OltsxMeasurement GetLinkedMeasurement(OltsxMeasurement measure)
      {
          OltsxMeasurement linkedMeasure = null;
          foreach (IMeasurement opendMeasurement in ServiceRepository.MeasurementWindowService.OpenedMeasurements.ToArray())
          {
            OltsxMeasurement olstxOpenedMeasure = opendMeasurement as OltsxMeasurement;
            if (olstxOpenedMeasure != null && olstxOpenedMeasure.DuplexMeasurement != null
              && opendMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue != measure.MeasurementWindowInfo.MeasurementId.DisplayValue)
            {
              Kernos.Optical.Measure dupMeasure = olstxOpenedMeasure.DuplexMeasurement;
              if (measure.DuplexMeasurement != null && measure.DuplexMeasurement.Equals(dupMeasure))
              {
                linkedMeasure = opendMeasurement as OltsxMeasurement;
                break;
              }
            }
          }
          return linkedMeasure;
      }

      /// <summary>
      /// Does nothing when no keys are stored, so an already empty measurement is not marked
      /// modified or recalculated.
      /// </summary>
      private static void ClearStandards(OltsxMeasurement measure)
      {
          Oltsx.OltsTestConfiguration testConfiguration = measure.TestConfiguration;
          if (testConfiguration.StandardKeys.Count > 0)
          {
            testConfiguration.StandardKeys.Clear();
            measure.SetTestConfiguration();
            Field field = new Field("Threshold", "Threshold");
            measure.UpdateMeasurements(field);
            measure.TestFile.IsModified = true;
          }
      }

      /// <summary>
      /// Null input is ignored, and the configuration is touched only when the flag actually
      /// changes. A change both marks the file modified and pushes the configuration. The two
      /// methods below follow the same pattern for their own flags.
      /// </summary>
      internal void UpdateFixedThresholds(OltsxMeasurement measurement, bool value)
      {
        if (measurement != null)
        {
          Oltsx.OltsTestConfiguration tstCfg = measurement.TestConfiguration;
          if (tstCfg.CustomFixedLinkLoss != value)
          {
  	        tstCfg.CustomFixedLinkLoss = value;
  	        measurement.TestFile.IsModified = true;
  	        measurement.SetTestConfiguration();
          }
        }
      }

      internal void UpdateDynamicThresholds(OltsxMeasurement measurement, bool value)
      {
        if (measurement != null)
        {
          Oltsx.OltsTestConfiguration tstCfg = measurement.TestConfiguration;
          if (tstCfg.CustomDynamicLinkLoss != value)
          {
              tstCfg.CustomDynamicLinkLoss = value;
              measurement.TestFile.IsModified = true;
              measurement.SetTestConfiguration();
          }
        }
      }

      internal void UpdateCustomThresholds(OltsxMeasurement measurement, bool value)
      {
        if (measurement != null)
        {
          Oltsx.OltsTestConfiguration tstCfg = measurement.TestConfiguration;
          if (tstCfg.ApplyCustomThresholds != value)
          {
              tstCfg.ApplyCustomThresholds = value;
              measurement.TestFile.IsModified = true;
              measurement.SetTestConfiguration();
          }
        }
      }

      /// <summary>
      /// Fiber types are OR-combined across measurements, and the used wavelengths are intersected.
      /// With W1,W2 in the first measurement and W2,W3 in the second, the result is W2. With no
      /// OLTS measurements, types stays 0 and the array is empty.
      /// </summary>
      private void FetchTypesAndWavelengths(List<IMeasurement> measurements, out Oltsx.Wavelength[] wavelengthArray, out Oltsx.FiberTypes types)
      {
          types = 0;

          HashSet<Oltsx.Wavelength> wavelengths = new HashSet<Oltsx.Wavelength>();
          bool isSeeded = false;

          foreach (IMeasurement measurement in measurements)
          {
              OltsxMeasurement oltsxMeasurement = measurement as OltsxMeasurement;
              if (oltsxMeasurement != null)
              {
                  // Since 0 OR x equals x, this branch gives the same result as always OR-ing.
                  if (types == 0)
                  {
                      types = oltsxMeasurement.TestConfiguration.FiberTypes;
                  }
                  else
                  {
                      types = types | oltsxMeasurement.TestConfiguration.FiberTypes;
                  }

                  // The reader object is cast directly here too, so a non-OLTS reader throws.
                  Oltsx.Wavelength[] measWavelengths = ((Oltsx.OltsMeasurement)measurement.MeasurementReaderObject).GetWavelengthsUsed();
                  // The first measurement seeds the set; later ones intersect with it, so an
                  // intersection that became empty stays empty.
                  if (!isSeeded)
                  {
                      isSeeded = true;
                      foreach (Oltsx.Wavelength item in measWavelengths)
                      {
                          wavelengths.Add(item);
                      }
                  }
                  else
                  {
                      // ToList takes a copy because Intersect is evaluated lazily and the set is
                      // cleared on the next line. Without the copy, enumerating the result after
                      // Clear would produce nothing.
                      IEnumerable<Oltsx.Wavelength> result = wavelengths.ToList().Intersect(measWavelengths);

                      wavelengths.Clear();

                      foreach (Oltsx.Wavelength item in result)
                      {
                          wavelengths.Add(item);
                      }
                  }
                
              }
          }
        

          wavelengthArray = wavelengths.ToArray();
      }

      /// <summary>
      /// Appends to the caller's lists without clearing them. Every committee gets a summary entry,
      /// even when none of its standards qualify.
      /// </summary>
      public void BuildPredefinedStandardsInfo(List<IMeasurement> measurements, List<Common.UI.Controls.StandardInfo> standards, Dictionary<string, Dictionary<string, string>> committeeExampleSummary)
      {
          Oltsx.FiberTypes types;
          Oltsx.Wavelength[] wavelengthArray;

          FetchTypesAndWavelengths(measurements, out wavelengthArray, out types);

          List<Oltsx.Thresholds.Committee> committeeList = Oltsx.Thresholds.StandardsRepository.Instance.Committees.ToList<Oltsx.Thresholds.Committee>();
          foreach (Oltsx.Thresholds.Committee committee in committeeList)
          {
              if (!committeeExampleSummary.Keys.Contains<string>(committee.Name))
                  committeeExampleSummary.Add(committee.Name, new Dictionary<string, string>());
              foreach(Oltsx.Thresholds.Standard std in committee.Standards)
              {
                  // A standard qualifies only if it is visible, is in the Application or Cabling
                  // category, and has a value that applies to the combined types and shared
                  // wavelengths.
                  if (!std.Hidden)
                      if (std.Category == Oltsx.Thresholds.StandardCategory.Application || std.Category == Oltsx.Thresholds.StandardCategory.Cabling)
                          if (std.Values.IsAnyApplicable(types, wavelengthArray, false))
                              {
                                  // A committee without a group name groups under its own name.
                                  // One that has a group name is marked as belonging to another
                                  // category.
                                  standards.Add(new Common.UI.Controls.StandardInfo()
                                  {
                                      StandardName = std.Name,
                                      StandardKey = std.Key,
                                      CommitteeKey = std.CommitteeKey,
                                      CommitteeName = committee.Name,
                                      GroupName = string.IsNullOrEmpty(committee.GroupName) ? committee.Name : committee.GroupName,
                                      BelongsToOtherCategory = !string.IsNullOrEmpty(committee.GroupName)
                                  });
                                  // The example summary is stored once per standard name within a
                                  // committee, so repeated names keep the first summary.
                                  if (!committeeExampleSummary[committee.Name].Keys.Contains<string>(std.Name))
                                      committeeExampleSummary[committee.Name].Add(std.Name, committee.GetExampleSummary(std.Name));
                              }
              }
          }
      }

      #endregion
    }
  }
