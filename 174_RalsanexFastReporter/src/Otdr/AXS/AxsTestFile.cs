/*
 * Wraps loaded OlmData as an OTDR test file for the reporter. The constructor sets the file type,
 * adds the .trcx save filter, sets up the window info and tags the file for telemetry. The
 * InitMeasurements override turns each OlmMeasurement into an AxsMeasurement, filling in missing
 * wavelengths from its link results, and puts every measurement under a single linked fiber.
 * Saving is handed to AxsFileOperations with the first measure, and the brief JSON maps the whole
 * data set, converted to JSON, to this file's name and path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;


using Ralsanex.Common;
using Ralsanex.Otdr;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Otdr.Kernos.DataClasses;
using Ralsanex.Otdr.SignalProcessing;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Exceptions;
using Ralsanex.FastReporter.ContractLayer.Delegates;
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ResourcesConstants;

using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.FastReporter.OtdrOlm;

using Ralsanex.Olm;
using Ralsanex.Olm.Cidm;

namespace Ralsanex.FastReporter.Otdr.AXS
{
    /// <summary>
    /// Otdr data base class derived from CDP common base class
    /// </summary>
    public sealed class AxsTestFile : OtdrOlmBaseTestFile
    {
        #region Constructor for OtdrOlmBaseTestFile
        /// <summary>
        /// Creates a new instance of AxsTestFile class 
        /// </summary>
        public AxsTestFile(OlmData olmData, string fileName)
            : base(olmData, fileName, ServiceRepository.MeasurementSelectionService)
        {
            this.FileType = "OTDR";

            // The check keeps the .trcx filter from appearing twice in the save-as list.
            if (!this.SaveAsSupportedExtensions.Contains("OTDR (*.trcx)|*.trcx"))
            {
                this.SaveAsSupportedExtensions.Add("OTDR (*.trcx)|*.trcx");
            }

            // Identifier updates inside this call read Measurements[0], so they happen only if the
            // measurement list already holds entries at this point.
            this.InitFileWindowInfo();

            this.CustomProperties.Add("TelemetryType", "OTDRx");
        }
        #endregion Constructor for OtdrOlmBaseTestFile

        #region InitFileWindowInfo

        private void InitFileWindowInfo()
        {
            // The base overload builds FileWindowInfo from the report settings before the
            // plug-specific fields below are read.
            this.InitFileWindowInfo(ServiceRepository.ReportSettings);

            // The cast runs after the base setup above; a null window info, an empty field
            // collection or an empty measurement list skips the identifier update.
            FieldCollection dockWindowInfoPlugSpecificFields = ((DockWindowInfo)this.FileWindowInfo)?.PlugSpecificFields;
            if (dockWindowInfoPlugSpecificFields != null && dockWindowInfoPlugSpecificFields.Count > 0 && this.Measurements.Count > 0)
            {
                // Add/Modify/Remove Identifier(s) - Test SOR - DockWindow
                ((DockWindowInfo)this.FileWindowInfo).PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(Measurements[0]);
            }

        }
        #endregion InitFileWindowInfo

        #region GetFileDirection

        protected override MeasurementDirection	GetFileDirection(OlmData data)
        {
            // The direction is always AB; the data argument is not inspected.
            return MeasurementDirection.AB;
        }
        #endregion GetFileDirection

        #region InitMeasurements for MTS 8000 release

        /// <summary>
        /// This method is responsible for calling the method which filters the
        /// measurements and creates the Measurement list
        /// </summary>
        protected override void 	InitMeasurements(OlmData olmData)
        {
            foreach(OlmMeasurement om in olmData.OlmMeasures)
            {
                IMeasurement measurement	= null;

                // A null or empty wavelength list is rebuilt from the link results in their order;
                // for example, links at 1310 and 1550 give [1310, 1550], and duplicate wavelengths
                // are kept.
                if(om.WavelengthsUsed== null|| om.WavelengthsUsed.Length<=0)
                {
                    om.WavelengthsUsed = om.LinkResults.Select(linkResult => linkResult.Wavelength).ToArray();
                }
                // Each OlmMeasurement yields exactly one AxsMeasurement, which is given this file
                // as its owner.
                measurement = new AxsMeasurement(om,this);
                this.Measurements.Add(measurement);

            }
            // With no measurements, no linked group is added and FiberCount is not set here.
            if(this.Measurements.Count <= 0)
            {
                return;
            }

            // Only the AXS Link Layout is supported
            this.LinkedMeasurements.Add(1, this.Measurements);
            this.FiberCount = 1;

        }
        #endregion InitMeasurements for MTS 8000 release
        #region SaveAsFile

        public override bool 	SaveAsFile	(string strNewFilePath,
            string strSelectedFilter,
            out List<string> saveAsFilesList,
            ref bool isOkToAllMessage,
            ref bool isNoToAllMessage)
        {
            // Only the first OlmMeasurement of the loaded data is passed on; the selected filter
            // and the OK/No-to-all flags are not used.
            return AxsFileOperations.SaveAsFile(strNewFilePath, out saveAsFilesList,
                ((OlmData)this.DataReaderObject).OlmMeasures[0]);
        }
        #endregion SaveAsFile

        #region BriefJson

        public override Dictionary<string, List<DorlerexExchangeComplementsInfo>> GetBriefJsonData()
        {
            var olmData = (OlmData)this.DataReaderObject;
            // The result has a single entry: its key is the JSON of the entire OlmData, and its
            // value lists one complement holding the short file name, the full path and a null
            // third argument.
            Dictionary<string, List<DorlerexExchangeComplementsInfo>> jsonDataList = new Dictionary<string, List<DorlerexExchangeComplementsInfo>>
            {
                {
                    Olm.Cidm.Converter.ToOpticalMeasurementJsonString(olmData),
                    new List<DorlerexExchangeComplementsInfo>
                    {
                        new DorlerexExchangeComplementsInfo(Path.GetFileName(this.FileName), this.FileName, null)
                    }
                }
            };

            return jsonDataList;
        }
        #endregion
    }
}
