/*
 * Loads a CD/PMD measurement file through SedaStorage, or takes an already loaded SedaData, and
 * turns it into a single JSON document that is returned as a string or written to disk.
 * ConvertIntoJson first recomputes the dispersion extremes over the analysis range and writes them
 * back into the measurement. It then builds two model objects: a common OpticalMeasurement
 * envelope, and a SedaResults part that holds CD and PMD sections only for the measurements
 * present. The two are serialized separately and spliced into one object before prettifying. The
 * source or target file's name reaches the envelope through the thread-static FileNameOnly, which
 * the file-based entry points set before converting and clear afterwards. Most numeric fields go
 * through Converter.ExtractDouble and are exported only when not NaN, each paired with a unit, a
 * label, formatted text and, where a state exists, a verdict.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.SedaX.CachedData;
using Com.Dorlerex.Models.SedaX.Common;
using Com.Dorlerex.Models.SedaX.Converters;
using Com.Dorlerex.Models.SedaX.Measurement;
using Com.Dorlerex.Models.SedaX.Measurement.CD;
using Com.Dorlerex.Models.SedaX.Measurement.PMD;
using Com.Dorlerex.Models.SedaX.Measurement.Shared;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Seda.SignalProcessing;
using Ralsanex.Seda.StandardFileManagment;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Ralsanex.Seda.CDSupport;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Seda.Exchange
{
 using FiberInformation = Com.Dorlerex.Models.Core.FiberInformation;
 /// <summary>
 /// Every member is static; the only state is ForceBase64Graph and the per-thread FileNameOnly.
 /// </summary>
 public static class ExchangeJsonExporter
 {
  /// <summary>
  /// Forwarded to the Graph constructor in GenerateGraph. Unlike FileNameOnly it is an ordinary
  /// static, so a change made on one thread affects conversions running on every thread.
  /// </summary>
  public static bool ForceBase64Graph = true;

  /// <summary>
  /// Thread-static state that passes the source or target file name down to GenerateCommonPart.
  /// It is thread-static, so each thread keeps its own name.
  /// The public entry points reset it to empty when they finish.
  /// </summary>
  [ThreadStatic]
  private static string FileNameOnly = string.Empty;

  /// <summary>
  /// Use this method to convert .CdPmdx file to a json representation in a string.
  /// </summary>
  /// <param name="AbsoluteFilePathToCdpmdxFile">Use absolutee file path of your .cdpmd value availablle in your system</param>
  /// <returns>Its valid Json string from a downloaded available .cd/.pmd file input</returns>
  /// <exception cref="Exception">Can throw execption if not able to read teh result data associated wit .cdpmdx file in Json file. You can ignore the exception also</exception>
  public static string ConvertCdPmdxFileToJsonString(string AbsoluteFilePathToCdpmdxFile)
  {
   // The file is loaded before FileNameOnly is set, so a path that fails to open throws without
   // ever touching the thread-static name.
   SedaData measurementResult = null;
   try
   {
    measurementResult = OpenFile(AbsoluteFilePathToCdpmdxFile);
   }
   catch (Exception)
   {
    // throw; rethrows the same exception object with its original stack trace, so callers see the
    // failure from OpenFile or SedaStorage directly.
    throw;
   }

   try
   {
    // Path.GetFileName keeps the extension and GenerateCommonPart strips it later: a path ending
    // in Span12.cdpmdx stores "Span12.cdpmdx" here and yields "Span12" in the JSON.
    FileNameOnly = Path.GetFileName(AbsoluteFilePathToCdpmdxFile);
    return ConvertIntoJson(measurementResult);
   }
   catch (Exception)
   {
    throw;
   }
   finally
   {
    // The finally clears the name even when conversion throws, so a later call on the same thread
    // that sets no name, such as ConvertSedaDataObjectToJsonString, does not inherit this file's
    // name.
    FileNameOnly = string.Empty;
   }
  }

  //Convert SedaMeasurement to JSON String
  public static string ConvertSedaDataObjectToJsonString(SedaData sedaData)
  {
   // FileNameOnly is not set on this path. With an empty TestName the output gets an empty
   // MeasurementId and no MeasurementName; with a TestName the MeasurementId is left unset.
   try
   {
    // ConvertIntoJson recomputes and overwrites the dispersion extremes on the object passed in,
    // so the caller's SedaData is changed by this call.
    return ConvertIntoJson(sedaData);
   }
   catch (Exception)
   {
    throw;
   }
  }

  /// <summary>
  /// Use this method to convert a .cdpmdx file into a .json file
  /// </summary>
  /// <param name="AbsoluteFilePathToCdpmdxFile">Absolute path to file on your system where .cdpmd files is located. Also file path can have input of file name also</param>
  /// <param name="AbsoluteFilePathToJsonFile">Absolute path to file on your system where .json files is located. Also file path can have input of file name also</param>
  /// <returns>Boolean value indicating true if done, false if any issue happened</returns>
  /// <exception cref="Exception">Exceptions raised while reading or converting the file are passed on to the caller</exception>
  public static bool ExportCdPmdxFileToJsonFile(string AbsoluteFilePathToCdpmdxFile, string AbsoluteFilePathToJsonFile)
  {
   SedaData measurementResult = null;
   try
   {
    // As in ConvertCdPmdxFileToJsonString, the file is loaded before any name is stored, and load
    // failures pass straight to the caller.
    measurementResult = OpenFile(AbsoluteFilePathToCdpmdxFile);
   }
   catch (Exception)
   {
    throw;
   }

   try
   {
    // ExportSedaDataAsJson replaces this source name with the target JSON file's name. The
    // exported MeasurementName or MeasurementId therefore comes from the JSON path: exporting
    // Span12.cdpmdx to Report.json yields "Report".
    FileNameOnly = Path.GetFileName(AbsoluteFilePathToCdpmdxFile);
    return ExportSedaDataAsJson(measurementResult, AbsoluteFilePathToJsonFile);
   }
   catch (Exception)
   {
    throw;
   }
   finally
   {
    // ExportSedaDataAsJson already clears the name on success; this finally covers the case where
    // conversion throws before that reset is reached.
    FileNameOnly = string.Empty;
   }
  }

  /// <summary>
  /// Converts with the target file's name in FileNameOnly and then writes the text. The returned
  /// flag is whatever JsonEngine.WriteTextOnDisc reports for the write.
  /// </summary>
  private static bool ExportSedaDataAsJson(SedaData sedaData, string AbsoluteFilePathToJsonFile)
  {
   FileNameOnly = Path.GetFileName(AbsoluteFilePathToJsonFile);
   string resultText = ConvertIntoJson(sedaData);
   // The name is cleared before the disc write runs. If ConvertIntoJson throws, this line is
   // skipped and the caller's finally does the reset instead.
   FileNameOnly = string.Empty;

   return JsonEngine.WriteTextOnDisc(resultText, AbsoluteFilePathToJsonFile);
  }

  private static string ConvertIntoJson(SedaData sedaData)
  {
   // Order matters here. The recompute must run before GenerateSedaResults so that GenerateCD
   // reads the fresh MaximumDispersion, MinimumDispersionValue and MaximumDispersionValue. Both
   // parts below read the measurement after it has been updated.
   RecomputeDispersionOverAnalysisRange(sedaData);

   OpticalMeasurement commonPartJson = GenerateCommonPart(sedaData);
   SedaResults sedaResults = GenerateSedaResults(sedaData);

   // Generate a Json string
   string commonPart = JsonEngine.ObjectToJsonString(commonPartJson);
   string sedaResultsPart = JsonEngine.ObjectToJsonString(sedaResults);

   // Merges two serialized objects into one. The last four characters of the common text and the
   // first three of the results text are cut, the pieces are joined with a comma, and one closing
   // brace is appended. The cut lengths must match the exact characters ObjectToJsonString puts
   // around each object's braces. For a 100-character common text, characters 0 to 95 are kept;
   // for a 50-character results text, the 47 characters from index 3 on are kept.
   return JsonEngine.Prettify(commonPart.Substring(0, commonPart.Length - 4).Trim() + "," + sedaResultsPart.Substring(3, sedaResultsPart.Length - 3).Trim() + "}");
  }

  /// <summary>
  /// Throws for a rejected or nonexistent path before any storage is opened; otherwise it returns
  /// what LoadSedaMeasurement returns.
  /// </summary>
  private static SedaData OpenFile(string AbsoluteFilePathToCdpmdxFile)
  {
   // The checked path replaces the argument, so the existence test and the load both use whatever
   // FilePathPlausibilityCheck returns. A null or empty result counts as rejected.
   AbsoluteFilePathToCdpmdxFile = JsonEngine.FilePathPlausibilityCheck(AbsoluteFilePathToCdpmdxFile, false);

   if (string.IsNullOrEmpty(AbsoluteFilePathToCdpmdxFile))
   {
    // Both checks throw a plain Exception whose message names OpenFile and, for a missing file,
    // the checked path.
    throw new Exception($"OpenFile ---> Received path is null or invalid");
   }

   if (!File.Exists(AbsoluteFilePathToCdpmdxFile))
   {
    throw new Exception($"OpenFile ---> File {AbsoluteFilePathToCdpmdxFile} does not exist");
   }

   try
   {
    // The using block disposes the storage as soon as LoadSedaMeasurement returns, so each call
    // opens, loads and closes it once.
    using (SedaStorage db = new SedaStorage())
    {
     return db.Seda.LoadSedaMeasurement(AbsoluteFilePathToCdpmdxFile);
    }
   }
   catch (Exception)
   {
    throw;
   }
  }

  /// <summary>
  /// Fills the shared measurement envelope. A null sedaData yields a default OpticalMeasurement
  /// with none of these fields set.
  /// </summary>
  private static OpticalMeasurement GenerateCommonPart(SedaData sedaData)
  {
   OpticalMeasurement opticalMeasurement = new OpticalMeasurement();
   if (sedaData == null)
    return opticalMeasurement;
   // Distances are declared in metres, matching the "m" unit used for wavelength and range
   // references in the results part.
   opticalMeasurement.ApplicationDistanceUnit = "m";
   opticalMeasurement.FiberInformation = GenerateFiberInformation(sedaData);
   // The global verdict is derived from GlobalState here and again in GenerateGeneralInformation
   // and GenerateStandardInfo, so all three agree.
   opticalMeasurement.GlobalVerdict = GenerateGlobalVerdict(sedaData);
   opticalMeasurement.Hardware = GenerateHardware(sedaData);
   opticalMeasurement.Identification = GenerateIdentification(sedaData);
   opticalMeasurement.Identifiers = GenerateIdentifiers(sedaData);
   opticalMeasurement.JsonVersion = "1.0";
   opticalMeasurement.Measurement = GenerateMeasurementBase(sedaData);

   // With TestName "Link A" and FileNameOnly "Span12.cdpmdx", the name is "Link A" and the ID
   // "Span12". With no TestName, the ID is "" and the name becomes "Span12". When no file name is
   // set, the ID stays unset in the first case and the name stays unset in the second.
   if (string.IsNullOrEmpty(sedaData.TestName))
   {
    opticalMeasurement.MeasurementId = "";
    if (!string.IsNullOrEmpty(FileNameOnly))
    {
     opticalMeasurement.MeasurementName = Path.GetFileNameWithoutExtension(FileNameOnly);
    }
   }
   else
   {
    opticalMeasurement.MeasurementName = sedaData.TestName;
    if (!string.IsNullOrEmpty(FileNameOnly))
    {
     opticalMeasurement.MeasurementId = Path.GetFileNameWithoutExtension(FileNameOnly);
    }
   }

   opticalMeasurement.Reporting = GenerateReporting(sedaData);
   opticalMeasurement.Standards = GenerateStandardInfo(sedaData);
   // TestConfigName comes from the cable's first custom field. It stays unset when the cable
   // information is missing or that field is empty.
   if (sedaData.CableInformation != null && !string.IsNullOrEmpty(sedaData.CableInformation.CustomFieldValue1))
   {
    opticalMeasurement.TestConfigName = sedaData.CableInformation.CustomFieldValue1;
   }
   // The measurement's own timestamp is written, not the time of export.
   opticalMeasurement.TestDateTime = Converter.DateTimeToIso8600DateTime(sedaData.DateTime);

   return opticalMeasurement;
  }

  /// <summary>
  /// The constructor flags tell SedaResults which sections exist. CD and PMD are then filled only
  /// for the measurements present, so GenerateCD and GeneratePMD never get a null section through
  /// this path.
  /// </summary>
  private static SedaResults GenerateSedaResults(SedaData sedaData)
  {
   SedaResults sedaResults = new SedaResults(sedaData.SingleEndedCD != null, sedaData.SingleEndedPmd != null);
   sedaResults.SedaResultsData.GeneralInformation = GenerateGeneralInformation(sedaData);

   if (sedaData.SingleEndedCD != null)
   {
    sedaResults.SedaResultsData.CD = GenerateCD(sedaData);
   }

   if (sedaData.SingleEndedPmd != null)
   {
    sedaResults.SedaResultsData.PMD = GeneratePMD(sedaData);
   }

   return sedaResults;
  }

  /// <summary>
  /// Summary block: global verdict, fiber length with its index of refraction, presence flags and
  /// per-measurement verdicts. The verdict for an absent measurement keeps its default.
  /// </summary>
  private static GeneralInformation GenerateGeneralInformation(SedaData sedaData)
  {
   GeneralInformation generalInformation = new GeneralInformation();
   // Unlike most values in this file, the length and index go to the FiberLength constructor
   // without a NaN check.
   double fiberLength = Converter.ExtractDouble(sedaData.FiberLength);
   // PhysicalFiberCharacteristic may be null here, as GenerateFiberInformation also allows.
   double indexOfRefraction = Converter.ExtractDouble(sedaData.PhysicalFiberCharacteristic?.Ior);
   generalInformation.GlobalVerdict = GenerateGlobalVerdict(sedaData);
   generalInformation.FiberLength = new FiberLength(fiberLength, indexOfRefraction, "Fiber Length");
   generalInformation.HasCd = sedaData.SingleEndedCD != null;
   generalInformation.HasPmd = sedaData.SingleEndedPmd != null;

   if (generalInformation.HasCd)
   {
    generalInformation.CdVerdict = KernosStatusToCoreVerdict(sedaData.SingleEndedCD.State);
   }
   if (generalInformation.HasPmd)
   {
    generalInformation.PmdVerdict = KernosStatusToCoreVerdict(sedaData.SingleEndedPmd.State);
   }
   return generalInformation;
  }

  /// <summary>
  /// Builds the CD section. Precondition: sedaData.SingleEndedCD is non-null, as
  /// GenerateSedaResults ensures, because the thresholds read below dereferences it without a
  /// guard. Every value starts as NaN and only values actually read replace it, so the NaN checks
  /// further down decide which fields appear.
  /// </summary>
  private static Com.Dorlerex.Models.SedaX.Measurement.CD.CD GenerateCD(SedaData sedaData)
  {
   Com.Dorlerex.Models.SedaX.Measurement.CD.CD cd = new Com.Dorlerex.Models.SedaX.Measurement.CD.CD();

   double coefficient1 = double.NaN;
   double dispersion1 = double.NaN;
   double dispersion2 = double.NaN;
   double dispersionSlope1 = double.NaN;
   double dispersionSlope = double.NaN;
   double dispersionSlope2 = double.NaN;
   double dispersionSlopeCoefficient2 = double.NaN;
   double coefficient2 = double.NaN;
   double wavelength2 = double.NaN;
   double fiberLength = double.NaN;
   double maximumDispersion = double.NaN;
   double maximumDispersionValue = double.NaN;
   double minumimDispersionValue = double.NaN;
   double dispersionSlopeAtLambdaZero = double.NaN;
   double dispersionSlopeCoefficientAtLambdaZero = double.NaN;
   double lambdaDispersionToZero = double.NaN;
   string wavelength1Text = null;
   string wavelength2Text = null;

   if (sedaData.SingleEndedCD != null)
   {
    cd.Verdict = KernosStatusToCoreVerdict(sedaData.SingleEndedCD.State);

    if (sedaData.SingleEndedCD.FiberType != null)
     cd.FiberType = sedaData.SingleEndedCD.FiberType.ToString();

    // The fit type is exported as its enum text and the coefficient array is passed on as it is.
    cd.Fit = sedaData.SingleEndedCD.Fit.Type.ToString();
    cd.FitCoefficient = sedaData.SingleEndedCD.Fit.Coefficients;

    fiberLength = Converter.ExtractDouble(sedaData.SingleEndedCD.FiberLength);
    maximumDispersion = Converter.ExtractDouble(sedaData.SingleEndedCD.MaximumDispersion);
    maximumDispersionValue = Converter.ExtractDouble(sedaData.SingleEndedCD.MaximumDispersionValue);
    minumimDispersionValue = Converter.ExtractDouble(sedaData.SingleEndedCD.MinimumDispersionValue);

    // Lambda Zero and its slope are read through .Value, so these must be set whenever
    // SingleEndedCD exists.
    dispersionSlopeAtLambdaZero = Converter.ExtractDouble(sedaData.SingleEndedCD.DispersionSlopeAtLambdaZero.Value);
    // Per-length slope. A NaN on either side gives NaN, which later keeps
    // DispersionSlopeCoefficientAtLambdaZero out of the output. For example, a slope of 92000 over
    // a length of 10000 gives 9.2.
    dispersionSlopeCoefficientAtLambdaZero = dispersionSlopeAtLambdaZero / fiberLength;  //Dispersion Slope at Lambda Zero

    lambdaDispersionToZero = Converter.ExtractDouble(sedaData.SingleEndedCD.LambdaZero.Value);

    //Single ended CD Values
    if (sedaData.SingleEndedCD.CDResults != null && sedaData.SingleEndedCD.CDResults.Count > 0 && sedaData.SingleEndedCD.CDResults[0] != null)
    {
     coefficient1 = Converter.ExtractDouble(sedaData.SingleEndedCD.CDResults[0].Coefficient);
     dispersion1 = Converter.ExtractDouble(sedaData.SingleEndedCD.CDResults[0].Dispersion);
     dispersionSlope1 = Converter.ExtractDouble(sedaData.SingleEndedCD.CDResults[0].DispersionSlope);
     // The same entry-0 slope is kept twice so it can be exported two ways: as
     // DispersionSlopeCoefficient through SlopeConverter, and as DispersionSlope through
     // DispersionSlopeByLengthInMeterConverter, both using the fiber length.
     dispersionSlope = Converter.ExtractDouble(sedaData.SingleEndedCD.CDResults[0].DispersionSlope);
     // The wavelength text uses zero decimals and is reused in several descriptions below.
     wavelength1Text = Converter.WavelengthConverter(sedaData.SingleEndedCD.CDResults[0].Wavelength.Value, 0);
     if (sedaData.SingleEndedCD.CDResults.Count > 1 && sedaData.SingleEndedCD.CDResults[1] != null)
     {
      coefficient2 = Converter.ExtractDouble(sedaData.SingleEndedCD.CDResults[1].Coefficient);
      dispersion2 = Converter.ExtractDouble(sedaData.SingleEndedCD.CDResults[1].Dispersion);
      dispersionSlope2 = Converter.ExtractDouble(sedaData.SingleEndedCD.CDResults[1].DispersionSlope);
      // The same per-length division as at Lambda Zero, applied to the secondary slope; a NaN
      // length makes it NaN.
      dispersionSlopeCoefficient2 = dispersionSlope2 / fiberLength;
      wavelength2 = Converter.ExtractDouble(sedaData.SingleEndedCD.CDResults[1].Wavelength);
      wavelength2Text = Converter.WavelengthConverter(wavelength2, 0);
     }
    }

   }

   // Cd/DispersionAt1550
   if (!double.IsNaN(coefficient1))
   {
    string formattedValue = Converter.CdCoefficientConverter(coefficient1);
    // A non-NaN coefficient1 means the entry-0 branch ran, so CDResults[0] exists when its state
    // is read. Likewise, entry 1 exists whenever a secondary value below is non-NaN.
    Verdict verdict = KernosStatusToCoreVerdict(sedaData.SingleEndedCD.CDResults[0].CoefficientState);
    cd.DispersionCoefficient = new Reference(coefficient1, "s", "Dispersion Coefficient at " + wavelength1Text, formattedValue, verdict);
   }

   // Cd/DispersionAtSecondaryWavelength
   if (!double.IsNaN(dispersion2))
   {
    string formattedValue = Converter.DispersionConverter(dispersion2);
    Verdict verdict = KernosStatusToCoreVerdict(sedaData.SingleEndedCD.CDResults[1].DispersionState);
    cd.DispersionAtSecondaryWavelength = new Reference(dispersion2, "s", "Dispersion at " + wavelength2Text, formattedValue, verdict);
    // The secondary wavelength label is stored on its own field as well as inside the description
    // text.
    cd.DispersionAtSecondaryWavelength.Wavelength = wavelength2Text;
   }

   // Cd/DispersionSlopeCoefficientAt1550
   if (!double.IsNaN(dispersionSlope1))
   {
    string formattedValue = Converter.SlopeConverter(dispersionSlope1, fiberLength);
    // No verdict is attached to this field, unlike Dispersion and DispersionSlope built from the
    // same entry.
    cd.DispersionSlopeCoefficient = new Reference(dispersionSlope1, "ps/nm²", "Dispersion Slope Coefficient at 1550 nm", formattedValue);
   }

   // Cd/DispersionSlopeAtSecondaryWavelength
   if (!double.IsNaN(dispersionSlope2))
   {
    string formattedValue = Converter.DispersionSlopeConverter(dispersionSlope2);
    Verdict verdict = KernosStatusToCoreVerdict(sedaData.SingleEndedCD.CDResults[1].DispersionSlopeState);
    cd.DispersionSlopeAtSecondaryWavelength = new Reference(dispersionSlope2, "s/m²", "Dispersion Slope at " + wavelength2Text, formattedValue, verdict);
    cd.DispersionSlopeAtSecondaryWavelength.Wavelength = wavelength2Text;
   }

   //Common SEDA/Cd/SecondaryWavelength
   if (!double.IsNaN(wavelength2))
   {
    // Two decimals here, where the description labels above use zero.
    string formattedValue = Converter.RangeConverter(wavelength2, 2);
    cd.SecondaryWavelength = new Reference(wavelength2, "m", "Secondary Wavelength", formattedValue);
   }

   // Cd/Dispersion
   if (!double.IsNaN(dispersion1))
   {
    string formattedValue = Converter.DispersionConverter(dispersion1);
    Verdict verdict = KernosStatusToCoreVerdict(sedaData.SingleEndedCD.CDResults[0].DispersionState);
    cd.Dispersion = new Reference(dispersion1, "s", "Dispersion at " + wavelength1Text, formattedValue, verdict);
   }

   // Cd/MaximumDispersion
   if (!double.IsNaN(maximumDispersion))
   {
    // These three values were just recomputed by RecomputeDispersionOverAnalysisRange.
    // MaximumDispersion holds whichever extreme has the larger magnitude, with its sign, so it can
    // be negative.
    string formattedValue = Converter.DispersionConverter(maximumDispersion);
    cd.MaximumDispersion = new Reference(maximumDispersion, "s/nm", "Max dispersion over analysis range", formattedValue);
   }

   // Cd/MinumimDispersionValue
   if (!double.IsNaN(minumimDispersionValue))
   {
    string formattedValue = Converter.DispersionConverter(minumimDispersionValue);
    cd.MinimumDispersionValue = new Reference(minumimDispersionValue, "s/nm", "Min dispersion over analysis range", formattedValue);
   }

   // Cd/MaxDispersionValue
   if (!double.IsNaN(maximumDispersionValue))
   {
    string formattedValue = Converter.DispersionConverter(maximumDispersionValue);
    cd.MaximumDispersionValue = new Reference(maximumDispersionValue, "s/nm", "Max dispersion over analysis range", formattedValue);
   }

   // Cd/DispersionSlope
   if (!double.IsNaN(dispersionSlope))
   {
    string formattedValue = Converter.DispersionSlopeByLengthInMeterConverter(dispersionSlope, fiberLength);
    Verdict verdict = KernosStatusToCoreVerdict(sedaData.SingleEndedCD.CDResults[0].DispersionSlopeState);
    cd.DispersionSlope = new Reference(dispersionSlope, "s/m²", "Dispersion Slope at " + wavelength1Text, formattedValue, verdict);
   }

   // Cd/DispersionSlopeAtLambdaZero
   if (!double.IsNaN(dispersionSlopeAtLambdaZero))
   {
    // Example: 92000 divided by 1E06 is 0.092, rounded to four places and written as "0.0920
    // ps/nm²". ToString("F4") here uses the current culture, while the two coefficient texts below
    // use the invariant culture, so their decimal separators can differ.
    double dispVal = Math.Round((dispersionSlopeAtLambdaZero / 1E06), 4);
    string formattedValue = dispVal.ToString("F4") + " ps/nm²";
    Verdict verdict = KernosStatusToCoreVerdict(sedaData.SingleEndedCD.DispersionSlopeAtLambdaZeroState);
    cd.DispersionSlopeAtLambdaZero = new Reference(dispersionSlopeAtLambdaZero, "s/m²", "Dispersion slope at Lambda Zero", formattedValue, verdict);
   }

   // Cd/DispersionCoefficientAtSecondaryWavelength
   if (!double.IsNaN(coefficient2))
   {
    string formattedValue = Converter.CoefficientConverter(coefficient2);
    cd.DispersionCoefficientAtSecondaryWavelength = new Reference(coefficient2, "s", "Dispersion Coefficient At " + wavelength2Text, formattedValue);
   }

   // Cd/DispersionSlopeCoefficientAtSecondaryWavelength
   if (!double.IsNaN(dispersionSlopeCoefficient2))
   {
    // Example: 85 divided by 1000 is 0.085, written as "0.0850 ps/(nm².km)" with a dot in every
    // culture.
    double doubleNumberValue = Math.Round((dispersionSlopeCoefficient2 / 1000), 4);
    string formattedValue = doubleNumberValue.ToString("F4", CultureInfo.InvariantCulture) + " ps/(nm².km)";
    cd.DispersionSlopeCoefficientAtSecondaryWavelength = new Reference(dispersionSlopeCoefficient2, "s/m³", "Dispersion slope coefficient at Lambda Zero", formattedValue);
   }

   // Cd/DispersionSlopeCoefficientAtLambdaZero
   if (!double.IsNaN(dispersionSlopeCoefficientAtLambdaZero))
   {
    double doubleNumberValue = Math.Round((dispersionSlopeCoefficientAtLambdaZero / 1000), 4); //ps/(nm²*km)
    string formattedValue = doubleNumberValue.ToString("F4", CultureInfo.InvariantCulture) + " ps/(nm².km)";
    Verdict verdict = KernosStatusToCoreVerdict(sedaData.SingleEndedCD.DispersionSlopeCoefficientAtLambdaZeroState);
    cd.DispersionSlopeCoefficientAtLambdaZero = new Reference(dispersionSlopeCoefficientAtLambdaZero, "s/m³", "Dispersion slope coefficient at Lambda Zero", formattedValue, verdict);
   }

   // Cd/LambdaZero
   if (!double.IsNaN(lambdaDispersionToZero))
   {
    string formattedValue = Converter.LambdaZeroConverter(lambdaDispersionToZero);
    cd.LambdaZero = new Reference(lambdaDispersionToZero, "m", "Lambda Zero", formattedValue);
   }

   // Cd/RangeFirstWavelength, Cd/RangeLastWavelength, Cd/AnalysisFirstWavelength, Cd/AnalysisLastWavelength
   double firstWavelength = double.NaN;
   double lastWavelength = double.NaN;
   double analysisFirstWavelength = double.NaN;
   double analysisLastWavelength = double.NaN;
   // The acquisition and analysis bounds are read under the same SingleEndedCD guard; a missing
   // bound stays NaN and is left out. All four are formatted with two decimals.
   if (sedaData.SingleEndedCD != null)
   {
    firstWavelength = Converter.ExtractDouble(sedaData.SingleEndedCD.AcquisitionRangeFirstWavelength);
    lastWavelength = Converter.ExtractDouble(sedaData.SingleEndedCD.AcquisitionRangeLastWavelength);
    analysisFirstWavelength = Converter.ExtractDouble(sedaData.SingleEndedCD.AnalysisRangeFirstWavelength);
    analysisLastWavelength = Converter.ExtractDouble(sedaData.SingleEndedCD.AnalysisRangeLastWavelength);
   }

   if (!double.IsNaN(firstWavelength))
   {
    string formattedValue = Converter.RangeConverter(firstWavelength, 2);
    cd.AcquisitionRangeFirstWavelength = new Reference(firstWavelength, "m", "Acquisition Range First Wavelength", formattedValue);
   }
   if (!double.IsNaN(lastWavelength))
   {
    string formattedValue = Converter.RangeConverter(lastWavelength, 2);
    cd.AcquisitionRangeLastWavelength = new Reference(lastWavelength, "m", "Acquisition Range Last Wavelength", formattedValue);
   }
   if (!double.IsNaN(analysisFirstWavelength))
   {
    string formattedValue = Converter.RangeConverter(analysisFirstWavelength, 2);
    cd.AnalysisRangeFirstWavelength = new Reference(analysisFirstWavelength, "m", "Analysis Range First Wavelength", formattedValue);
   }
   if (!double.IsNaN(analysisLastWavelength))
   {
    string formattedValue = Converter.RangeConverter(analysisLastWavelength, 2);
    cd.AnalysisRangeLastWavelength = new Reference(analysisLastWavelength, "m", "Analysis Range Last Wavelength", formattedValue);
   }

   // Cd/ApdTemperature, Cd/PcbTxTemeprature
   double apdTemp = Converter.ExtractDouble(sedaData.TemperatureApd1);
   // The CD section's temperatures come from the measurement-wide TemperatureApd1 and
   // TemperaturePcbTx, not from SingleEndedCD; the PMD section reads its own ApdTemperature.
   double pcbTemp = Converter.ExtractDouble(sedaData.TemperaturePcbTx);
   if (!double.IsNaN(apdTemp))
   {
    string formattedValue = Converter.TemperatureConverter(apdTemp);
    cd.TemperatureApd1 = new Reference(apdTemp, "°C", "Temperature Apd 1", formattedValue);
   }
   if (!double.IsNaN(pcbTemp))
   {
    string formattedValue = Converter.TemperatureConverter(pcbTemp);
    cd.TemperaturePcbTx = new Reference(pcbTemp, "°C", "Temperature Pcb Tx", formattedValue);
   }

   ///Thresholds from Dispersion
   CDThresholds thr = sedaData.SingleEndedCD.Thresholds;

   // A thresholds object is always created, so the JSON carries a Name even when there are no
   // limits.
   cd.Thresholds = new CdThreshold();
   // A missing thresholds object is treated the same as ThresholdFiberType.None: the name
   // "None" is written and no limit values are exported.
   ThresholdFiberType standard = thr?.Name ?? ThresholdFiberType.None;
   // G_652_D gets a readable label; every other enum value, None included, is written as its
   // ToString text.
   if (standard == ThresholdFiberType.G_652_D)
   {
    cd.Thresholds.Name = "Typical (G.652.D)";
   }
   else
   {
    cd.Thresholds.Name = standard.ToString();
   }

   // thr is non-null inside this block, because a null thr maps to None above. A non-null thr
   // whose Name is None also exports no limits.
   if (standard != ThresholdFiberType.None)
   {
    if (thr.Standard.HasValue)
    {
     cd.Thresholds.Standard = thr.Standard.Value;
    }

    // Entry 0 supplies the 1550 limits and entry 1 the secondary-wavelength limits, in the same
    // layout as CDResults. Each limit is exported only when present.
    if (thr.WavelengthThresholds != null && thr.WavelengthThresholds.Count > 0)
    {
     if (thr.WavelengthThresholds[0] != null)
     {
      double dispMinAt1550 = Converter.ExtractDouble(thr.WavelengthThresholds[0].DispersionMin);
      if (!double.IsNaN(dispMinAt1550))
      {
       string formattedValue = Converter.DispersionConverter(dispMinAt1550);
       cd.Thresholds.DispersionMinAt1550 = new Reference(dispMinAt1550, "s/(nm.km)", "Dispersion Min at 1550", formattedValue);
      }
      double dispMaxAt1550 = Converter.ExtractDouble(thr.WavelengthThresholds[0].DispersionMax);
      if (!double.IsNaN(dispMaxAt1550))
      {
       string formattedValue = Converter.DispersionConverter(dispMaxAt1550);
       cd.Thresholds.DispersionMaxAt1550 = new Reference(dispMaxAt1550, "s/(nm.km)", "Dispersion Max at 1550", formattedValue);
      }
      double coefficientMinAt1550 = Converter.ExtractDouble(thr.WavelengthThresholds[0].CoefficientMin);
      if (!double.IsNaN(coefficientMinAt1550))
      {
       string formattedValue = Converter.CoefficientConverter(coefficientMinAt1550);
       cd.Thresholds.DispersionCoefficientMinAt1550 = new Reference(coefficientMinAt1550, "s/(nm.km)", "Dispersion Coefficient Min at 1550", formattedValue);
      }
      double coefficientMaxAt1550 = Converter.ExtractDouble(thr.WavelengthThresholds[0].CoefficientMax);
      if (!double.IsNaN(coefficientMaxAt1550))
      {
       string formattedValue = Converter.CoefficientConverter(coefficientMaxAt1550);
       cd.Thresholds.DispersionCoefficientMaxAt1550 = new Reference(coefficientMaxAt1550, "s/(nm.km)", "Dispersion Coefficient Max at 1550", formattedValue);
      }
     }

     // Index 1 is read only when the list holds a second entry.
     if (thr.WavelengthThresholds.Count > 1 && thr.WavelengthThresholds[1] != null)
     {
      double dispMinAtSecondary = Converter.ExtractDouble(thr.WavelengthThresholds[1].DispersionMin);
      if (!double.IsNaN(dispMinAtSecondary))
      {
       string formattedValue = Converter.DispersionConverter(dispMinAtSecondary);
       cd.Thresholds.DispersionMinAtSecondary = new Reference(dispMinAtSecondary, "s/(nm.km)", "Dispersion Min at secondary wavelength", formattedValue);
      }
      double dispMaxAtSecondary = Converter.ExtractDouble(thr.WavelengthThresholds[1].DispersionMax);
      if (!double.IsNaN(dispMaxAtSecondary))
      {
       string formattedValue = Converter.DispersionConverter(dispMaxAtSecondary);
       cd.Thresholds.DispersionMaxAtSecondary = new Reference(dispMaxAtSecondary, "s/(nm.km)", "Dispersion Max at secondary wavelength", formattedValue);
      }
      double coefficientMinAtSecondary = Converter.ExtractDouble(thr.WavelengthThresholds[1].CoefficientMin);
      if (!double.IsNaN(coefficientMinAtSecondary))
      {
       string formattedValue = Converter.CoefficientConverter(coefficientMinAtSecondary);
       cd.Thresholds.DispersionCoefficientMinAtSecondary = new Reference(coefficientMinAtSecondary, "s/(nm.km)", "Dispersion Coefficient Min at secondary wavelength", formattedValue);
      }
      double coefficientMaxAtSecondary = Converter.ExtractDouble(thr.WavelengthThresholds[1].CoefficientMax);
      if (!double.IsNaN(coefficientMaxAtSecondary))
      {
       string formattedValue = Converter.CoefficientConverter(coefficientMaxAtSecondary);
       cd.Thresholds.DispersionCoefficientMaxAtSecondary = new Reference(coefficientMaxAtSecondary, "s/(nm.km)", "Dispersion Coefficient Max at secondary wavelength", formattedValue);
      }
     }
    }

    // These range, slope and Lambda Zero limits sit directly on thr and are read even when
    // WavelengthThresholds is null or empty.
    double dispersionMaxOverAnalysisRange = Converter.ExtractDouble(thr.DispersionMaxOverAnalysisRange);
    if (!double.IsNaN(dispersionMaxOverAnalysisRange))
    {
     string formattedValue = Converter.DispersionConverter(dispersionMaxOverAnalysisRange);
     cd.Thresholds.DispersionMaxOverAnalysisRange = new Reference(dispersionMaxOverAnalysisRange, "s/nm", "Dispersion Max Over AnalysisRange", formattedValue);
    }
    double dispersionMinOverAnalysisRange = Converter.ExtractDouble(thr.DispersionMinOverAnalysisRange);
    if (!double.IsNaN(dispersionMinOverAnalysisRange))
    {
     string formattedValue = Converter.DispersionConverter(dispersionMinOverAnalysisRange);
     cd.Thresholds.DispersionMinOverAnalysisRange = new Reference(dispersionMinOverAnalysisRange, "s/nm", "Dispersion Min Over AnalysisRange", formattedValue);
    }
    double dispersionSlopeMaxAtLambdaZero = Converter.ExtractDouble(thr.DispersionSlopeMaxAtLambdaZero);
    if (!double.IsNaN(dispersionSlopeMaxAtLambdaZero))
    {
     string formattedValue = Converter.DispersionConverter(dispersionSlopeMaxAtLambdaZero);
     cd.Thresholds.DispersionSlopeMaxAtLambdaZero = new Reference(dispersionSlopeMaxAtLambdaZero, "ps/(nm.km)", "Dispersion Slope Max At LambdaZero", formattedValue);
    }
    double dispersionSlopeMinAtLambdaZero = Converter.ExtractDouble(thr.DispersionSlopeMinAtLambdaZero);
    if (!double.IsNaN(dispersionSlopeMinAtLambdaZero))
    {
     string formattedValue = Converter.DispersionConverter(dispersionSlopeMinAtLambdaZero);
     cd.Thresholds.DispersionSlopeMinAtLambdaZero = new Reference(dispersionSlopeMinAtLambdaZero, "ps/(nm.km)", "Dispersion Slope Min At LambdaZero", formattedValue);
    }
    double distpersionSlopeMaxCoefficientAtLambdaZero = Converter.ExtractDouble(thr.DispersionSlopeMaxCoefficientAtLambdaZero);
    if (!double.IsNaN(distpersionSlopeMaxCoefficientAtLambdaZero))
    {
     string formattedValue = Converter.DispersionConverter(distpersionSlopeMaxCoefficientAtLambdaZero);
     cd.Thresholds.DispersionSlopeMaxCoefficientAtLambdaZero = new Reference(distpersionSlopeMaxCoefficientAtLambdaZero, "ps/(nm.km)", "Dispersion Slope Max Coefficient At LambdaZero", formattedValue);
    }

    double distpersionSlopeMinCoefficientAtLambdaZero = Converter.ExtractDouble(thr.DispersionSlopeMinCoefficientAtLambdaZero);
    if (!double.IsNaN(distpersionSlopeMinCoefficientAtLambdaZero))
    {
     string formattedValue = Converter.DispersionConverter(distpersionSlopeMinCoefficientAtLambdaZero);
     cd.Thresholds.DispersionSlopeMinCoefficientAtLambdaZero = new Reference(distpersionSlopeMinCoefficientAtLambdaZero, "ps/(nm.km)", "Dispersion Slope Min Coefficient At LambdaZero", formattedValue);
    }

    // The Lambda Zero limits use the same converter and unit as the measured LambdaZero, so the
    // limit and the value render alike.
    double lambdaZeroMax = Converter.ExtractDouble(thr.LambdaZeroMax);
    if (!double.IsNaN(lambdaZeroMax))
    {
     string formattedValue = Converter.LambdaZeroConverter(lambdaZeroMax);
     cd.Thresholds.LambdaZeroMax = new Reference(lambdaZeroMax, "m", "Lambda Zero Max", formattedValue);
    }

    double lambdaZeroMin = Converter.ExtractDouble(thr.LambdaZeroMin);
    if (!double.IsNaN(lambdaZeroMin))
    {
     string formattedValue = Converter.LambdaZeroConverter(lambdaZeroMin);
     cd.Thresholds.LambdaZeroMin = new Reference(lambdaZeroMin, "m", "Lambda Zero Min", formattedValue);
    }

   }


   // Both stay null unless CD and PMD are both present and the fiber length has a value; see
   // GenerateRgdTable and GenerateGraph.
   cd.RgdDataTable = GenerateRgdTable(sedaData);
   cd.ChromaticDispersionGraphic = GenerateGraph(sedaData);

   return cd;
  }

  /// <summary>
  /// Builds the PMD section and returns an empty PMD when SingleEndedPmd is null. Every field
  /// follows the CD pattern: extract, skip when NaN, format, and attach a verdict, which happens
  /// only for Coefficient, Pmd and PmdSecondOrder.
  /// </summary>
  private static PMD GeneratePMD(SedaData sedaData)
  {
   PMD pmd = new PMD();

   if (sedaData.SingleEndedPmd != null)
   {
    pmd.Verdict = KernosStatusToCoreVerdict(sedaData.SingleEndedPmd.State);

    // pmd/FiberType
    if (sedaData.SingleEndedPmd.FiberCouplingType != null)
     pmd.FiberType = sedaData.SingleEndedPmd.FiberCouplingType.ToString();

    // pmd/ApdTemperature
    double apdTemperature = Converter.ExtractDouble(sedaData.SingleEndedPmd.ApdTemperature);
    if (!double.IsNaN(apdTemperature))
    {
     string formattedValue = Converter.TemperatureConverter(apdTemperature);
     pmd.ApdTemperature = new Reference(apdTemperature, "°C", "", formattedValue);
    }

    // pmd/Bandwidth
    double bandwidth = Converter.ExtractDouble(sedaData.SingleEndedPmd.Bandwidth);
    if (!double.IsNaN(bandwidth))
    {
     // Bandwidth is formatted with WavelengthConverter and carries an empty unit string.
     string formattedValue = Converter.WavelengthConverter(bandwidth, 0);
     pmd.Bandwidth = new Reference(bandwidth, "", "Bandwidth", formattedValue);
    }

    // pmd/Coefficient
    double coefficient = Converter.ExtractDouble(sedaData.SingleEndedPmd.Coefficient);
    if (!double.IsNaN(coefficient))
    {
     string formattedValue = Converter.PmdCoefficientConverter(coefficient);
     Verdict verdict = KernosStatusToCoreVerdict(sedaData.SingleEndedPmd.CoefficientState);
     pmd.Coefficient = new Reference(coefficient, "s/√m", "Coefficient", formattedValue, verdict);
    }

    // pmd/FrequencyStart
    double frequencyStart = Converter.ExtractDouble(sedaData.SingleEndedPmd.FrequencyStart);
    if (!double.IsNaN(frequencyStart))
    {
     // The start frequency fills StopWavelength and the stop frequency fills StartWavelength,
     // since a higher frequency means a shorter wavelength. The stored value stays in THz; only
     // the formatted text is converted to nm, with two decimals.
     string formattedValue = Converter.FromTo(frequencyStart, Unit.THz, Unit.nm, 2);
     pmd.StopWavelength = new Reference(frequencyStart, Unit.THz.ToString(), "Stop Wavelength", formattedValue);
    }

    // pmd/FrequencyStop
    double frequencyStop = Converter.ExtractDouble(sedaData.SingleEndedPmd.FrequencyStop);
    if (!double.IsNaN(frequencyStop))
    {
     string formattedValue = Converter.FromTo(frequencyStop, Unit.THz, Unit.nm, 2);
     pmd.StartWavelength = new Reference(frequencyStop, Unit.THz.ToString(), "Start Wavelength", formattedValue);
    }

    // pmd/GainMode
    double gainMode = Converter.ExtractDoubleParanoidMode(sedaData.SingleEndedPmd.GainMode);
    // GainMode alone is read through ExtractDoubleParanoidMode; every other PMD value uses
    // ExtractDouble.
    if (!double.IsNaN(gainMode))
    {
     // string.Format with "{0}" applies no rounding and uses the current culture. The other plain
     // numeric fields below are written the same way.
     string formattedValue = string.Format("{0}", gainMode);
     pmd.GainMode = new Reference(gainMode, "", "Gain Mode", formattedValue);
    }

    // pmd/InternalModuleReflection
    double internalModuleReflection = Converter.ExtractDouble(sedaData.SingleEndedPmd.InternalModuleReflection);
    if (!double.IsNaN(internalModuleReflection))
    {
     string formattedValue = string.Format("{0}", internalModuleReflection);
     pmd.InternalModuleReflection = new Reference(internalModuleReflection, "", "Internal Module Reflection", formattedValue);
    }

    // pmd/ModuleTemperature
    double moduleTemperature = Converter.ExtractDouble(sedaData.SingleEndedPmd.ModuleTemperature);
    if (!double.IsNaN(moduleTemperature))
    {
     string formattedValue = Converter.TemperatureConverter(moduleTemperature);
     pmd.ModuleTemperature = new Reference(moduleTemperature, "°C", "Module Temperature", formattedValue);
    }

    // pmd/NormalizationExponent
    double normalizationExponent = Converter.ExtractDouble(sedaData.SingleEndedPmd.NormalizationExponent);
    if (!double.IsNaN(normalizationExponent))
    {
     string formattedValue = string.Format("{0}", normalizationExponent);
     pmd.NormalizationExponent = new Reference(normalizationExponent, "", "Normalization Exponent", formattedValue);
    }

    // pmd/PeakToAsePowerRatio
    double peakToAsePowerRatio = Converter.ExtractDouble(sedaData.SingleEndedPmd.PeakToAsePowerRatio);
    if (!double.IsNaN(peakToAsePowerRatio))
    {
     string formattedValue = string.Format("{0}", peakToAsePowerRatio);
     pmd.PeakToAsePowerRatio = new Reference(peakToAsePowerRatio, "", "Peak to Ase Power Ratio", formattedValue);
    }

    // pmd/Pmd
    double pmdValue = Converter.ExtractDouble(sedaData.SingleEndedPmd.Pmd);
    if (!double.IsNaN(pmdValue))
    {
     string formattedValue = Converter.PmdConverter(pmdValue);
     Verdict verdict = KernosStatusToCoreVerdict(sedaData.SingleEndedPmd.PmdState);
     pmd.Pmd = new Reference(pmdValue, "s", "PMD", formattedValue, verdict);
    }

    // pmd/PmdSecondOrder
    double pmdSecondOrder = Converter.ExtractDouble(sedaData.SingleEndedPmd.PmdSecondOrder);
    if (!double.IsNaN(pmdSecondOrder))
    {
     string formattedValue = Converter.PmdSecondOrderConverter(pmdSecondOrder);
     Verdict verdict = KernosStatusToCoreVerdict(sedaData.SingleEndedPmd.PmdSecondOrderState);
     pmd.PmdSecondOrder = new Reference(pmdSecondOrder, "s/nm", "PMD, 2nd order", formattedValue, verdict);
    }


    // pmd/Pulse
    double pulse = Converter.ExtractDouble(sedaData.SingleEndedPmd.Pulse);
    if (!double.IsNaN(pulse))
    {
     string formattedValue = Converter.WavelengthConverter(pulse, 2);
     // The pulse is formatted with two decimals; the range bounds below use none.
     pmd.Pulse = new Reference(pulse, "m", "Pulse", formattedValue);
    }

    // pmd/RangeStart
    double rangeStart = Converter.ExtractDouble(sedaData.SingleEndedPmd.RangeStart);
    if (!double.IsNaN(rangeStart))
    {
     string formattedValue = Converter.WavelengthConverter(rangeStart, 0);
     pmd.RangeStart = new Reference(rangeStart, "m", "Range Start", formattedValue);
    }

    // pmd/RangeEnd
    double rangeEnd = Converter.ExtractDouble(sedaData.SingleEndedPmd.RangeEnd);
    if (!double.IsNaN(rangeEnd))
    {
     string formattedValue = Converter.WavelengthConverter(rangeEnd, 0);
     pmd.RangeEnd = new Reference(rangeEnd, "m", "Range End", formattedValue);
    }

    // pmd/RepetitionPeriod
    double repetitionPeriod = Converter.ExtractDouble(sedaData.SingleEndedPmd.RepetitionPeriod);
    if (!double.IsNaN(repetitionPeriod))
    {
     string formattedValue = string.Format("{0}", repetitionPeriod);
     pmd.RepetitionPeriod = new Reference(repetitionPeriod, "", "Repetition Period", formattedValue);
    }

    // pmd/SettingStopWavelength
    double settingFrequencyStart = Converter.ExtractDouble(sedaData.SingleEndedPmd.SettingFrequencyStart);
    if (!double.IsNaN(settingFrequencyStart))
    {
     // The same start/stop crossover as FrequencyStart and FrequencyStop: the setting start
     // frequency fills SettingStopWavelength and the stop fills SettingStartWavelength. Here the
     // value is labelled "m" and formatted with WavelengthConverter.
     string formattedValue = Converter.WavelengthConverter(settingFrequencyStart, 0);
     pmd.SettingStopWavelength = new Reference(settingFrequencyStart, "m", "Setting Stop Wavelength", formattedValue);
    }

    // pmd/SettingStartWavelength
    double settingFrequencyStop = Converter.ExtractDouble(sedaData.SingleEndedPmd.SettingFrequencyStop);
    if (!double.IsNaN(settingFrequencyStop))
    {
     string formattedValue = Converter.WavelengthConverter(settingFrequencyStop, 0);
     pmd.SettingStartWavelength = new Reference(settingFrequencyStop, "m", "Setting Start Wavelength", formattedValue);
    }

    // pmd/StokesWeightFactor
    double stokesWeightFactor = Converter.ExtractDouble(sedaData.SingleEndedPmd.StokesWeightFactor);
    if (!double.IsNaN(stokesWeightFactor))
    {
     string formattedValue = string.Format("{0}", stokesWeightFactor);
     pmd.StokesWeightFactor = new Reference(stokesWeightFactor, "m", "Stokes Weight Factor", formattedValue);
    }

    // pmd/TbfTemperature
    double tbfTemperature = Converter.ExtractDouble(sedaData.SingleEndedPmd.TbfTemperature);
    if (!double.IsNaN(tbfTemperature))
    {
     string formattedValue = Converter.TemperatureConverter(tbfTemperature);
     pmd.TbfTemperature = new Reference(tbfTemperature, "°C", "Tbf Temperature", formattedValue);
    }

    // pmd/TimeFromLaserToOutputConnector
    double timeFromLaserToOutputConnector = Converter.ExtractDouble(sedaData.SingleEndedPmd.TimeFromLaserToOutputConnector);
    if (!double.IsNaN(timeFromLaserToOutputConnector))
    {
     string formattedValue = string.Format("{0}", timeFromLaserToOutputConnector);
     pmd.TimeFromLaserToOutputConnector = new Reference(timeFromLaserToOutputConnector, "", "Time From Laser to Output Connector", formattedValue);
    }

    // pmd/TimeToOutputConnector
    double timeToOutputConnector = Converter.ExtractDouble(sedaData.SingleEndedPmd.TimeToOutputConnector);
    if (!double.IsNaN(timeToOutputConnector))
    {
     string formattedValue = string.Format("{0}", timeToOutputConnector);
     pmd.TimeToOutputConnector = new Reference(timeToOutputConnector, "", "Time to Output Connector", formattedValue);
    }

    // pmd/TimeToOutputConnectorPy
    double timeToOutputConnectorPy = Converter.ExtractDouble(sedaData.SingleEndedPmd.TimeToOutputConnectorPy);
    if (!double.IsNaN(timeToOutputConnectorPy))
    {
     string formattedValue = string.Format("{0}", timeToOutputConnectorPy);
     pmd.TimeToOutputConnectorPy = new Reference(timeToOutputConnectorPy, "", "Time to Output ConnectorPy", formattedValue);
    }

    // pmd/TypicalAnalogGain
    double typicalAnalogGain = Converter.ExtractDouble(sedaData.SingleEndedPmd.TypicalAnalogGain);
    if (!double.IsNaN(typicalAnalogGain))
    {
     string formattedValue = string.Format("{0}", typicalAnalogGain);
     pmd.TypicalAnalogGain = new Reference(typicalAnalogGain, "", "Typical Analog Gain", formattedValue);
    }

    // pmd/TypicalApdGain
    double typicalApdGain = Converter.ExtractDouble(sedaData.SingleEndedPmd.TypicalApdGain);
    if (!double.IsNaN(typicalApdGain))
    {
     string formattedValue = string.Format("{0}", typicalApdGain);
     pmd.TypicalApdGain = new Reference(typicalApdGain, "", "Typical Apd Gain", formattedValue);
    }

    // pmd/WattPerLsb
    double wattPerLsb = Converter.ExtractDouble(sedaData.SingleEndedPmd.WattPerLsb);
    if (!double.IsNaN(wattPerLsb))
    {
     string formattedValue = string.Format("{0}", wattPerLsb);
     pmd.WattPerLsb = new Reference(wattPerLsb, "watt", "Watt Per Lsb", formattedValue);
    }

    //Thresholds from PMD
    PmdThresholds thr = sedaData.SingleEndedPmd.Thresholds;

    // Same naming rule as the CD thresholds. A null thr or a None name exports only the name, and
    // inside the limit block thr is non-null.
    pmd.Thresholds = new PmdThreshold();
    ThresholdFiberType standard = thr?.Name ?? ThresholdFiberType.None;
    if (standard == ThresholdFiberType.G_652_D)
    {
     pmd.Thresholds.Name = "Typical (G.652.D)";
    }
    else
    {
     pmd.Thresholds.Name = standard.ToString();
    }

    if (standard != ThresholdFiberType.None)
    {
     if (thr.Standard.HasValue)
     {
      pmd.Thresholds.Standard = thr.Standard.Value;
     }

     double pmdMax = Converter.ExtractDouble(thr.PmdMax);
     if (!double.IsNaN(pmdMax))
     {
      string formattedValue = Converter.PmdConverter(pmdMax);
      pmd.Thresholds.PmdMax = new Reference(pmdMax, "s", "PMD Max", formattedValue);
     }

     double coefficientMax = Converter.ExtractDouble(thr.PmdCoefficientMax);
     if (!double.IsNaN(coefficientMax))
     {
      // The coefficient limit uses its own formatter and the ps/√km unit, while the measured
      // Coefficient is labelled s/√m.
      string formattedValue = Converter.PmdThresholdsCoefficient(coefficientMax);
      pmd.Thresholds.PmdCoefficientMax = new Reference(coefficientMax, "ps/√km", "PMD Coefficient Max", formattedValue);
     }
    }

   }

   return pmd;
  }

  /// <summary>
  /// Recompute the Dispersion over analysis range (min and max values)
  /// </summary>
  /// <param name="sedaData"></param>
  internal static void RecomputeDispersionOverAnalysisRange(SedaData sedaData)
  {
   // Requires the fit type and both analysis range bounds to be set, since their values are read
   // directly. The passed measurement is changed in place; a null measurement or a missing CD
   // section leaves it untouched.
   if (sedaData != null && sedaData.SingleEndedCD != null)
   {
    double[] coarseX, coarseY, fitX;
    double fitValue, minV, maxV;

    CDGraphTools.RecomputeFit(sedaData.SingleEndedCD.Fit.Type.Value, sedaData.SingleEndedCD.Fit.Coefficients, sedaData.SingleEndedCD.AnalysisRangeFirstWavelength.Value, sedaData.SingleEndedCD.AnalysisRangeLastWavelength.Value, 1e-09, out coarseX, out coarseY, out fitX, out fitValue, out minV, out maxV, 1.55e-06, false);

    // The raw extremes are stored first, so MinimumDispersionValue and MaximumDispersionValue keep
    // their own values before maxV may be replaced.
    sedaData.SingleEndedCD.MaximumDispersionValue = maxV;
    sedaData.SingleEndedCD.MinimumDispersionValue = minV;

    // assign the maximum dispersion value regardless of sign
    if (Math.Abs(minV) > maxV)
    {
     // Example: minV = -5 and maxV = 3 gives MaximumDispersion = -5, while minV = -2 and maxV = 3
     // keeps 3. The test compares the magnitude of minV with maxV itself.
     maxV = minV;
    }

    sedaData.SingleEndedCD.MaximumDispersion = maxV;
   }
  }


  #region Common Generate Methods
  /// <summary>
  /// Type is always "CD/PMD". SubType is left unset when neither CD nor PMD is present.
  /// </summary>
  private static MeasurementBase GenerateMeasurementBase(SedaData sedaData)
  {
   MeasurementBase mb = new MeasurementBase();
   mb.Type = "CD/PMD";
   if (sedaData.SingleEndedCD != null && sedaData.SingleEndedPmd == null)
    mb.SubType = "CD";
   else if (sedaData.SingleEndedCD == null && sedaData.SingleEndedPmd != null)
    mb.SubType = "PMD";
   else if (sedaData.SingleEndedCD != null && sedaData.SingleEndedPmd != null)
    mb.SubType = "CDPMD";

   return mb;
  }


  /// <summary>
  /// Returns a table only when CD and PMD both exist and the fiber length has a value; a CD-only or
  /// PMD-only measurement gets null.
  /// </summary>
  private static Com.Dorlerex.Models.SedaX.Measurement.CD.RgdDataTable GenerateRgdTable(SedaData sedaData)
  {
   if (sedaData.SingleEndedCD != null && sedaData.SingleEndedPmd != null)
   {
    if (sedaData != null && sedaData.FiberLength.HasValue)
    {
     return (new Com.Dorlerex.Models.SedaX.Measurement.CD.RgdDataTable(sedaData));
    }
   }

   return null;
  }

  /// <summary>
  /// Same condition as GenerateRgdTable; ForceBase64Graph is passed to the Graph constructor.
  /// </summary>
  private static Com.Dorlerex.Models.SedaX.Measurement.CD.Graph GenerateGraph(SedaData sedaData)
  {
   if (sedaData.SingleEndedCD != null && sedaData.SingleEndedPmd != null)
   {
    if (sedaData != null && sedaData.FiberLength.HasValue)
    {
     return new Com.Dorlerex.Models.SedaX.Measurement.CD.Graph(sedaData, ForceBase64Graph);
    }
   }

   return null;
  }

  /// <summary>
  /// Returns a Context with empty job and test IDs and JobSource.Unknown; it reads nothing from the
  /// measurement.
  /// </summary>
  [Obsolete("To do: This method must be feed with data from Exchange")]
  private static Context GenerateContext()
  {
   return new Context()
   {
    JobId = "",
    Source = JobSource.Unknown,
    TestId = "",
   };
  }

  /// <summary>
  /// The locations direction is fixed to A to B; the fiber type is set only when physical fiber
  /// characteristics exist.
  /// </summary>
  private static FiberInformation GenerateFiberInformation(SedaData sedaData)
  {
   FiberInformation fiberInformation = new FiberInformation();
   fiberInformation.LocationsDirection = Com.Dorlerex.Models.Core.LocationsDirection.AtoB;
   if (sedaData.PhysicalFiberCharacteristic != null)
   {
    fiberInformation.Type = sedaData.PhysicalFiberCharacteristic.FiberTypes.ToString();
   }
   return fiberInformation;
  }

  /// <summary>
  /// Scores each measurement: Pass 2.5, Fail 2, OutOfMeasuredRange 1.5, and 0 for None, Failure,
  /// Unknown or any unlisted state. With both measurements the scores add, so CD Pass plus PMD Fail
  /// gives "4.5". With only one, its score doubles, so CD Pass alone gives "5.0". With neither, the
  /// result is "0.0". F1 uses the current culture.
  /// </summary>
  private static string GenerateGlobalStarRating(SedaData sedaData)
  {
   double cdValue = 0;
   double pmdValue = 0;

   if (sedaData.SingleEndedCD != null)
   {
    switch (sedaData.SingleEndedCD.State)
    {
     case MeasureState.None:
      cdValue = 0;
      break;
     case MeasureState.OutOfMeasuredRange:
      cdValue = 1.5;
      break;
     case MeasureState.Pass:
      cdValue = 2.5;
      break;
     case MeasureState.Fail:
      cdValue = 2;
      break;
     case MeasureState.Failure:
      cdValue = 0;
      break;
     case MeasureState.Unknown:
      cdValue = 0;
      break;
    }
   }

   if (sedaData.SingleEndedPmd != null)
   {
    switch (sedaData.SingleEndedPmd.State)
    {
     case MeasureState.None:
      pmdValue = 0;
      break;
     case MeasureState.OutOfMeasuredRange:
      pmdValue = 1.5;
      break;
     case MeasureState.Pass:
      pmdValue = 2.5;
      break;
     case MeasureState.Fail:
      pmdValue = 2;
      break;
     case MeasureState.Failure:
      pmdValue = 0;
      break;
     case MeasureState.Unknown:
      pmdValue = 0;
      break;
    }
   }

   if (sedaData.SingleEndedPmd != null && sedaData.SingleEndedCD != null)
   {
    return (cdValue + pmdValue).ToString("F1");
   }
   else if (sedaData.SingleEndedPmd != null && sedaData.SingleEndedCD == null)
   {
    return (pmdValue * 2).ToString("F1");
   }
   else if (sedaData.SingleEndedPmd == null && sedaData.SingleEndedCD != null)
   {
    return (cdValue * 2).ToString("F1");
   }
   else
   {
    return "0.0";
   }
  }

  /// <summary>
  /// All verdicts derived from GlobalState pass through here, so the envelope, general information
  /// and standards share one mapping.
  /// </summary>
  private static Verdict GenerateGlobalVerdict(SedaData sedaData)
  {
   return KernosStatusToCoreVerdict(sedaData.GlobalState);
  }

  /// <summary>
  /// A null state maps to None. Pass and Failure produce Pass and Fail, as do the PMD's graded Passed
  /// and Failed. None, OutOfMeasuredRange, Fail and Unknown all become Warning, so a Fail state
  /// reports as Warning and not Fail; so does the PMD's Alarm, a value past its limit by no more
  /// than the measurement's uncertainty (as CD grades its Warning).
  /// </summary>
  private static Verdict KernosStatusToCoreVerdict(MeasureState? state)
  {
   if (state == null)
    return Verdict.None;
   // A state value outside the listed cases keeps this initial None.
   Verdict singleEndedCdVerdict = Verdict.None;
   switch (state.Value)
   {
    case MeasureState.None:
    case MeasureState.OutOfMeasuredRange:
    case MeasureState.Fail:
    case MeasureState.Unknown:
    case MeasureState.Alarm:
     singleEndedCdVerdict = Verdict.Warning;
     break;
    case MeasureState.Pass:
    case MeasureState.Passed:
     singleEndedCdVerdict = Verdict.Pass;
     break;
    case MeasureState.Failure:
    case MeasureState.Failed:
     singleEndedCdVerdict = Verdict.Fail;
     break;
   }

   return singleEndedCdVerdict;
  }

  /// <summary>
  /// Only unit A is described; UnitB is always null.
  /// </summary>
  private static Hardware GenerateHardware(SedaData sedaData)
  {
   return new Hardware
   {
    UnitA = GenerateUnitInfo(sedaData.UnitA),
    UnitB = null
   };
  }

  /// <summary>
  /// A null unit yields an empty UnitInfo. Otherwise the port count is fixed at 1, the
  /// manufacturing date is left null, and the calibration date is converted only when present.
  /// </summary>
  private static UnitInfo GenerateUnitInfo(UnitInformation unit)
  {
   UnitInfo unitInfo = new UnitInfo();

   if (unit != null)
   {
    unitInfo.SerialNumber = unit.SerialNumber;
    unitInfo.NumberOfOutputPorts = 1;
    unitInfo.ManufacturingDate = null;
    unitInfo.ModelName = unit.ModelName;
    if (unit.LastCalibrationDate != null && unit.LastCalibrationDate != null)
    {
     unitInfo.LastCalibrationDate = Converter.DateTimeToIso8600DateTime(unit.LastCalibrationDate.Value);
    }
   }
   return unitInfo;
  }

  /// <summary>
  /// Every text goes through ForceUtf8. A missing JobInformation passes null for the customer,
  /// company and job fields, and Frame is a fixed value.
  /// </summary>
  private static Identification GenerateIdentification(SedaData sedaData)
  {
   return new Identification
   {
    CustomerName = Converter.ForceUtf8(sedaData.JobInformation?.CustomerName),
    Comment = Converter.ForceUtf8(sedaData.Comment),
    Frame = "FTBx",
    CompanyName = Converter.ForceUtf8(sedaData.JobInformation?.CompanyName),
    JobId = Converter.ForceUtf8(sedaData.JobInformation?.Id),
    OperatorA = Converter.ForceUtf8(sedaData.OperatorA),
    OperatorB = Converter.ForceUtf8(sedaData.OperatorB)
   };
  }

  /// <summary>
  /// Copies the GPS fields when a position exists; without one, the timestamp is DateTime.MinValue
  /// and the coordinates stay unset. Relative accuracy is Undetermined and the source is
  /// MeasurementSite in both cases.
  /// </summary>
  private static GeolocationDetails GenerateGeolocationDetails(SedaData sedaData)
  {
   GeolocationDetails geolocationDetails = new GeolocationDetails();
   if (sedaData.GeoPosition != null)
   {
    geolocationDetails.Altitude = sedaData.GeoPosition.Altitude;
    geolocationDetails.HorizontalAccuracy = sedaData.GeoPosition.HorizontalAccuracy;
    geolocationDetails.Latitude = sedaData.GeoPosition.Latitude;
    geolocationDetails.Longitude = sedaData.GeoPosition.Longitude;
    geolocationDetails.RelativeAccuracy = GpsAccuracy.Undetermined;
    geolocationDetails.TakenFrom = QualitativeLocation.MeasurementSite;
    geolocationDetails.VerticalAccuracy = sedaData.GeoPosition.VerticalAccuracy;
   }
   else
   {
    geolocationDetails.RelativeAccuracy = GpsAccuracy.Undetermined;
    geolocationDetails.TakenFrom = QualitativeLocation.MeasurementSite;
    geolocationDetails.Timestamp = DateTime.MinValue;
   }
   return geolocationDetails;
  }

  /// <summary>
  /// Every identifier uses level 1. Cable ID and Fiber ID are added only when the custom ID list is
  /// null or empty; otherwise the custom IDs take their place. Location A and Location B come last,
  /// from FiberInformation, in both cases.
  /// </summary>
  private static Identifier[] GenerateIdentifiers(SedaData sedaData)
  {
   int level = 1;
   List<Identifier> identifiers = new List<Identifier>();

   if (sedaData.CustomIDList == null || sedaData.CustomIDList.Count == 0)
   {
    if (!string.IsNullOrEmpty(sedaData.CableInformation?.Id))
    {
     Identifier i = new Identifier()
     {
      Level = level,
      Name = "Cable ID",
      Value = Converter.ForceUtf8(sedaData.CableInformation?.Id),
     };
     identifiers.Add(i);
    }

    // FiberInformation is read here with the null-conditional used for the locations
    // below.
    if (!string.IsNullOrEmpty(sedaData.FiberInformation?.Id))
    {
     Identifier i = new Identifier()
     {
      Level = level,
      Name = "Fiber ID",
      Value = Converter.ForceUtf8(sedaData.FiberInformation.Id),
     };
     identifiers.Add(i);
    }
   }
   else
   {
    // Example: custom IDs "Route", "location a" and "Location B" produce only "Route" here. The
    // two locations are then added from FiberInformation if they are set there.
    foreach (CustomID c in sedaData.CustomIDList)
    {
     // Location A and Location B are added below from the fiber information,
     // so they are skipped here
     if ((c.Name.Equals("Location A", StringComparison.OrdinalIgnoreCase) == false) &&
   (c.Name.Equals("Location B", StringComparison.OrdinalIgnoreCase) == false))
     {
      Identifier i = new Identifier()
      {
       Level = level,
       Name = Converter.ForceUtf8(c.Name),
       Value = Converter.ForceUtf8(c.Value)
      };
      identifiers.Add(i);
     }
    }
   }

   // A location that exists only as a custom ID, with no FiberInformation value, does not appear
   // in the output.
   if (!string.IsNullOrEmpty(sedaData.FiberInformation?.LocationA))
   {
    Identifier i = new Identifier()
    {
     Level = level,
     Name = "Location A",
     Value = Converter.ForceUtf8(sedaData.FiberInformation?.LocationA)
    };
    identifiers.Add(i);
   }

   if (!string.IsNullOrEmpty(sedaData.FiberInformation?.LocationB))
   {
    Identifier i = new Identifier()
    {
     Level = level,
     Name = "Location B",
     Value = Converter.ForceUtf8(sedaData.FiberInformation?.LocationB)
    };
    identifiers.Add(i);
   }

   return identifiers.ToArray();
  }


  /// <summary>
  /// Treats the whole fiber as the link. The length is rounded to whole metres, so 10234.6 becomes
  /// "10235 m", and it is paired with the global verdict and a fixed Completed status.
  /// </summary>
  [Obsolete("CompletionStatus is not working properly. The concept of Linkresult does not exist in SEDA, so LinkResult = Total Fiber result")]
  private static LinkResults GenerateLinkResults(SedaData sedaData)
  {
   LinkResults linkResults = new LinkResults();

   double fiberLengthInMeter = Converter.ExtractDouble(sedaData.FiberLength);
   linkResults.Length = Math.Round(fiberLengthInMeter, 0).ToString(CultureInfo.InvariantCulture) + " m";
   linkResults.LengthVerdict = GenerateGlobalVerdict(sedaData);
   linkResults.CompletionStatus = CompletionStatus.Completed;

   return linkResults;
  }

  /// <summary>
  /// Returns null when the global verdict is Untested; otherwise it wraps the entries from
  /// GenerateThresholdPerWL.
  /// </summary>
  private static LinkThresholds GenerateLinkThresholds(SedaData sedaData)
  {
   if (GenerateGlobalVerdict(sedaData) == Verdict.Untested)
    return null;

   return new LinkThresholds()
   {
    ThresholdsPerWavelength = GenerateThresholdPerWL(sedaData)
   };
  }

  /// <summary>
  /// Builds a single entry. The wavelength is the CD acquisition start, or the PMD range start when
  /// there is no CD, converted from metres to nanometres and rounded, so 1.53e-06 m becomes "1530
  /// nm". With neither measurement it stays 0 and reads "0 nm".
  /// </summary>
  private static ThresholdPerWL[] GenerateThresholdPerWL(SedaData sedaData)
  {
   List<ThresholdPerWL> perWl = new List<ThresholdPerWL>();

   double wavelength = 0;
   if (sedaData.SingleEndedCD != null)
   {
    wavelength = Converter.ExtractDouble(sedaData.SingleEndedCD.AcquisitionRangeFirstWavelength);
   }
   else if (sedaData.SingleEndedPmd != null)
   {
    wavelength = Converter.ExtractDouble(sedaData.SingleEndedPmd.RangeStart);
   }
   wavelength = Convert.ToUnit(wavelength, Unit.m, Unit.nm);

   ThresholdPerWL wl = new ThresholdPerWL();
   wl.Wavelength = string.Format("{0} nm", Math.Round(wavelength, 0));
   wl.MaximumLinkLoss = GenerateLinkLossThreshold(sedaData);
   // Maximum and minimum each get their own object from the same generator, so they hold equal
   // values.
   wl.MinimumLinkLoss = GenerateLinkLossThreshold(sedaData);
   perWl.Add(wl);

   return perWl.ToArray();
  }

  /// <summary>
  /// When neither measurement is present, the threshold is marked not applicable up front.
  /// </summary>
  private static LinkLossThreshold GenerateLinkLossThreshold(SedaData sedaData)
  {
   LinkLossThreshold lli = new LinkLossThreshold();

   double maxDispersionCoefficient = double.NaN;

   if (sedaData.SingleEndedCD == null && sedaData.SingleEndedPmd == null)
   {
    lli.Applicable = false;
   }

   if (!double.IsNaN(maxDispersionCoefficient))
   {
    // Scales the coefficient by the ratio of one ps/nm in Unit.s2 to one metre in nanometres, then
    // writes it with two decimals in the invariant culture.
    double ps_per_nm_value = Convert.ToUnit(1, Unit.ps_per_nm, Unit.s2);
    double maximumValue = maxDispersionCoefficient * (ps_per_nm_value / Convert.ToUnit(1, Unit.m, Unit.nm));
    lli.Fail = maximumValue.ToString("F2", CultureInfo.InvariantCulture) + " ps/nm";
   }
   else
   {
    // Without a coefficient, the threshold is marked not applicable and given a fail text of "0.00
    // ps/nm".
    lli.Applicable = false;
    lli.Fail = "0.00 ps/nm";
   }

   return lli;
  }

  /// <summary>
  /// The tags are fixed and do not depend on the measurement: CD, PMD, Graph and RgdDataTable are
  /// optional, CD/PMD is required, and RgdDataCollection is excluded.
  /// </summary>
  private static Reporting GenerateReporting(SedaData sedaData)
  {
   Reporting r = new Reporting();
   r.OptionalTags = new string[] { "CD", "PMD", "Graph", "RgdDataTable" };
   r.RequiredTags = new string[] { "CD/PMD" };
   r.ExcludedTags = new string[] { "RgdDataCollection" };
   return r;
  }

  /// <summary>
  /// Always returns a one-element array named "Undefined" that carries the global verdict.
  /// </summary>
  private static StandardInfo[] GenerateStandardInfo(SedaData sedaData)
  {
   StandardInfo singleStandard = new StandardInfo();
   singleStandard.Verdict = GenerateGlobalVerdict(sedaData);
   singleStandard.Name = "Undefined";

   List<StandardInfo> standards = new List<StandardInfo>() { singleStandard };
   return standards.ToArray();
  }
  #endregion
 }
}
