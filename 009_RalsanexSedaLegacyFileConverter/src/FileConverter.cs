/*
 * Turns a legacy optical measurement file into the SedaData model, and can serialize that model to
 * XML or JSON or write it out as a new file. LoadFile drives the read path: Load checks the path
 * and reads OpticalData, then Convert copies the first chromatic-dispersion measure and the first
 * PMD measure into a fresh SedaData, using the private Get helpers for nested objects and
 * thresholds. ConvertToXml and ConvertToJson chain LoadFile with ToXml or ToJson, and SaveFile
 * stores a SedaData under a ".cdpmdx" path. No state is kept between calls. Apart from the public
 * Convert, which can throw, the entry points catch failures and report them as null, an empty
 * string or false.
 */
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using System;
using System.IO;
using System.Xml.Serialization;

namespace Ralsanex.Seda.LegacyFileConverter
{
    public static class FileConverter
    {
        /// <summary>
        /// Returns null both when the file cannot be read and when its content cannot be converted,
        /// so callers cannot tell the two cases apart.
        /// </summary>
        public static SedaData LoadFile(string AbsoluteFilePath)
        {
            OpticalData otdrData = Load(AbsoluteFilePath);
            if (otdrData == null)
            {
                return null;
            }
            // Convert is guarded here because it throws on unexpected content. For example, if the
            // first CD measure is not a SingleEndedCD, the "as" cast yields null and the next
            // member access throws NullReferenceException, which this catch turns into null.
            try
            {
                return Convert(otdrData);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true only when the storage call completes without an exception and a file is
        /// then present at the validated path.
        /// </summary>
        internal static bool SaveFile(SedaData sedaData, string AbsoluteFilePath)
        {
            // The path is replaced by the validator's result, so the extension check and the save
            // both use the returned path, not the argument. The flag passed here is false, while
            // Load passes true.
            AbsoluteFilePath = Json.JsonEngine.FilePathValidator(AbsoluteFilePath, false);

            // Rejects a missing path, a null model or any extension other than ".cdpmdx" before
            // any storage object is created. The extension check ignores case, so ".CDPMDX" is
            // accepted.
            if (string.IsNullOrEmpty(AbsoluteFilePath) || sedaData == null || !AbsoluteFilePath.EndsWith(".cdpmdx", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            try
            {
                // The using block disposes the storage object whether the save succeeds or throws;
                // any exception then falls through to the catch and gives false.
                using (SedaStorage sedaStorage = new SedaStorage())
                {
                    // overwrite: true means an existing file at the same path is replaced rather
                    // than treated as an error.
                    sedaStorage.Seda.SaveSedaMeasurement(sedaData, AbsoluteFilePath, overwrite: true);
                }

                // Success is judged by the file being present after the call, not by a return
                // value from SaveSedaMeasurement.
                return File.Exists(AbsoluteFilePath);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gives null when loading or conversion fails, but an empty string when only XML
        /// serialization fails, so callers must test for both.
        /// </summary>
        internal static string ConvertToXml(string AbsoluteFilePath)
        {
            SedaData sedaData = LoadFile(AbsoluteFilePath);
            if (sedaData == null)
            {
                return null;
            }

            return ToXml(sedaData);
        }

        /// <summary>
        /// Unlike ConvertToXml, both a load failure and a serialization failure give null here.
        /// </summary>
        internal static string ConvertToJson(string AbsoluteFilePath)
        {
            SedaData sedaData = LoadFile(AbsoluteFilePath);
            if (sedaData == null)
            {
                return null;
            }

            return ToJson(sedaData);
        }

        /// <summary>
        /// Reads the legacy measurement without converting it and gives null for any rejected path
        /// or read failure.
        /// </summary>
        private static OpticalData Load(string AbsoluteFilePath)
        {
            AbsoluteFilePath = Json.JsonEngine.FilePathValidator(AbsoluteFilePath, true);

            // The checks short-circuit in order, so File.Exists is never called with an empty
            // path. ".cdpmd" is matched without regard to case, and a ".cdpmdx" path written by
            // SaveFile does not end with it, so Load rejects such a path.
            if (string.IsNullOrEmpty(AbsoluteFilePath) || !File.Exists(AbsoluteFilePath) || !AbsoluteFilePath.EndsWith(".cdpmd", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            try
            {
                OpticalData legacyMeasure = Otdr.SedaStorage.Load(AbsoluteFilePath);
                return legacyMeasure;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a new SedaData whose PhysicalFiberCharacteristic always exists, then fills it
        /// from the first CD measure and the first PMD measure when present. With a null
        /// opticalData, or with both lists empty, the result holds only that empty
        /// PhysicalFiberCharacteristic and the SedaData defaults. Entries after index 0 in either
        /// list are ignored.
        /// </summary>
        public static SedaData Convert(OpticalData opticalData)
        {
            SedaData NewSedaData = new SedaData
            {
                PhysicalFiberCharacteristic = new PhysicalFiberCharacteristics()
            };

            if (opticalData?.CDMeasures != null && opticalData?.CDMeasures.Count > 0)
            {
                // The "as" cast gives null for any other measure type, and the member accesses
                // below then throw; callers such as LoadFile catch this.
                Otdr.CD.SingleEndedCD LegacySingleEndedCD = opticalData.CDMeasures[0] as Otdr.CD.SingleEndedCD;

                if (NewSedaData.SingleEndedCD == null)
                {
                    NewSedaData.SingleEndedCD = new SingleEndedCD();
                }

                NewSedaData.CableInformation = GetCableInformation(LegacySingleEndedCD.CableInformation);
                NewSedaData.Comment = LegacySingleEndedCD.Comment;
                NewSedaData.Converter = LegacySingleEndedCD.Converter;
                NewSedaData.ConverterVersion = LegacySingleEndedCD.ConverterVersion;
                // The conversion date is the local clock at conversion time and is not read from
                // the legacy file.
                NewSedaData.ConvertionDate = DateTime.Now;

                // Appends one configuration per legacy entry, keeping their order. The target list
                // is not created here, so SedaData must construct it, and the legacy list must be
                // non-null or the loop throws.
                foreach (Kernos.Optical.CustomIDConfiguration LegacyCustomIDConfiguration in LegacySingleEndedCD.CustomIDConfigurationList)
                {
                    NewSedaData.CustomIDConfigurationList.Add(new CustomIDConfiguration()
                    {
                        AutoIncrement = LegacyCustomIDConfiguration.AutoIncrement,
                        IncrementStart = LegacyCustomIDConfiguration.IncrementStart,
                        IncrementStep = LegacyCustomIDConfiguration.IncrementStep,
                        IncrementStop = LegacyCustomIDConfiguration.IncrementStop,
                        Level = LegacyCustomIDConfiguration.Level,
                        Name = LegacyCustomIDConfiguration.Name,
                        Value = LegacyCustomIDConfiguration.Value
                    });
                }

                // Iterates the same legacy configuration list a second time, producing a CustomID
                // holding just Level, Name and Value, so CustomIDList ends with as many entries as
                // CustomIDConfigurationList, in matching order.
                foreach (Kernos.Optical.CustomIDConfiguration LegacyCustomIDConfiguration in LegacySingleEndedCD.CustomIDConfigurationList)
                {
                    NewSedaData.CustomIDList.Add(new CustomID()
                    {
                        Level = LegacyCustomIDConfiguration.Level,
                        Name = LegacyCustomIDConfiguration.Name,
                        Value = LegacyCustomIDConfiguration.Value
                    });
                }

                NewSedaData.DateTime = LegacySingleEndedCD.DateTime;
                NewSedaData.Duration = LegacySingleEndedCD.Duration;
                NewSedaData.FiberInformation = GetFiberInformation(LegacySingleEndedCD.FiberInformation);
                NewSedaData.FiberLength = LegacySingleEndedCD.FiberLength.Value;
                NewSedaData.GeoPosition = LegacySingleEndedCD.GeoPosition;
                NewSedaData.JobInformation = GetJobInformation(LegacySingleEndedCD.JobInformation);
                NewSedaData.MeasureType = LegacySingleEndedCD.MeasureType;
                NewSedaData.OperatorA = LegacySingleEndedCD.OperatorA;
                NewSedaData.OperatorB = LegacySingleEndedCD.OperatorB;
                NewSedaData.OriginalFileFormat = LegacySingleEndedCD.OriginalFormat;
                // Only the CD path sets this collection; a PMD-only result keeps whatever
                // SedaData's constructor provides.
                NewSedaData.AcquisitionCollection = new AcquisitionCollection();
                // Writes into the PhysicalFiberCharacteristics object created at the top of
                // Convert. When the legacy value is null, that object keeps its default values.
                // The enum cast keeps the numeric value, so FiberTypes members are matched by
                // number, not by name.
                if (LegacySingleEndedCD.PhysicalFiberCharacteristic != null)
                {
                    NewSedaData.PhysicalFiberCharacteristic.FiberTypes = (FiberTypes)LegacySingleEndedCD.PhysicalFiberCharacteristic.FiberTypes;
                    NewSedaData.PhysicalFiberCharacteristic.FiberCode = LegacySingleEndedCD.PhysicalFiberCharacteristic.FiberCode;
                    NewSedaData.PhysicalFiberCharacteristic.HelixFactor = LegacySingleEndedCD.PhysicalFiberCharacteristic.HelixFactor;
                    NewSedaData.PhysicalFiberCharacteristic.Ior = LegacySingleEndedCD.PhysicalFiberCharacteristic.Ior;
                    NewSedaData.PhysicalFiberCharacteristic.Rbs = LegacySingleEndedCD.PhysicalFiberCharacteristic.Rbs;
                    NewSedaData.PhysicalFiberCharacteristic.StartPosition = LegacySingleEndedCD.PhysicalFiberCharacteristic.StartPosition;
                }
                // The version string comes from the first entry only. A failure while reading it,
                // such as a null FileVersion, is swallowed and leaves SaveSoftwareVersion unset.
                if (LegacySingleEndedCD.SoftwareVersions != null && LegacySingleEndedCD.SoftwareVersions.Count > 0)
                {
                    try
                    {
                        NewSedaData.SaveSoftwareVersion = LegacySingleEndedCD.SoftwareVersions[0].FileVersion.ToString();
                    }
                    catch
                    {
                        //Nothing to be done here
                    }
                }
                NewSedaData.SoftwareVersions = LegacySingleEndedCD.SoftwareVersions;
                NewSedaData.SingleEndedCD = new SingleEndedCD();
                NewSedaData.SingleEndedCD.AcquisitionRangeFirstWavelength = LegacySingleEndedCD.AcquisitionRangeFirstWavelength;
                NewSedaData.SingleEndedCD.AcquisitionRangeLastWavelength = LegacySingleEndedCD.AcquisitionRangeLastWavelength;
                NewSedaData.SingleEndedCD.AnalysisRangeFirstWavelength = LegacySingleEndedCD.AnalysisRangeFirstWavelength;
                NewSedaData.SingleEndedCD.AnalysisRangeLastWavelength = LegacySingleEndedCD.AnalysisRangeLastWavelength;
                NewSedaData.SingleEndedCD.ApdTemperature = LegacySingleEndedCD.ApdTemperature;
                NewSedaData.SingleEndedCD.AutomaticWavelengthRangeSelection = LegacySingleEndedCD.AutomaticWavelengthRangeSelection;
                NewSedaData.SingleEndedCD.Bandwidth = LegacySingleEndedCD.Bandwidth;
                NewSedaData.SingleEndedCD.BaseClockPeriod = LegacySingleEndedCD.BaseClockPeriod;
                NewSedaData.SingleEndedCD.BaseSumBits = LegacySingleEndedCD.BaseSumBits;
                // The legacy scalar results become a single CDResult at the legacy Wavelength,
                // appended to a list this code does not create.
                NewSedaData.SingleEndedCD.CDResults.Add(new CDResult()
                {
                    Coefficient = LegacySingleEndedCD.Coefficient.Value,
                    Wavelength = LegacySingleEndedCD.Wavelength,
                    Dispersion = LegacySingleEndedCD.Dispersion.Value,
                    DispersionSlope = LegacySingleEndedCD.DispersionSlope.Value
                });
                NewSedaData.SingleEndedCD.DispersionSlopeAtLambdaZero = LegacySingleEndedCD.DispersionSlopeAtLambdaZero.Value;
                NewSedaData.SingleEndedCD.FiberLength = LegacySingleEndedCD.FiberLength.Value;
                NewSedaData.SingleEndedCD.FiberType = LegacySingleEndedCD.FiberType;
                // GetCDFit returns null for a null legacy fit, so Fit can end up null.
                NewSedaData.SingleEndedCD.Fit = GetCDFit(LegacySingleEndedCD.Fit);
                NewSedaData.SingleEndedCD.GainMode = LegacySingleEndedCD.GainMode;
                NewSedaData.SingleEndedCD.InternalModuleReflection = LegacySingleEndedCD.InternalModuleReflection;
                NewSedaData.SingleEndedCD.LambdaZero = LegacySingleEndedCD.LambdaZero.Value;
                NewSedaData.SingleEndedCD.MaximumDispersion = LegacySingleEndedCD.MaximumDispersion.Value;
                NewSedaData.SingleEndedCD.ModuleTemperature = LegacySingleEndedCD.ModuleTemperature;
                NewSedaData.SingleEndedCD.NormalizationExponent = LegacySingleEndedCD.NormalizationExponent;
                NewSedaData.SingleEndedCD.NumberOfAddedSamplesDecimation = LegacySingleEndedCD.NumberOfAddedSamplesDecimation;
                NewSedaData.SingleEndedCD.NumberOfPhases = LegacySingleEndedCD.NumberOfPhases;
                NewSedaData.SingleEndedCD.PeakToAsePowerRatio = LegacySingleEndedCD.PeakToAsePowerRatio;
                if (LegacySingleEndedCD.PhysicalFiberCharacteristic != null)
                {
                    NewSedaData.PhysicalFiberCharacteristic.FiberTypes = (FiberTypes)LegacySingleEndedCD.PhysicalFiberCharacteristic.FiberTypes;
                    NewSedaData.PhysicalFiberCharacteristic.FiberCode = LegacySingleEndedCD.PhysicalFiberCharacteristic.FiberCode;
                    NewSedaData.PhysicalFiberCharacteristic.HelixFactor = LegacySingleEndedCD.PhysicalFiberCharacteristic.HelixFactor;
                    NewSedaData.PhysicalFiberCharacteristic.Ior = LegacySingleEndedCD.PhysicalFiberCharacteristic.Ior;
                    NewSedaData.PhysicalFiberCharacteristic.Rbs = LegacySingleEndedCD.PhysicalFiberCharacteristic.Rbs;
                    NewSedaData.PhysicalFiberCharacteristic.StartPosition = LegacySingleEndedCD.PhysicalFiberCharacteristic.StartPosition;
                }
                NewSedaData.SingleEndedCD.Pulse = LegacySingleEndedCD.Pulse;
                NewSedaData.SingleEndedCD.PulseSamplingDelay = LegacySingleEndedCD.PulseSamplingDelay;
                NewSedaData.SingleEndedCD.RangeEnd = LegacySingleEndedCD.RangeEnd;
                NewSedaData.SingleEndedCD.RangeStart = LegacySingleEndedCD.RangeStart;
                NewSedaData.SingleEndedCD.RepetitionPeriod = LegacySingleEndedCD.RepetitionPeriod;
                // GetRgdDatas returns null for a null collection and an empty collection for an
                // empty one.
                NewSedaData.SingleEndedCD.RgdDatas = GetRgdDatas(LegacySingleEndedCD.RgdDatas);
                NewSedaData.SingleEndedCD.SettingAcquisitionRangeFirstWavelength = LegacySingleEndedCD.SettingAcquisitionRangeFirstWavelength;
                NewSedaData.SingleEndedCD.SettingAcquisitionRangeLastWavelength = LegacySingleEndedCD.SettingAcquisitionRangeLastWavelength;
                NewSedaData.SingleEndedCD.State = LegacySingleEndedCD.State;
                NewSedaData.SingleEndedCD.TbfTemperature = LegacySingleEndedCD.TbfTemperature;
                // GetCDThresholds never returns null; a missing legacy threshold becomes a None
                // threshold set.
                NewSedaData.SingleEndedCD.Thresholds = GetCDThresholds(LegacySingleEndedCD.Thresholds);
                NewSedaData.SingleEndedCD.TimeFromLaserToOutputConnector = LegacySingleEndedCD.TimeFromLaserToOutputConnector;
                NewSedaData.SingleEndedCD.TypicalAnalogGain = LegacySingleEndedCD.TypicalAnalogGain;
                NewSedaData.SingleEndedCD.TypicalApdGain = LegacySingleEndedCD.TypicalApdGain;
                if (LegacySingleEndedCD.SoftwareVersions != null && LegacySingleEndedCD.SoftwareVersions.Count > 0)
                {
                    NewSedaData.SoftwareVersions = LegacySingleEndedCD.SoftwareVersions;
                }
                NewSedaData.TestName = LegacySingleEndedCD.TestName;
                // Each unit is null when the legacy unit is null.
                NewSedaData.UnitA = GetUnitInformation(LegacySingleEndedCD.UnitA);
                NewSedaData.UnitB = GetUnitInformation(LegacySingleEndedCD.UnitB);
            }

            // This block runs after the CD block, so when both measures exist the shared fields
            // (cable, comment, dates, fiber, job, operators, units, software versions, test name)
            // end up taken from the PMD measure. SingleEndedCD, AcquisitionCollection and the
            // custom ID lists keep their CD values, because this block does not touch them.
            if (opticalData?.PmdMeasures != null && opticalData?.PmdMeasures.Count > 0)
            {
                // As with the CD measure, a first entry of another type makes the cast null, and
                // the next line throws.
                Otdr.Pmd.SingleEndedPmd LegacySingleEndedPMD = opticalData.PmdMeasures[0] as Otdr.Pmd.SingleEndedPmd;

                NewSedaData.CableInformation = GetCableInformation(LegacySingleEndedPMD.CableInformation);
                NewSedaData.Comment = LegacySingleEndedPMD.Comment;
                NewSedaData.Converter = LegacySingleEndedPMD.Converter;
                NewSedaData.ConverterVersion = LegacySingleEndedPMD.ConverterVersion;
                // Overwrites the CD block's conversion date with a new reading of the local clock.
                NewSedaData.ConvertionDate = DateTime.Now;
                NewSedaData.DateTime = LegacySingleEndedPMD.DateTime;
                NewSedaData.Duration = LegacySingleEndedPMD.Duration;
                NewSedaData.FiberInformation = GetFiberInformation(LegacySingleEndedPMD.FiberInformation);
                NewSedaData.FiberLength = LegacySingleEndedPMD.FiberLength.Value;
                NewSedaData.GeoPosition = LegacySingleEndedPMD.GeoPosition;
                NewSedaData.JobInformation = GetJobInformation(LegacySingleEndedPMD.JobInformation);
                NewSedaData.MeasureType = LegacySingleEndedPMD.MeasureType;
                NewSedaData.OperatorA = LegacySingleEndedPMD.OperatorA;
                NewSedaData.OperatorB = LegacySingleEndedPMD.OperatorB;
                NewSedaData.OriginalFileFormat = LegacySingleEndedPMD.OriginalFormat;
                if (LegacySingleEndedPMD.PhysicalFiberCharacteristic != null)
                {
                    NewSedaData.PhysicalFiberCharacteristic.FiberTypes = (FiberTypes)LegacySingleEndedPMD.PhysicalFiberCharacteristic.FiberTypes;
                    NewSedaData.PhysicalFiberCharacteristic.FiberCode = LegacySingleEndedPMD.PhysicalFiberCharacteristic.FiberCode;
                    NewSedaData.PhysicalFiberCharacteristic.HelixFactor = LegacySingleEndedPMD.PhysicalFiberCharacteristic.HelixFactor;
                    NewSedaData.PhysicalFiberCharacteristic.Ior = LegacySingleEndedPMD.PhysicalFiberCharacteristic.Ior;
                    NewSedaData.PhysicalFiberCharacteristic.Rbs = LegacySingleEndedPMD.PhysicalFiberCharacteristic.Rbs;
                    NewSedaData.PhysicalFiberCharacteristic.StartPosition = LegacySingleEndedPMD.PhysicalFiberCharacteristic.StartPosition;
                }
                if (LegacySingleEndedPMD.SoftwareVersions != null && LegacySingleEndedPMD.SoftwareVersions.Count > 0)
                {
                    try
                    {
                        NewSedaData.SaveSoftwareVersion = LegacySingleEndedPMD.SoftwareVersions[0].FileVersion.ToString();
                    }
                    catch
                    {
                        //Nothing to be done here
                    }
                }
                NewSedaData.SoftwareVersions = LegacySingleEndedPMD.SoftwareVersions;
                NewSedaData.TestName = LegacySingleEndedPMD.TestName;
                NewSedaData.UnitA = GetUnitInformation(LegacySingleEndedPMD.UnitA);
                NewSedaData.UnitB = GetUnitInformation(LegacySingleEndedPMD.UnitB);
                NewSedaData.FiberLength = LegacySingleEndedPMD.FiberLength.Value;
                if (NewSedaData.PhysicalFiberCharacteristic == null)
                {
                    NewSedaData.PhysicalFiberCharacteristic = new PhysicalFiberCharacteristics();
                }
                // A new PMD object is created on every conversion that reaches this point, so no
                // earlier PMD values survive.
                NewSedaData.SingleEndedPmd = new SingleEndedPmd();
                NewSedaData.SingleEndedPmd.Coefficient = LegacySingleEndedPMD.Coefficient.Value;
                NewSedaData.SingleEndedPmd.FiberCouplingType = LegacySingleEndedPMD.FiberCouplingType;
                NewSedaData.SingleEndedPmd.FiberLength = LegacySingleEndedPMD.FiberLength.Value;
                NewSedaData.SingleEndedPmd.FrequencyStart = LegacySingleEndedPMD.FrequencyStart;
                NewSedaData.SingleEndedPmd.FrequencyStop = LegacySingleEndedPMD.FrequencyStop;
                NewSedaData.SingleEndedPmd.Pmd = LegacySingleEndedPMD.Pmd.Value;
                NewSedaData.SingleEndedPmd.PmdSecondOrder = LegacySingleEndedPMD.PmdSecondOrder.Value;
                NewSedaData.SingleEndedPmd.SettingFrequencyStart = LegacySingleEndedPMD.SettingFrequencyStart;
                NewSedaData.SingleEndedPmd.SettingFrequencyStop = LegacySingleEndedPMD.SettingFrequencyStop;
                NewSedaData.SingleEndedPmd.State = LegacySingleEndedPMD.State;
                // As on the CD side, the thresholds object is never null.
                NewSedaData.SingleEndedPmd.Thresholds = GetPmdThresholds(LegacySingleEndedPMD.Thresholds);
            }

            return NewSedaData;
        }

        /// <summary>
        /// Returns an empty string on any failure, such as a member that XmlSerializer cannot
        /// handle.
        /// </summary>
        internal static string ToXml(SedaData sedaData)
        {
            string xml = string.Empty;

            try
            {
                // Creating the serializer can itself throw for unsupported types, which the catch
                // below also covers.
                XmlSerializer serializer = new XmlSerializer(typeof(SedaData));

                //Serialize results to XML format
                using (StringWriter textWriter = new StringWriter())
                {
                    // The XmlWriter writes into the StringWriter, so the XML text is read back
                    // from textWriter rather than from the XmlWriter.
                    using (System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(textWriter))
                    {
                        serializer.Serialize(xmlWriter, sedaData);
                        xml = textWriter.ToString();
                    }
                }
            }
            catch
            {
                xml = string.Empty;
            }

            return xml;
        }

        /// <summary>
        /// Returns null on any failure, whereas ToXml returns an empty string.
        /// </summary>
        internal static string ToJson(SedaData sedaData)
        {
            try
            {
                return Json.JsonEngine.ObjectToJsonString(sedaData);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Copies the fiber fields one by one into the new model type and returns null for a null
        /// input.
        /// </summary>
        private static FiberInformation GetFiberInformation(Kernos.Optical.FiberInformation fiberInformation)
        {
            FiberInformation newFiberInformation = new FiberInformation();
            if (fiberInformation == null)
            {
                return null;
            }

            newFiberInformation.Comment = fiberInformation.Comment;
            newFiberInformation.LocationA = fiberInformation.LocationA;
            newFiberInformation.LocationB = fiberInformation.LocationB;
            newFiberInformation.LocationsDirection = fiberInformation.LocationsDirection;
            newFiberInformation.Color = fiberInformation.Color;
            newFiberInformation.Id = fiberInformation.Id;
            newFiberInformation.Type = fiberInformation.Type;
            newFiberInformation.Code = fiberInformation.Code;
            newFiberInformation.LengthMode = fiberInformation.LengthMode;
            newFiberInformation.Length = fiberInformation.Length;
            newFiberInformation.Ribbon = fiberInformation.Ribbon;

            return newFiberInformation;
        }

        /// <summary>
        /// Copies the job fields one by one and returns null for a null input.
        /// </summary>
        private static JobInformation GetJobInformation(Kernos.Optical.JobInformation jobInformation)
        {
            JobInformation newJobInformation = new JobInformation();
            if (jobInformation == null)
            {
                return null;
            }

            newJobInformation.Comment = jobInformation.Comment;
            newJobInformation.CustomerName = jobInformation.CustomerName;
            newJobInformation.CompanyName = jobInformation.CompanyName;
            newJobInformation.CustomFieldValue1 = jobInformation.CustomFieldValue1;
            newJobInformation.CustomFieldValue2 = jobInformation.CustomFieldValue2;
            newJobInformation.CustomFieldTitle1 = jobInformation.CustomFieldTitle1;
            newJobInformation.CustomFieldTitle2 = jobInformation.CustomFieldTitle2;
            newJobInformation.Id = jobInformation.Id;
            newJobInformation.MaintenanceReason = jobInformation.MaintenanceReason;

            return newJobInformation;
        }

        /// <summary>
        /// Returns null for a null fit; otherwise copies the coefficients and RMS error and
        /// translates the fit type.
        /// </summary>
        private static CDFit GetCDFit(Kernos.Optical.CDFit cDFit)
        {
            CDFit newCDFit = new CDFit();
            if (cDFit == null)
            {
                return null;
            }

            newCDFit.Coefficients = cDFit.Coefficients;
            newCDFit.RmsError = cDFit.RmsError;
            // The two enums name and number the fits differently: map by meaning.
            switch (cDFit.Type)
            {
                case Kernos.Optical.CDEquationFit.None: newCDFit.Type = CDEquationFit.None; break;
                case Kernos.Optical.CDEquationFit.Linear: newCDFit.Type = CDEquationFit.Linear; break;
                case Kernos.Optical.CDEquationFit.Quadratic: newCDFit.Type = CDEquationFit.Quadratic; break;
                case Kernos.Optical.CDEquationFit.Cubic: newCDFit.Type = CDEquationFit.Cubic; break;
                case Kernos.Optical.CDEquationFit.ThreeTermSellmeier: newCDFit.Type = CDEquationFit.ThreeTermSellmeier; break;
                case Kernos.Optical.CDEquationFit.FiveTermSellmeier: newCDFit.Type = CDEquationFit.FiveTermSellmeier; break;
                // Polynomial4 is the only legacy name that differs from its target; it maps to
                // FourthOrderPolynomial.
                case Kernos.Optical.CDEquationFit.Polynomial4: newCDFit.Type = CDEquationFit.FourthOrderPolynomial; break;
                case Kernos.Optical.CDEquationFit.Logarithmic: newCDFit.Type = CDEquationFit.Logarithmic; break;
                case Kernos.Optical.CDEquationFit.CubicSpline: newCDFit.Type = CDEquationFit.CubicSpline; break;
                // Any legacy value not listed above becomes Invalid rather than being cast by
                // number.
                default: newCDFit.Type = CDEquationFit.Invalid; break;
            }

            return newCDFit;
        }

        /// <summary>
        /// Chooses one of three threshold sets by the legacy Name, ignoring case. For example,
        /// null, "" or "NONE" gives the None set, "custom" gives the Custom set with the legacy
        /// enable flags applied, and any other name, such as "Standard", gives the Typical set,
        /// with no legacy values copied.
        /// </summary>
        private static CDThresholds GetCDThresholds(Kernos.Optical.CDThresholds LegacyThresholds)
        {
            if (LegacyThresholds == null)
            {
                return GenerateDefaultNoneCDThresholds();
            }
            if (string.IsNullOrEmpty(LegacyThresholds.Name) || LegacyThresholds.Name.Equals("none", StringComparison.OrdinalIgnoreCase))
            {
                return GenerateDefaultNoneCDThresholds();
            }
            if (LegacyThresholds.Name.Equals("Custom", StringComparison.OrdinalIgnoreCase))
            {
                CDThresholds newCDThresholds = GenerateDefaultCustomCDThresholds();
                // Indexes 0 and 1 rely on the Custom default holding exactly two wavelength
                // entries. The single legacy CoefficientEnabled flag drives both min and max at
                // both wavelengths.
                newCDThresholds.WavelengthThresholds[0].CoefficientMinEnabled = LegacyThresholds.CoefficientEnabled;
                newCDThresholds.WavelengthThresholds[0].CoefficientMaxEnabled = LegacyThresholds.CoefficientEnabled;
                newCDThresholds.WavelengthThresholds[1].CoefficientMinEnabled = LegacyThresholds.CoefficientEnabled;
                newCDThresholds.WavelengthThresholds[1].CoefficientMaxEnabled = LegacyThresholds.CoefficientEnabled;
                // The one legacy SlopeLambdaZeroEnabled flag enables or disables both the minimum
                // and the maximum together.
                newCDThresholds.LambdaZeroMaxEnabled = LegacyThresholds.SlopeLambdaZeroEnabled;
                newCDThresholds.LambdaZeroMinEnabled = LegacyThresholds.SlopeLambdaZeroEnabled;
                // Only the maximum takes the legacy value; LambdaZeroMin keeps its default of
                // 1.3E-06. For example, a legacy SlopeLambdaZero of 1.31E-06 gives a range from
                // 1.3E-06 to 1.31E-06.
                newCDThresholds.LambdaZeroMax = LegacyThresholds.SlopeLambdaZero;

                return newCDThresholds;
            }
            else
            {
                return GenerateDefaultTypicalCDThresholds();
            }
        }

        /// <summary>
        /// Leaves every limit and flag null and adds no wavelength entries, so the wavelength list
        /// stays as the CDThresholds constructor creates it.
        /// </summary>
        private static CDThresholds GenerateDefaultNoneCDThresholds()
        {
            return new CDThresholds()
            {
                Name = ThresholdFiberType.None,
                LambdaZeroMax = null,
                LambdaZeroMaxEnabled = null,
                LambdaZeroMin = null,
                LambdaZeroMinEnabled = null,
                Standard = null
            };
        }

        /// <summary>
        /// Standard is true, and the second wavelength entry has zero limits with both checks
        /// disabled, so only the first wavelength's maximum coefficient is checked.
        /// </summary>
        private static CDThresholds GenerateDefaultTypicalCDThresholds()
        {
            CDThresholds typicalITUdotT652CDThresholds = new CDThresholds()
            {
                Name = ThresholdFiberType.Typical,
                LambdaZeroMax = 1.324E-06,
                LambdaZeroMaxEnabled = true,
                LambdaZeroMin = 1.3E-06,
                LambdaZeroMinEnabled = true,
                Standard = true
            };

            typicalITUdotT652CDThresholds.WavelengthThresholds.Add(new WavelengthThreshold
            {
                Wavelength = 1.55E-6,
                CoefficientMax = 0.0000186,
                CoefficientMaxEnabled = true,
                CoefficientMin = 0.0000133,
                CoefficientMinEnabled = false
            });

            typicalITUdotT652CDThresholds.WavelengthThresholds.Add(new WavelengthThreshold
            {
                Wavelength = 1.625E-6,
                CoefficientMax = 0,
                CoefficientMaxEnabled = false,
                CoefficientMin = 0,
                CoefficientMinEnabled = false
            });

            return typicalITUdotT652CDThresholds;
        }

        /// <summary>
        /// Shares the lambda-zero limits and the first wavelength entry with the Typical set, but
        /// has Standard false and an enabled maximum at the second wavelength. GetCDThresholds then
        /// overwrites the enable flags from the legacy data.
        /// </summary>
        private static CDThresholds GenerateDefaultCustomCDThresholds()
        {
            CDThresholds newCDThresholds = new CDThresholds()
            {
                Name = ThresholdFiberType.Custom,
                LambdaZeroMax = 1.324E-06,
                LambdaZeroMaxEnabled = true,
                LambdaZeroMin = 1.3E-06,
                LambdaZeroMinEnabled = true,
                Standard = false
            };

            newCDThresholds.WavelengthThresholds.Add(new WavelengthThreshold
            {
                Wavelength = 1.55E-6,
                CoefficientMax = 0.0000186,
                CoefficientMaxEnabled = true,
                CoefficientMin = 0.0000133,
                CoefficientMinEnabled = false
            });

            newCDThresholds.WavelengthThresholds.Add(new WavelengthThreshold
            {
                Wavelength = 1.625E-6,
                CoefficientMax = 0.0000237,
                CoefficientMaxEnabled = true,
                CoefficientMin = 0.0000172,
                CoefficientMinEnabled = false
            });

            return newCDThresholds;
        }

        /// <summary>
        /// Uses the same Name rules as GetCDThresholds: null, empty or "none" in any case gives
        /// None, "custom" in any case gives Custom with the legacy values, and anything else gives
        /// Typical.
        /// </summary>
        private static PmdThresholds GetPmdThresholds(Kernos.Optical.PmdThresholds LegacyThresholds)
        {
            if (LegacyThresholds == null)
            {
                return GenerateDefaultPMDNoneThresholds();
            }
            if (string.IsNullOrEmpty(LegacyThresholds.Name) || LegacyThresholds.Name.Equals("none", StringComparison.OrdinalIgnoreCase))
            {
                return GenerateDefaultPMDNoneThresholds();
            }
            if (LegacyThresholds.Name.Equals("Custom", StringComparison.OrdinalIgnoreCase))
            {
                // Unlike the CD case, both legacy limits replace the defaults here, so no Custom
                // default limit survives.
                PmdThresholds newThresholds = GenerateDefaultCustomPMDThresholds();
                newThresholds.PmdMaxEnabled = LegacyThresholds.PmdEnabled;
                newThresholds.PmdCoefficientMaxEnabled = LegacyThresholds.PmdCoefficientEnabled;
                newThresholds.PmdMax = LegacyThresholds.Pmd;
                newThresholds.PmdCoefficientMax = LegacyThresholds.PmdCoefficient;

                return newThresholds;
            }
            else
            {
                return GenerateDefaultTypicalPMDThresholds();
            }
        }

        /// <summary>
        /// Every limit and flag is null, meaning no PMD check is configured.
        /// </summary>
        private static PmdThresholds GenerateDefaultPMDNoneThresholds()
        {
            return new PmdThresholds()
            {
                Name = ThresholdFiberType.None,
                PmdCoefficientMax = null,
                PmdCoefficientMaxEnabled = null,
                PmdMax = null,
                PmdMaxEnabled = null
            };
        }

        /// <summary>
        /// The PMD coefficient maximum is enabled, while the PMD maximum is present but disabled.
        /// </summary>
        private static PmdThresholds GenerateDefaultTypicalPMDThresholds()
        {
            return new PmdThresholds()
            {
                Name = ThresholdFiberType.Typical,
                PmdCoefficientMax = 3.1622E-11,
                PmdCoefficientMaxEnabled = true,
                PmdMax = 1E-11,
                PmdMaxEnabled = false
            };
        }

        /// <summary>
        /// Holds the same values as the Typical set and differs only in Name; GetPmdThresholds
        /// overwrites all four limit fields.
        /// </summary>
        private static PmdThresholds GenerateDefaultCustomPMDThresholds()
        {
            return new PmdThresholds()
            {
                Name = ThresholdFiberType.Custom,
                PmdCoefficientMax = 3.1622E-11,
                PmdCoefficientMaxEnabled = true,
                PmdMax = 1E-11,
                PmdMaxEnabled = false
            };
        }

        /// <summary>
        /// Copies each legacy point in enumeration order, so the new collection has the same count
        /// and order. It returns null for a null input and an empty collection for an empty one.
        /// </summary>
        private static RgdDataCollection GetRgdDatas(Kernos.Optical.RgdDataCollection rgdDatas)
        {
            RgdDataCollection newRgdDataCollection = new RgdDataCollection();
            if (rgdDatas == null)
            {
                return null;
            }

            foreach (Kernos.Optical.RgdData rgdData in rgdDatas)
            {
                RgdData newRgdData = new RgdData();
                newRgdData.Dispersion = rgdData.Dispersion;
                newRgdData.Snr = rgdData.Snr;
                newRgdData.RelativeGroupDelay = rgdData.RelativeGroupDelay;
                newRgdData.FittedRelativeGroupDelay = rgdData.FittedRelativeGroupDelay;
                newRgdData.Wavelength = rgdData.Wavelength;
                newRgdDataCollection.Add(newRgdData);
            }

            return newRgdDataCollection;
        }

        /// <summary>
        /// Copies the cable fields one by one and returns null for a null input.
        /// </summary>
        private static CableInformation GetCableInformation(Kernos.Optical.CableInformation cableInformation)
        {
            CableInformation newCableInformation = new CableInformation();
            if (cableInformation == null)
            {
                return null;
            }

            newCableInformation.Comment = cableInformation.Comment;
            newCableInformation.Manufacturer = cableInformation.Manufacturer;
            newCableInformation.Id = cableInformation.Id;
            newCableInformation.Type = cableInformation.Type;
            newCableInformation.CustomFieldValue1 = cableInformation.CustomFieldValue1;
            newCableInformation.CustomFieldValue2 = cableInformation.CustomFieldValue2;
            newCableInformation.CustomFieldTitle1 = cableInformation.CustomFieldTitle1;
            newCableInformation.CustomFieldTitle2 = cableInformation.CustomFieldTitle2;

            return newCableInformation;
        }

        /// <summary>
        /// Copies only CloserToCO, ModelName and SerialNumber, and returns null for a null input.
        /// </summary>
        private static UnitInformation GetUnitInformation(Kernos.Optical.UnitInformation unitInformationLegacy)
        {
            UnitInformation newUnitInformation = new UnitInformation();
            if (unitInformationLegacy == null)
            {
                return null;
            }

            newUnitInformation.CloserToCO = unitInformationLegacy.CloserToCO;
            newUnitInformation.ModelName = unitInformationLegacy.ModelName;
            newUnitInformation.SerialNumber = unitInformationLegacy.SerialNumber;

            return newUnitInformation;
        }
    }
}
