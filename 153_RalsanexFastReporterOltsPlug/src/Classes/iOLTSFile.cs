/*
 * Loads the measures of an OltsData reader into this file's Measurements collection, wrapping each
 * one by its kind, and sets the file type from what it finds. InitMeasurements walks the measures
 * once and sorts them into plain, unidirectional duplex, bidirectional duplex, power-meter and
 * other measures, collecting four flags on the way. After the loop it passes the flags to
 * SetFileTypeDirection. It then refreshes certification information over the already opened
 * measurements plus this file's. SaveOltsData hands the save delegate to
 * OltsMeasurment.SaveWithManualLossLimitsInDb.
 */
namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.ContractLayer.Interfaces;
    using Ralsanex.FastReporter.Olts;
    using Ralsanex.Kernos.File.Optical;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Oltsx;
    using Ralsanex.Umm;
    
    internal class iOLTSFile : BaseOltsFile
    {
        public iOLTSFile(OltsData dataReaderObject, string fileName, MeasurementDirection direction, IFastReporterServicesProvider fastReporterServices)
            : base(dataReaderObject, fileName, direction, fastReporterServices)
        {
        }

        public iOLTSFile(ITestFile testFile, IFastReporterServicesProvider fastReporterServices)
            : base(testFile, fastReporterServices)
        {
        }

        /// <summary>
        /// Save As writes the manual measurements' loss limits in dB, as Save File does.
        /// </summary>
        protected override void SaveOltsData(Action save)
        {
            // The `as` cast yields null when DataReaderObject is not OltsData; save is passed
            // along rather than invoked here.
            OltsMeasurment.SaveWithManualLossLimitsInDb(DataReaderObject as OltsData, save);
        }

        /// <summary>
        /// Handles the OLTS specific reading and initialization of the measurements within the OPULS file
        /// Measurements are then added to the Measurements Collection of this TestFile
        /// Also handles setting the file type for certification and singlemode / multimode checks and duplex measurements.
        /// </summary>
        /// <param name="dataReaderObject">DataReader for OPULS file</param>
        protected override void InitMeasurements(OltsData dataReaderObject)
        {
            // Each flag is only ever set to true during the loop, except sm, which a hidden duplex
            // fiber resets to false; all four are consumed by SetFileTypeDirection after the loop.
            bool mm = false;
            bool sm = false;
            bool pm = false;
            bool lsCertified = false;

            foreach (Measure measure in dataReaderObject.Measures)
            {
                if (measure is OltsMeasurement)
                {
                    mm = true;
                    // Plain OLTS measurements carry no direction and no duplex parent.
                    this.Measurements.Add(new OltsxMeasurement(measure as OltsMeasurement, this, MeasurementDirection.None, null, DuplexDirection.None));
                }
                else if (measure is OltsDuplexMeasurement)
                {
                    // Check for UniDirectional Duplex Measurement, 
                    // UniDirectional Measurement do not have Bi directional results
                    if ((measure as OltsDuplexMeasurement).HasBidirResults() == false)
                    {
                        // Fiber1 maps to AB/MainToRemote and Fiber2 to BA/RemoteToMain; hidden
                        // fibers are skipped, so one duplex measure adds zero, one or two
                        // measurements.
                        sm = true;
                        var dupMeas = measure as OltsDuplexMeasurement; // Duplex Unidirectional Measurement
                        if (!dupMeas.Fiber1.Hidden)
                        {
                            var fiber1Measurement = new OltsxMeasurement(dupMeas.Fiber1, this, MeasurementDirection.AB, dupMeas, DuplexDirection.MainToRemote);
                            // Duplex Unidirectional Measurement
                            this.Measurements.Add(fiber1Measurement);
                        }

                        if (!dupMeas.Fiber2.Hidden)
                        {
                            var fiber2Measurement = new OltsxMeasurement(dupMeas.Fiber2, this, MeasurementDirection.BA, dupMeas, DuplexDirection.RemoteToMain);
                            this.Measurements.Add(fiber2Measurement);
                            // Duplex Unidirectional Measurement
                        }

                        // Because sm is overwritten here, order matters: a duplex with a hidden
                        // fiber followed by one with both fibers visible ends with sm true, while
                        // the reverse order ends with sm false and lsCertified true.
                        if (dupMeas.Fiber1.Hidden || dupMeas.Fiber2.Hidden)
                        {
							sm = false;
							lsCertified = true;
                        }
                    }
                    else // BiDirectional outside
                    {
                        // Bidirectional fibers keep MeasurementDirection.None and differ only by
                        // DuplexDirection; hidden fibers add nothing, and unlike the
                        // unidirectional case they change no flag.
                        mm = true;
                        var dupMeas = measure as OltsDuplexMeasurement;
                        if (!dupMeas.Fiber1.Hidden)
                        {
                            var fiber1Measurement = new OltsxMeasurement(dupMeas.Fiber1, this, MeasurementDirection.None, dupMeas, DuplexDirection.MainToRemote);
                            // Duplex Partial Measurement
                            this.Measurements.Add(fiber1Measurement);
                        }

                        if (!dupMeas.Fiber2.Hidden)
                        {
                            var fiber2Measurement = new OltsxMeasurement(dupMeas.Fiber2, this, MeasurementDirection.None, dupMeas, DuplexDirection.RemoteToMain);
                            this.Measurements.Add(fiber2Measurement);
                            // Duplex Partial Measurement
                        }
                    }
                }
                else if (measure is PMMeasure)
                {
                    var pmm = measure as PMMeasure;
                    // Only the first entry is inspected. An empty Measures list fails this test
                    // and so still sets pm before the continue below skips it.
                    if (pmm.Measures.Count > 0 && pmm.Measures[0].MeasurementUnit == PMMeasurementUnit.TransmitReceive)
                    {
                        lsCertified = true;
                    }
                    else
                    {
                        pm = true;
                    }

                    if (pmm.Measures.Count <= 0)
                    {
                        continue;
                    }

                    PMMeasureData pmmdata = pmm.Measures[0];
                    // Adding requires the TransmitReceive unit, which is exactly the case that set
                    // lsCertified, so a measure that set pm is never added to Measurements.
                    if (pmmdata.MeasurementMode == PMMeasurementMode.AbsolutePower &&
                        pmmdata.MeasurementUnit == PMMeasurementUnit.TransmitReceive)
                    {
                        OltsMeasurment oltsMeasurmentObject = new OltsMeasurment(measure, this);
                        this.Measurements.Add(oltsMeasurmentObject);
                    }
                }
                else
                {
                    // Any other measure type is wrapped directly and leaves every flag unchanged.
                    OltsMeasurment oltsMeasurmentObject = new OltsMeasurment(measure, this);
                    this.Measurements.Add(oltsMeasurmentObject);
                }
            }
			this.SetFileTypeDirection(mm, sm, pm, lsCertified);

			// The list is built after the loop, so this file's new measurements are certified
			// together with those already open in the measurement window.
			List<IMeasurement> allMeasurements = new List<IMeasurement>();
			allMeasurements.AddRange(ServiceRepository.MeasurementWindowService.OpenedMeasurements);
			allMeasurements.AddRange(this.Measurements);
			OltsPlug.OltsFileProcessing.UpdateCertificationInformation(allMeasurements, false);
		}
    }
}
