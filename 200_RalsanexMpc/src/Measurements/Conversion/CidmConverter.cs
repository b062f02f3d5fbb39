/*
 * Converts a stored MPC measurement into CIDM file objects, one for each channel that has a
 * result, Tx before Rx. The content of each file is a power or a loss optical measurement, chosen
 * by the measurement type. It is assembled from identification, identifier, hardware and fiber
 * data plus per-wavelength results and thresholds. Numbers are formatted with the invariant
 * culture without group separators. A threshold missing from the test configuration is formatted
 * as NaN, and the threshold builders compare against that text to leave the threshold out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Ralsanex.Mpc.Conversion;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Opm.Cidm;
using Ralsanex.Opm.Cidm.OpmLoss;
using Ralsanex.Opm.Cidm.OpmPower;

namespace Ralsanex.Mpc.Measurements.Conversion
{
    public class CidmConverter : ICidmConverter
    {
        /// <summary>
        /// These suffixes are appended only for duplex test configurations, keeping the Tx and Rx
        /// file names apart.
        /// </summary>
        private const string TxSuffix = "-Tx";
        private const string RxSuffix = "-Rx";

        /// <summary>
        /// Returns an empty list when TestResult is null or both channel results are null.
        /// ConvertToCidmFile is only reached for a non-null channel result, which ConvertToCidm
        /// relies on.
        /// </summary>
        public IReadOnlyCollection<CidmFile> ConvertToCidmFiles(MpcMeasurement mpcMeasurement)
        {
            var cidmFiles = new List<CidmFile>();

            if (mpcMeasurement.TestResult?.TxChannelResult != null)
            {
                cidmFiles.Add(ConvertToCidmFile(mpcMeasurement, useTxChannel: true));
            }

            if (mpcMeasurement.TestResult?.RxChannelResult != null)
            {
                cidmFiles.Add(ConvertToCidmFile(mpcMeasurement, useTxChannel: false));
            }

            return cidmFiles;
        }

        private static CidmFile ConvertToCidmFile(MpcMeasurement mpcMeasurement, bool useTxChannel)
        {
            string nameSuffix = GetNameSuffix(mpcMeasurement, useTxChannel);
            string name = mpcMeasurement.Name + nameSuffix;
            object content = ConvertToCidm(mpcMeasurement, useTxChannel);

            return new CidmFile(name, content);
        }

        /// <summary>
        /// A non-duplex config keeps the measurement name as is. A duplex one turns "Job00012" into
        /// "Job00012-Tx" or "Job00012-Rx".
        /// </summary>
        private static string GetNameSuffix(MpcMeasurement mpcMeasurement, bool useTxChannel)
        {
            if (!mpcMeasurement.TestConfig.IsDuplex)
                return string.Empty;

            return useTxChannel ? TxSuffix : RxSuffix;
        }

        private static object ConvertToCidm(MpcMeasurement mpcMeasurement, bool useTxChannel)
        {
            // The channel and its result are picked from the same side, so a Tx file never mixes
            // in Rx data.
            var channel = useTxChannel ? mpcMeasurement.TxChannel : mpcMeasurement.RxChannel;
            var channelResult = useTxChannel ? mpcMeasurement.TestResult.TxChannelResult : mpcMeasurement.TestResult.RxChannelResult;

            // InvariantCulture itself is read-only, so its format is cloned before the group
            // separator is cleared. All numeric strings below use this clone.
            var invariantNoNumberGroupSeparatorCultureInfo = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            invariantNoNumberGroupSeparatorCultureInfo.NumberFormat.NumberGroupSeparator = string.Empty;

            // Both TestDateTime and LastChangeDate come from the channel timestamp converted to
            // UTC.
            DateTime testDateTime = channel.Timestamp.UtcDateTime;
            string measurementId = mpcMeasurement.Id.ToString();
            string testConfigName = mpcMeasurement.TestConfig.Name;
            DateTime lastChangeDate = channel.Timestamp.UtcDateTime;
            string globalVerdict = mpcMeasurement.Verdict.ToString();

            var identification = CreateCidmIdentification(mpcMeasurement.Identification, mpcMeasurement.Geolocation, invariantNoNumberGroupSeparatorCultureInfo);
            var identifierCollection = CreateIdentifierCollection(mpcMeasurement.Name, mpcMeasurement.Identification);
            var hardware = CreateHardwareInformation(mpcMeasurement.Module);
            var fiberInformation = CreateFiberInformation(channelResult, useTxChannel);

            string detectorKind = mpcMeasurement.DetectorKind.ToString();
            string wavelength = channelResult.Wavelength.ToString(invariantNoNumberGroupSeparatorCultureInfo);
            // "0.00" rounds to two decimals, so -3.456 becomes "-3.46".
            string power = channelResult.Value.ToString("0.00", invariantNoNumberGroupSeparatorCultureInfo);
            string powerVerdict = ConvertVerdictToCidm(channelResult.Verdict).ToString();

            // Takes the first wavelength entry in the test config matching the result's
            // wavelength. When none matches this is null, and every threshold below becomes NaN.
            var wavelengthThreshold = mpcMeasurement.TestConfig.Wavelengths.FirstOrDefault(config => config.Wavelength == channelResult.Wavelength);

            // The NaN text uses the same format and culture as the thresholds, so an exact string
            // comparison detects a missing threshold.
            string notApplicable = double.NaN.ToString("0.00", invariantNoNumberGroupSeparatorCultureInfo);

            // Power files carry min and max power thresholds and a single power result with its
            // verdict.
            if (mpcMeasurement.MeasurementType == Opm.Measurements.MeasurementType.Power)
            {
                string minPower = (wavelengthThreshold?.MinPower ?? double.NaN).ToString("0.00", invariantNoNumberGroupSeparatorCultureInfo);
                string maxPower = (wavelengthThreshold?.MaxPower ?? double.NaN).ToString("0.00", invariantNoNumberGroupSeparatorCultureInfo);
                var opmPowerMeasurement = CreateOpmPowerMeasurement(detectorKind, "ContinuousWavelength", wavelength,
                    minPower, maxPower, notApplicable, power, powerVerdict);

                return new OpmPowerOpticalMeasurement()
                {
                    JsonVersion = "1.0",
                    TestDateTime = testDateTime,
                    MeasurementId = measurementId,
                    TestConfigName = testConfigName,
                    LastChangeDate = lastChangeDate,
                    GlobalVerdict = globalVerdict,
                    Identification = identification,
                    Identifiers = identifierCollection,
                    Hardware = hardware,
                    FiberInformation = fiberInformation,
                    Measurement = opmPowerMeasurement
                };
            }
            else if (mpcMeasurement.MeasurementType == Opm.Measurements.MeasurementType.Loss)
            {
                // Loss files take thresholds from MinLoss and MaxLoss. The link result is filled
                // from the channel Value string and power verdict, while the OPM loss result's
                // Reference comes from ReferenceValue.
                string minLoss = (wavelengthThreshold?.MinLoss ?? double.NaN).ToString("0.00", invariantNoNumberGroupSeparatorCultureInfo);
                string maxLoss = (wavelengthThreshold?.MaxLoss ?? double.NaN).ToString("0.00", invariantNoNumberGroupSeparatorCultureInfo);
                string loss = channelResult.ReferenceValue.ToString("0.00", invariantNoNumberGroupSeparatorCultureInfo);
                var linkResults = CreateLinkResults(wavelength, power, powerVerdict);
                var linkThresholds = CreateLinkThresholds(wavelength, minLoss, maxLoss, notApplicable);
                var measurement = CreateOpmLossMeasurement(detectorKind, "ContinuousWavelength", wavelength, loss);

                return new OpmLossOpticalMeasurement()
                {
                    JsonVersion = "1.0",
                    TestDateTime = testDateTime,
                    MeasurementId = measurementId,
                    TestConfigName = testConfigName,
                    LastChangeDate = lastChangeDate,
                    GlobalVerdict = globalVerdict,
                    Identification = identification,
                    Identifiers = identifierCollection,
                    Hardware = hardware,
                    FiberInformation = fiberInformation,
                    LinkResults = linkResults,
                    LinkThresholds = linkThresholds,
                    Measurement = measurement
                };
            }
            else
            {
                // Any other measurement type, including Undefined, has no CIDM layout here and
                // throws.
                throw new InvalidOperationException($"{nameof(Opm.Measurements.MeasurementType)} cannot be {mpcMeasurement.MeasurementType}.");
            }
        }

        /// <summary>
        /// Only Pass and Fail have direct counterparts; every other verdict is written as
        /// NotMeasured.
        /// </summary>
        private static Verdict ConvertVerdictToCidm(Opm.Measurements.Verdict verdict)
        {
            switch (verdict)
            {
                case Opm.Measurements.Verdict.Pass:
                    return Verdict.Pass;
                case Opm.Measurements.Verdict.Fail:
                    return Verdict.Fail;
                default:
                    return Verdict.NotMeasured;
            }
        }

        /// <summary>
        /// Null text fields become empty strings. Geolocation is written as "latitude, longitude"
        /// in the given culture, for example "45.5, -73.6", or as empty when there is no
        /// geolocation.
        /// </summary>
        private static Identification CreateCidmIdentification(
            Opm.Measurements.Identification measurementIdentification,
            Common.GeolocationUtil.Geolocation geolocation,
            IFormatProvider cultureInfo)
        {
            var identification = new Identification()
            {
                JobId = measurementIdentification.Job ?? string.Empty,
                CompanyName = measurementIdentification.Company ?? string.Empty,
                CustomerName = measurementIdentification.Customer ?? string.Empty,
                OperatorA = measurementIdentification.Operator ?? string.Empty,
                Comment = measurementIdentification.Comments ?? string.Empty,
                Geolocation =
                    geolocation != null
                        ? string.Format(cultureInfo, "{0}, {1}", geolocation.Latitude, geolocation.Longitude)
                        : string.Empty
            };

            return identification;
        }

        /// <summary>
        /// Adds four identifiers at levels 6 to 9 in fixed order, with nulls replaced by empty
        /// strings. The measurement name is the unsuffixed one, even in duplex files.
        /// </summary>
        private static IdentifierCollection CreateIdentifierCollection(string name, Opm.Measurements.Identification measurementIdentification)
        {
            var identifierCollection = new IdentifierCollection();

            identifierCollection.Add(new Identifier()
            {
                Level = 6,
                Name = "Connector ID",
                Value = measurementIdentification.Connector ?? string.Empty
            });

            identifierCollection.Add(new Identifier()
            {
                Level = 7,
                Name = "Fiber ID",
                Value = measurementIdentification.Fiber ?? string.Empty
            });

            identifierCollection.Add(new Identifier()
            {
                Level = 8,
                Name = "Location Type",
                Value = measurementIdentification.Location ?? string.Empty
            });

            identifierCollection.Add(new Identifier()
            {
                Level = 9,
                Name = "Measurement Name",
                Value = name
            });

            return identifierCollection;
        }

        /// <summary>
        /// Only unit A is filled, taking the model and serial of the module that took the
        /// measurement.
        /// </summary>
        private static HardwareInformation CreateHardwareInformation(Opm.Modules.Module module)
        {
            return new HardwareInformation()
            {
                UnitA = new UnitInformation()
                {
                    ModelName = module.Model,
                    SerialNumber = module.Serial
                }
            };
        }

        private static FiberInformation CreateFiberInformation(Opm.Measurements.IChannelResult testChannel, bool useTxChannel)
        {
            // Wavelengths above 1300 map to "OS1" and all others to "OM2". For example, 1310 and
            // 1550 give OS1, while 1300 and 850 give OM2.
            string fiberType = testChannel.Wavelength > 1300 ? "OS1" : "OM2";

            return new FiberInformation()
            {
                FiberType = fiberType,
                LocationDirection = useTxChannel ? "AB" : "BA"
            };
        }

        /// <summary>
        /// Builds a power measurement holding exactly one result, at the result's wavelength.
        /// </summary>
        private static OpmPowerMeasurement CreateOpmPowerMeasurement(
            string detectorType,
            string signalType,
            string wavelength,
            string minimumPowerFail,
            string maximumPowerFail,
            string notApplicable,
            string power,
            string powerVerdict)
        {
            var opmPowerMeasurement = new OpmPowerMeasurement()
            {
                __type = "OPM Power",
                DetectorType = detectorType,
                SignalType = signalType,
                OpmThresholds = CreateOpmPowerThresholds(wavelength, minimumPowerFail, maximumPowerFail, notApplicable)
            };

            opmPowerMeasurement.OpmResults.Results.Add(new OpmPowerResult()
            {
                Wavelength = wavelength,
                Power = power,
                PowerVerdict = powerVerdict
            });

            return opmPowerMeasurement;
        }

        private static OpmPowerThresholds CreateOpmPowerThresholds(
            string wavelength,
            string minimumPowerFail,
            string maximumPowerFail,
            string notApplicable)
        {
            var opmPowerThresholds = new OpmPowerThresholds();

            // Thresholds are kept per wavelength, keyed by the formatted wavelength string.
            var opmPowerThresholdsForWavelength = opmPowerThresholds.ThresholdsPerWavelength.CreateWavelength(wavelength);

            // When the formatted value equals the NaN text, the config had no such limit and the
            // threshold stays null. Otherwise it becomes an applicable threshold whose Fail value
            // is that text.
            opmPowerThresholdsForWavelength.MinimumPower = minimumPowerFail.Equals(notApplicable)
                ? null
                : new Threshold()
                {
                    Applicable = true,
                    Fail = minimumPowerFail
                };

            opmPowerThresholdsForWavelength.MaximumPower = maximumPowerFail.Equals(notApplicable)
                ? null
                : new Threshold()
                {
                    Applicable = true,
                    Fail = maximumPowerFail
                };

            return opmPowerThresholds;
        }

        /// <summary>
        /// Always holds one completed result for a single wavelength.
        /// </summary>
        private static LinkResults CreateLinkResults(string wavelength, string loss, string lossVerdict)
        {
            var linkResults = new LinkResults()
            {
                CompletionStatus = "Completed"
            };

            linkResults.Results.Add(new LinkResult()
            {
                Wavelength = wavelength,
                Loss = loss,
                LossVerdict = lossVerdict
            });

            return linkResults;
        }

        private static LinkThresholds CreateLinkThresholds(
            string wavelength,
            string minimumLinkLossFail,
            string maximumLinkLossFail,
            string notApplicable)
        {
            var linkThresholds = new LinkThresholds();

            var linkThresholdsForWavelength = linkThresholds.ThresholdsPerWavelength.CreateWavelength(wavelength);

            // Same rule as the power thresholds: a NaN text leaves the loss limit null.
            linkThresholdsForWavelength.MinimumLinkLoss = minimumLinkLossFail.Equals(notApplicable)
                ? null
                : new Threshold()
                {
                    Applicable = true,
                    Fail = minimumLinkLossFail
                };

            linkThresholdsForWavelength.MaximumLinkLoss = maximumLinkLossFail.Equals(notApplicable)
                ? null
                : new Threshold()
                {
                    Applicable = true,
                    Fail = maximumLinkLossFail
                };

            return linkThresholds;
        }

        /// <summary>
        /// Builds a loss measurement whose only result is the reference value at the result's
        /// wavelength.
        /// </summary>
        private static OpmLossMeasurement CreateOpmLossMeasurement(string detectorType, string signalType, string wavelength, string reference)
        {
            var opmLossMeasurement = new OpmLossMeasurement()
            {
                __type = "OPM Loss",
                DetectorType = detectorType,
                SignalType = signalType
            };

            opmLossMeasurement.OpmResults.Results.Add(new OpmLossResult()
            {
                Wavelength = wavelength,
                Reference = reference
            });

            return opmLossMeasurement;
        }
    }
}
