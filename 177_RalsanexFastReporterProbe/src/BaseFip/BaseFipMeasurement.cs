/*
 * Base implementation of IMeasurement for FIP probe measurements. It holds the page groups,
 * matching info, thresholds and filter lists that the reporter reads. BuildMeasurementData,
 * UpdateMatchingIdentifiers and UpdateMeasurements are empty virtuals that subclasses can override
 * to fill MeasurementData. Equals depends on that data and calls BuildMeasurementData on the other
 * measurement when its data is empty. Subclasses call BuildFilterString to publish their filter
 * columns, and GetIdentifiersForMainMeasurement always returns an empty list.
 */
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Probe.FIP500.Thresholds;
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.Probe.BaseFip
{
    public class BaseFipMeasurement : IMeasurement
    {
        public List<FiberResult> FiberResults { get; set; }
        public List<ZoneThresholds> ZoneThresholds { get; set; }
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();
        public string MeasurementType { get; set; }
        public string DisplayType { get; set; }
        public bool CanBeDeleted { get; set; }
        public bool CanBeMerged { get; set; }

        public FieldOfApplication FieldOfApplication { get; set; }

        /// <summary>
        /// This is empty here. Equals calls it on the compared measurement when that measurement's
        /// MeasurementData is null or empty, so an override must fill MeasurementData for the
        /// comparison to find anything.
        /// </summary>
        public virtual void BuildMeasurementData()
        {
        }
        public virtual void UpdateMatchingIdentifiers()
        {

        }
        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();
        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();
        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();
        /// <summary>
        /// Starts as Unknown until something assigns a verdict.
        /// </summary>
        public Verdict Status { get; set; } = Verdict.Unknown;
        public Dictionary<string, List<string>> FilterInfo { get; set; }
        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }
        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();
        public void ShowDiagnostics()
        {
        }
        public virtual void UpdateMeasurements(Field field)
        {
        }

        public ThresholdItemCollection CustomThresholds { get; set; }

        /// <summary>
        /// Always returns a new empty list, whatever the measurement holds.
        /// </summary>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            return new List<string>();
        }

        /// <summary>
        /// Each call replaces FilterInfo with a new map. The FIP entry lists the FIP-specific
        /// columns, and the other four entries come from the shared filter-string builders, keyed
        /// by localized resource names.
        /// </summary>
        protected void BuildFilterString()
        {
            FilterInfo =
                new Dictionary<string, List<string>>()
                {
                    {"FIP", BuildFipFilterString()},
                    {Resources.MeasurementLocation, Common.UI.Controls.Services.FilterStrings.BuildLocationFilterString()},
                    {Resources.MeasurementInstruments, Common.UI.Controls.Services.FilterStrings.BuildInstrumentsFilterString()},
                    {Resources.MeasurementJob, Common.UI.Controls.Services.FilterStrings.BuildJobFilterString()},
                    {Resources.MeasurementOperators, Common.UI.Controls.Services.FilterStrings.BuildOperatorsFilterString()}
                };
        }

        private List<string> BuildFipFilterString()
        {
            List<string> list = new List<string>
            {
                Resources.Status,
                Resources.Identifiers,
                Resources.Type,
                Resources.Direction,
                Resources.TestDateTime
            };
            return list;
        }
        public object MeasurementReaderObject { get; set; }

        public ITestFile TestFile { get; set; }
        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Two measurements count as identical only when all of these hold: their file names
        /// differ, this MeasurementData is non-empty, the acquisition times match, and both hold
        /// the same CONFIGURATIONNAME value in the test parameter group of the ProbeSummaryPage
        /// group.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            // Builds the other measurement's data first, which changes that object, so the summary
            // lookup below has something to read.
            if (measurementToCompare.MeasurementData == null || measurementToCompare.MeasurementData != null && measurementToCompare.MeasurementData.Count==0)
            { measurementToCompare.BuildMeasurementData(); }
           
            bool isIdentical = false;
            // Any exception, such as a null TestFile or a missing group or field key, is swallowed
            // and leaves the result false.
            try
            {
                // A matching file name returns false at once, so a measurement compared with
                // itself is never reported as identical.
                if (TestFile.FileName == measurementToCompare.TestFile.FileName) return false;
                if (MeasurementData.Count > 0 && AcquisitionDateTime == measurementToCompare.AcquisitionDateTime && MeasurementData["ProbeSummaryPage"].GroupsList[Resources.TestParameter].Fields["CONFIGURATIONNAME"].Value.ToString() ==
                    measurementToCompare.MeasurementData["ProbeSummaryPage"].GroupsList[Resources.TestParameter].Fields["CONFIGURATIONNAME"].Value.ToString())
                    isIdentical = true;

            }
            catch (Exception)
            {
            }
            return isIdentical;
        }

        public DateTime AcquisitionDateTime { get; set; }
        public bool SelectMeasurementWithFileSelection { get; set; }
        public bool SupportMainMeasurement { get; set; }
        public JobFileData JobFileDetails { get; set; }
    }
}
