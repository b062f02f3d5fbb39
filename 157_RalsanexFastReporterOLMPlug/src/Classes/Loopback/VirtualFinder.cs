namespace Ralsanex.FastReporter.OLMPlug.Classes.Loopback
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;

  using Contracts;
  using ContractLayer;
  using ContractLayer.Enums;
  using iOLM;
  using iOLM.Properties;
  using FastReporter.Loopback.Classes;
  using Olm;
  using Olm.SignalProcessing;

  /// <summary>
  /// this will house functionalities to create virtual file from selected pair.
  /// </summary>
  internal class VirtualFinder
  {
    /// <summary>
    /// This method will create the virtual file for all the loopback pair from Results File.
    /// </summary>
    /// <param name="measurementsPairs">list of loopback pairs.</param>
    /// <param name="notPossiblePairs">pair which we could not pair with reason.</param>
    /// <returns>List of Loopback pairs.</returns>
    internal static Dictionary<LoopbackMeasurementPair, ITestFile> BuildVirtualFiles(
        List<LoopbackMeasurementPair> measurementsPairs,
        out Dictionary<LoopbackMeasurementPair, string> notPossiblePairs)
    {
      // Pairs that throw are recorded here with the exception message; the caller gets both
      // dictionaries, and a pair never appears in both.
      notPossiblePairs = new Dictionary<LoopbackMeasurementPair, string>();
      Dictionary<LoopbackMeasurementPair, ITestFile> virtualTestFiles =
          new Dictionary<LoopbackMeasurementPair, ITestFile>();
      // A pair object can be added only once to either dictionary, so a duplicate entry in the
      // input list would throw ArgumentException from Add.
      foreach (LoopbackMeasurementPair measurementPair in measurementsPairs)
      {
        // This condition is checked to avoid the creation of VBDR file for Unpaired measurements.
        if ((measurementPair.DestinationFile1.Count > 0) && (measurementPair.DestinationFile2.Count > 0))
        {
          // A failure on one pair is caught here so the remaining pairs are still processed.
          try
          {
            ITestFile bdrFile = CreateVirtualBdr(measurementPair);
            if (bdrFile != null)
            {
              // A null result (no bidirectional measurement built) is dropped silently, without an
              // entry in notPossiblePairs.
              virtualTestFiles.Add(measurementPair, bdrFile);
            }
          }
          catch (Exception ex)
          {
            notPossiblePairs.Add(measurementPair, ex.Message);
          }
        }
      }

      return virtualTestFiles;
    }

    /// <summary>
    /// this method will combine the complimentry pair(AB and BA)
    /// and create the BDR test file.
    /// </summary>
    /// <param name="pair">LoopbackMeasurementPair</param>
    /// <returns> Calculated Bidirectional Test File.</returns>
    internal static ITestFile CreateVirtualBdr(LoopbackMeasurementPair pair)
    {
      // Measurement1 is treated as the AB direction and Measurement2 as BA; swapping them changes
      // which side identifiers, job, operator, comment and thresholds are copied from.
      IMeasurement abIMeasure = pair.Measurement1;
      IMeasurement baIMeasure = pair.Measurement2;

      // If either test file is not an OlmFile, the as-cast yields null and LoadRawData throws
      // before any raw data is loaded.
      IPartialLoad abMeasureTestFile = abIMeasure.TestFile as OlmFile;
      abMeasureTestFile.LoadRawData(true);

      IPartialLoad baMeasureTestFile = baIMeasure.TestFile as OlmFile;

      ITestFile bdrTestFile = null;

      try
      {
        baMeasureTestFile.LoadRawData(true);

        // Clones are taken so UndoLoopback changes only these copies and leaves the measurements
        // held by the source files as they were.
        OlmMeasurement abMeasurement = ((OlmMeasurement)abIMeasure.MeasurementReaderObject).Clone() as OlmMeasurement;
        OlmMeasurement baMeasurement = ((OlmMeasurement)baIMeasure.MeasurementReaderObject).Clone() as OlmMeasurement;
        LoopbackUtilities.UndoLoopback(abMeasurement);
        LoopbackUtilities.UndoLoopback(baMeasurement);

        BidirectionalAnalysis bdrAnalysis = new BidirectionalAnalysis();
        bdrAnalysis.BuildBidirectionalMeasurement(abMeasurement, baMeasurement);
        if (bdrAnalysis.OlmBidirMeasurement != null)
        {
          // Details must be copied before the identifiers are written, because
          // UpdateMeasurementDetails replaces both custom ID lists with clones from AB and would
          // overwrite them.
          UpdateMeasurementDetails(abIMeasure, baIMeasure, bdrAnalysis);

          UpdateCustomIdentifers(
              pair.DestinationFile1.Values.First().Identifiers,
              bdrAnalysis.OlmBidirMeasurement);
          OlmData olmData = new OlmData();
          olmData.OlmBidirectionalMeasures.Add(bdrAnalysis.OlmBidirMeasurement);

          // The output path uses the first destination entry's file name under the user's Personal
          // folder; the file is only built in memory here, not written.
          string destinationFileName = pair.DestinationFile1.Values.First().FileName;
          string filepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), destinationFileName);

          bdrTestFile = new OlmFile(olmData, filepath, MeasurementDirection.Bidir, false);
        }
      }
      catch (Exception ex)
      {
        // Rethrowing with "throw ex" resets the stack trace; the message still reaches
        // BuildVirtualFiles, which stores it per pair.
        throw ex;
      }
      finally
      {
        // The finally block always releases the raw data loaded above, whether or not the build
        // succeeded.
        abMeasureTestFile.RemoveRawData();
        baMeasureTestFile?.RemoveRawData();
        if (bdrTestFile is IPartialLoad testFile)
        {
          testFile.RemoveBdrData(false);
        }
      }

      return bdrTestFile;
    }

    /// <summary>
    /// This method will update the custom identifier.
    /// </summary>
    /// <param name="identifiers1">Contains AB Identifiers.</param>
    /// <param name="measure">Contains BDR measurement.</param>
    internal static void UpdateCustomIdentifers(
        IdentifiersDetails identifiers1,
        Kernos.Optical.Measure measure)
    {
      // The index advances only for identifiers that are actually used, so skipped captions leave
      // no gaps; for example, if captions 2 and 4 are empty, identifiers 1, 3 and 5 go to levels
      // 0, 1 and 2.
      int i = 0;
      AddOrModifyCustomIdentifier(measure, ref i, identifiers1.Identifier1Caption, identifiers1.Identifier1Value);
      AddOrModifyCustomIdentifier(measure, ref i, identifiers1.Identifier2Caption, identifiers1.Identifier2Value);
      AddOrModifyCustomIdentifier(measure, ref i, identifiers1.Identifier3Caption, identifiers1.Identifier3Value);
      AddOrModifyCustomIdentifier(measure, ref i, identifiers1.Identifier4Caption, identifiers1.Identifier4Value);
      AddOrModifyCustomIdentifier(measure, ref i, identifiers1.Identifier5Caption, identifiers1.Identifier5Value);
    }

    /// <summary>
    /// This method will add or modify custom identifier.
    /// </summary>
    /// <param name="bdrMeasurement">BDR Measurement.</param>
    /// <param name="identifierNumber">Identifier count.</param>
    /// <param name="caption">Identidier caption.</param>
    /// <param name="value">Identifier value.</param>
    private static void AddOrModifyCustomIdentifier(
        Kernos.Optical.Measure bdrMeasurement,
        ref int identifierNumber, string caption, string value)
    {
      // An empty caption, or one equal to the None resource text in any letter case, counts as
      // unused and neither writes an entry nor advances the index.
      if (!string.IsNullOrEmpty(caption) && !caption.Equals(Resources.None, StringComparison.OrdinalIgnoreCase))
      {
        if (bdrMeasurement.CustomIDConfigurationList.Count > identifierNumber)
        {
          bdrMeasurement.CustomIDConfigurationList[identifierNumber].Name = caption;
          bdrMeasurement.CustomIDConfigurationList[identifierNumber].Value = value;
          bdrMeasurement.CustomIDConfigurationList[identifierNumber].Level = identifierNumber;
        }
        else
        {
          Kernos.Optical.CustomIDConfiguration cidc =
              new Kernos.Optical.CustomIDConfiguration()
              {
                Level = identifierNumber,
                Name = caption,
                Value = value,
                IncrementStart = 1,
                IncrementStop = 64,
                IncrementStep = 1
              };

          // This always holds in the else branch, so the entry is appended at the end; it lands at
          // identifierNumber only because the list grows one slot at a time.
          if (bdrMeasurement.CustomIDConfigurationList.Count <= identifierNumber)
          {
            bdrMeasurement.CustomIDConfigurationList.Add(cidc);
          }
        }

        // A new CustomID copies its name and value from the configuration entry at the same index,
        // which is guaranteed to exist by the step above.
        if (bdrMeasurement.CustomIDList.Count > identifierNumber)
        {
          bdrMeasurement.CustomIDList[identifierNumber].Name = caption;
          bdrMeasurement.CustomIDList[identifierNumber].Value = value;
          bdrMeasurement.CustomIDList[identifierNumber].Level = identifierNumber;
        }
        else
        {
          Kernos.Optical.CustomID cid =
              new Kernos.Optical.CustomID()
              {
                Level = identifierNumber,
                Value = bdrMeasurement.CustomIDConfigurationList[identifierNumber].Value,
                Name = bdrMeasurement.CustomIDConfigurationList[identifierNumber].Name
              };
          bdrMeasurement.CustomIDList.Add(cid);
        }

        identifierNumber++;
      }
    }

    /// <summary>
    /// This method will update the Complementary Pair details into BDR test file.
    /// </summary>
    /// <param name="abMeasure">AB measurement File.</param>
    /// <param name="baMeasure">BA measurement File.</param>
    /// <param name="bdrAnalysis">OLM Bidirectional Analysis.</param>
    private static void UpdateMeasurementDetails(
        IMeasurement abMeasure,
        IMeasurement baMeasure,
        BidirectionalAnalysis bdrAnalysis)
    {
      // Update CustomID Confirgation from AB.
      bdrAnalysis.OlmBidirMeasurement.CustomIDConfigurationList =
          (Kernos.Optical.CustomIDConfigurationCollection)bdrAnalysis.OlmBidirMeasurement.MeasurementAB.CustomIDConfigurationList.Clone();

      // Update CustomID List from AB.
      bdrAnalysis.OlmBidirMeasurement.CustomIDList = (Kernos.Optical.CustomIDCollection)bdrAnalysis.OlmBidirMeasurement.MeasurementAB.CustomIDList.Clone();

      // Update Job information from AB.
      if (bdrAnalysis.OlmBidirMeasurement.MeasurementAB.JobInformation != null)
      {
        // When AB has no job information, whatever the bidirectional measurement already holds is
        // kept.
        bdrAnalysis.OlmBidirMeasurement.JobInformation =
            (Kernos.Optical.JobInformation)bdrAnalysis.OlmBidirMeasurement.MeasurementAB.JobInformation.Clone();
      }

      // Update operator from AB.
      bdrAnalysis.OlmBidirMeasurement.OperatorA = bdrAnalysis.OlmBidirMeasurement.MeasurementAB.OperatorA;

      bdrAnalysis.OlmBidirMeasurement.Comment = bdrAnalysis.OlmBidirMeasurement.MeasurementAB.Comment;

      // Cloning Ideal, Warning and Error thresholds from AB.
      bdrAnalysis.OlmBidirMeasurement.Thresholds = (Olm.Thresholds)bdrAnalysis.OlmBidirMeasurement.MeasurementAB.Thresholds.Clone();

      // Updating Contents of the OlmBidirectionalMeasurement after successfully pairing from AB and BA measurement.
      bdrAnalysis.OlmBidirMeasurement.PerformDataSync();

      // Adding filepath of AB and BA file measure.
      bdrAnalysis.OlmBidirMeasurement.MeasurementABFileName = Path.GetFileName(abMeasure.TestFile.FileName);
      bdrAnalysis.OlmBidirMeasurement.MeasurementBAFileName = Path.GetFileName(baMeasure.TestFile.FileName);
    }
  }
}
