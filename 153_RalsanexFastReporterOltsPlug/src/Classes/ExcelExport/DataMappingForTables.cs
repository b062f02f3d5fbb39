/*
 * Builds a two-level lookup for a report data set: table name, then column name, then a mapper
 * string. MapFields is the entry point. It checks the data set for a fixed list of table names.
 * For each table it finds, it hands that table to a helper, which registers an inner dictionary
 * under the table's name and then adds one entry for each recognised column the table actually
 * has. Mapper values are empty strings, fixed literals, dotted paths, or text read from resource
 * classes when MapFields runs. One shared instance is exposed through GetInstance, and each
 * MapFields call starts from a new outer dictionary.
 */
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts.ExcelReports;
using Ralsanex.FastReporter.OltsPlug.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    /// <summary>
    /// A class that represents the mapping of the Olts Scenario.
    /// </summary>
    internal sealed class DataMappingForTables : IMapReportFields
    {
        /// <summary>
        /// Initializes a new instance of the DataMappingForTables class.
        /// </summary>
        private DataMappingForTables()
        {
        }

        /// <summary>
        /// Gets the instance object stored in this class.
        /// </summary>
        /// <returns>The class instance object.</returns>
        /// <remarks>Note that the getting of the instance object does not require an instance of the class to exist.</remarks>
        internal static DataMappingForTables GetInstance()
        {
            // The object is created once by the static field initializer further down and returned
            // unchanged on every call. The class has no instance fields, so callers that share it
            // share no per-call data.
            return ClassInstance;
        }


        /// <summary>
        /// Summary mapping
        /// </summary>
        private static void Summary(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            // Each helper follows the same pattern: create the inner dictionary, register it under
            // the table's own name, then fill it. The outer dictionary holds a reference to the
            // inner one, so entries added after registration still appear in the returned result.
            var fieldMappingForSummary = new Dictionary<string, string>();
            // Dictionary.Add throws ArgumentException when the key already exists, so a table name
            // can be registered only once per outer dictionary. Registration happens before any
            // column check, so a table with none of the listed columns still gets an empty inner
            // dictionary.
            tableFields.Add(table.TableName, fieldMappingForSummary);
            // Only the columns named here are mapped; any other column in the table gets no entry.
            // A column that is present but maps to string.Empty is still recorded by name.
            if (table.Columns.Contains("FiberType"))
            {
                fieldMappingForSummary.Add("FiberType", string.Empty);
            }

            if (table.Columns.Contains("PassFailStatusImage"))
            {
                fieldMappingForSummary.Add("PassFailStatusImage", string.Empty);
            }

            if (table.Columns.Contains("MeasurementPassFailStatus"))
            {
                fieldMappingForSummary.Add("MeasurementPassFailStatus", string.Empty);
            }
        }

        /// <summary>
        /// Olts Fiber details mapping.
        /// </summary>
        private static void OltsFiberDetails(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            // Every fiber detail column maps to string.Empty, so this table contributes only the
            // names of the recognised columns it actually contains.
            var fieldMappingForOltsFiberDetails = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldMappingForOltsFiberDetails);
            if (table.Columns.Contains("FiberID"))
            {
                fieldMappingForOltsFiberDetails.Add("FiberID", string.Empty);
            }

            if (table.Columns.Contains("Loss"))
            {
                fieldMappingForOltsFiberDetails.Add("Loss", string.Empty);
            }

            // The directional columns (AB and BA) are checked one by one, so a table can have
            // either, both or neither, and each one present gets its own entry.
            if (table.Columns.Contains("LossAB"))
            {
                fieldMappingForOltsFiberDetails.Add("LossAB", string.Empty);
            }

            if (table.Columns.Contains("LossBA"))
            {
                fieldMappingForOltsFiberDetails.Add("LossBA", string.Empty);
            }

            if (table.Columns.Contains("AverageLoss"))
            {
                fieldMappingForOltsFiberDetails.Add("AverageLoss", string.Empty);
            }

            if (table.Columns.Contains("LossPassFailStatus"))
            {
                fieldMappingForOltsFiberDetails.Add("LossPassFailStatus", string.Empty);
            }

            if (table.Columns.Contains("LossPassFailStatusAB"))
            {
                fieldMappingForOltsFiberDetails.Add("LossPassFailStatusAB", string.Empty);
            }

            if (table.Columns.Contains("LossPassFailStatusBA"))
            {
                fieldMappingForOltsFiberDetails.Add("LossPassFailStatusBA", string.Empty);
            }

            if (table.Columns.Contains("AverageLossPassFailStatus"))
            {
                fieldMappingForOltsFiberDetails.Add("AverageLossPassFailStatus", string.Empty);
            }

            if (table.Columns.Contains("Reference"))
            {
                fieldMappingForOltsFiberDetails.Add("Reference", string.Empty);
            }

            if (table.Columns.Contains("ReferenceAB"))
            {
                fieldMappingForOltsFiberDetails.Add("ReferenceAB", string.Empty);
            }

            if (table.Columns.Contains("ReferenceBA"))
            {
                fieldMappingForOltsFiberDetails.Add("ReferenceBA", string.Empty);
            }

            if (table.Columns.Contains("Wavelength"))
            {
                fieldMappingForOltsFiberDetails.Add("Wavelength", string.Empty);
            }

            if (table.Columns.Contains("UniqueID"))
            {
                fieldMappingForOltsFiberDetails.Add("UniqueID", string.Empty);
            }

            // UniqueID and UniqueFiberID are separate checks; a table that has both gets two
            // entries.
            if (table.Columns.Contains("UniqueFiberID"))
            {
                fieldMappingForOltsFiberDetails.Add("UniqueFiberID", string.Empty);
            }
        }

        /// <summary>
        /// Threshold mapping
        /// </summary>
        private static void Thresholds(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            // Threshold columns take three kinds of value: dotted literals, text from the Resource
            // class, and empty strings. Which kind a column gets is fixed by the branch it
            // matches.
            var fieldMappingForThresholds = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldMappingForThresholds);
            if (table.Columns.Contains("Wavelength"))
            {
                // Each literal joins a group name and a field name with a dot. For example,
                // LossByKmApply maps to "Loss/km.Apply", where the group part itself contains a
                // slash.
                fieldMappingForThresholds.Add("Wavelength", "Wavelength.Wavelength");
            }

            if (table.Columns.Contains("LossApply"))
            {
                fieldMappingForThresholds.Add("LossApply", "Loss.Apply");
            }

            if (table.Columns.Contains("LossFail"))
            {
                fieldMappingForThresholds.Add("LossFail", "Loss.Fail");
            }

            if (table.Columns.Contains("LossByKmApply"))
            {
                fieldMappingForThresholds.Add("LossByKmApply", "Loss/km.Apply");
            }

            if (table.Columns.Contains("LossByKmFail"))
            {
                fieldMappingForThresholds.Add("LossByKmFail", "Loss/km.Fail");
            }

            if (table.Columns.Contains("ORLApply"))
            {
                fieldMappingForThresholds.Add("ORLApply", "ORL.Apply");
            }

            if (table.Columns.Contains("ORLFail"))
            {
                fieldMappingForThresholds.Add("ORLFail", "ORL.Fail");
            }

            // MinLinkLength maps to an empty string, while MaxLinkLength further down maps to
            // resource text, so the two length limits are treated differently.
            if (table.Columns.Contains("MinLinkLength"))
            {
                fieldMappingForThresholds.Add("MinLinkLength", string.Empty);
            }

            if (table.Columns.Contains("TestCordToDutLoss"))
            {
                // Resource values are read from the resource properties every time MapFields runs,
                // so the stored text is whatever those properties return at that moment.
                fieldMappingForThresholds.Add("TestCordToDutLoss", Resource.TestCordToFut);
            }

            if (table.Columns.Contains("TestCordToTestCordLoss"))
            {
                fieldMappingForThresholds.Add("TestCordToTestCordLoss", Resource.TestCordToTestCord);
            }

            if (table.Columns.Contains("MaxLinkLoss"))
            {
                fieldMappingForThresholds.Add("MaxLinkLoss", string.Empty);
            }

            if (table.Columns.Contains("MinLinkLoss"))
            {
                fieldMappingForThresholds.Add("MinLinkLoss", string.Empty);
            }

            if (table.Columns.Contains("MaxLinkLength"))
            {
                fieldMappingForThresholds.Add("MaxLinkLength", Resource.MaximumLinkLength);
            }

            if (table.Columns.Contains("ThresholdsStandardName"))
            {
                fieldMappingForThresholds.Add("ThresholdsStandardName", string.Empty);
            }

            if (table.Columns.Contains("MaxAttenuation"))
            {
                fieldMappingForThresholds.Add("MaxAttenuation", Resource.FiberAttenuation);
            }

            if (table.Columns.Contains("MaxDynamicLoss"))
            {
                // This value comes from a keyed GetString lookup rather than a resource property.
                // The key "MaxDynamicLoss" must match the name of the resource entry exactly.
                fieldMappingForThresholds.Add("MaxDynamicLoss", OltsProjectPropertiesSetting.CommonResourceManager.GetString("MaxDynamicLoss"));
            }

            if (table.Columns.Contains("SpliceLoss"))
            {
                fieldMappingForThresholds.Add("SpliceLoss", Resource.SpliceLoss);
            }

            if (table.Columns.Contains("ConnectorLoss"))
            {
                fieldMappingForThresholds.Add("ConnectorLoss", Resource.ConnectorLoss);
            }

            if (table.Columns.Contains("FirstConnectorLoss"))
            {
                // The first and last connector columns each have their own resource text, separate
                // from the general ConnectorLoss entry above.
                fieldMappingForThresholds.Add("FirstConnectorLoss", Resource.Connector_First);
            }

            if (table.Columns.Contains("LastConnectorLoss"))
            {
                fieldMappingForThresholds.Add("LastConnectorLoss", Resource.Connector_Last);
            }

            if (table.Columns.Contains("ExpectedPolarity"))
            {
                fieldMappingForThresholds.Add("ExpectedPolarity", string.Empty);
            }

            if (table.Columns.Contains("FibersLayout"))
            {
                fieldMappingForThresholds.Add("FibersLayout", string.Empty);
            }

            // Image columns such as FibersLayoutImage are recognised like any other column and
            // mapped to an empty string.
            if (table.Columns.Contains("FibersLayoutImage"))
            {
                fieldMappingForThresholds.Add("FibersLayoutImage", string.Empty);
            }

            if (table.Columns.Contains("FibersNotEvaluated"))
            {
                fieldMappingForThresholds.Add("FibersNotEvaluated", string.Empty);
            }

            if (table.Columns.Contains("FibersNotEvaluatedImage"))
            {
                fieldMappingForThresholds.Add("FibersNotEvaluatedImage", string.Empty);
            }

            // The four "Apply" columns for link and length loss limits all map to empty strings,
            // unlike the dotted Apply literals at the top of this method.
            if (table.Columns.Contains("MinLinkLossApply"))
            {
                fieldMappingForThresholds.Add("MinLinkLossApply", string.Empty);
            }

            if (table.Columns.Contains("MaxLinkLossApply"))
            {
                fieldMappingForThresholds.Add("MaxLinkLossApply", string.Empty);
            }

            if (table.Columns.Contains("MaxLengthLossApply"))
            {
                fieldMappingForThresholds.Add("MaxLengthLossApply", string.Empty);
            }

            if (table.Columns.Contains("MinLengthLossApply"))
            {
                fieldMappingForThresholds.Add("MinLengthLossApply", string.Empty);
            }

            if (table.Columns.Contains("ThresholdType"))
            {
                fieldMappingForThresholds.Add("ThresholdType", string.Empty);
            }
        }

        /// <summary>
        /// Olts Data table mapping
        /// </summary>
        private static void OltsTable(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            // The result table has the largest mapping. It uses header texts from resources, short
            // lowercase codes for most pass/fail columns, member values of OltsResultsColumnsName,
            // and empty strings.
            var fieldMappingForOltsTableList = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldMappingForOltsTableList);
            if (table.Columns.Contains("Wavelength"))
            {
                fieldMappingForOltsTableList.Add("Wavelength", Resource.RT_WaveLength);
            }

            if (table.Columns.Contains("OLTSLossAB"))
            {
                fieldMappingForOltsTableList.Add("OLTSLossAB", Resource.RT_LossAB);
            }

            if (table.Columns.Contains("AverageLoss"))
            {
                fieldMappingForOltsTableList.Add("AverageLoss", Resource.AverageLossWithUnit);
            }

            if (table.Columns.Contains("AverageLossPassFailStatus"))
            {
                // Three status columns share the code "avgloss": AverageLossPassFailStatus,
                // LossAveragePassFailStatus and LossBidirFromConfigPassFailStatus. This is allowed
                // because the inner dictionary is keyed only by column name.
                fieldMappingForOltsTableList.Add("AverageLossPassFailStatus", "avgloss");
            }

            if (table.Columns.Contains("OLTSLossABPassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("OLTSLossABPassFailStatus", "lossab");
            }

            if (table.Columns.Contains("OLTSLossBA"))
            {
                fieldMappingForOltsTableList.Add("OLTSLossBA", Resource.RT_LossBA);
            }

            if (table.Columns.Contains("OLTSLossBAPassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("OLTSLossBAPassFailStatus", "lossba");
            }

            if (table.Columns.Contains("LossAverage"))
            {
                // LossAverage, LossBidirFromConfig and LossBidirFromConfigAverageOrWorst all map
                // to the same RT_Average text. A table that has more than one of them gets that
                // same text on each column.
                fieldMappingForOltsTableList.Add("LossAverage", Resource.RT_Average);
            }

            if (table.Columns.Contains("LossAveragePassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("LossAveragePassFailStatus", "avgloss");
            }

            if (table.Columns.Contains("LossWorst"))
            {
                fieldMappingForOltsTableList.Add("LossWorst", Resource.RT_Worst);
            }

            if (table.Columns.Contains("LossBidirFromConfig"))
            {
                fieldMappingForOltsTableList.Add("LossBidirFromConfig", Resource.RT_Average);
            }

            if (table.Columns.Contains("LossBidirFromConfigAverageOrWorst"))
            {
                fieldMappingForOltsTableList.Add("LossBidirFromConfigAverageOrWorst", Resource.RT_Average);
            }

            if (table.Columns.Contains("LossWorstPassFailStatus"))
            {
                // Worst loss has its own code, "worstloss", separate from the shared average code.
                fieldMappingForOltsTableList.Add("LossWorstPassFailStatus", "worstloss");
            }

            if (table.Columns.Contains("LossBidirFromConfigPassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("LossBidirFromConfigPassFailStatus", "avgloss");
            }

            if (table.Columns.Contains("RefAB"))
            {
                fieldMappingForOltsTableList.Add("RefAB", Resource.RT_RefAB);
            }

            if (table.Columns.Contains("RefBA"))
            {
                fieldMappingForOltsTableList.Add("RefBA", Resource.RT_RefBA);
            }

            if (table.Columns.Contains("ORLA"))
            {
                // The ORL headers are fixed literals with the unit written into them, so unlike
                // most headers here they do not come from resources.
                fieldMappingForOltsTableList.Add("ORLA", "ORL A (dB)");
            }

            if (table.Columns.Contains("ORLAPassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("ORLAPassFailStatus", "orla");
            }

            if (table.Columns.Contains("ORLB"))
            {
                fieldMappingForOltsTableList.Add("ORLB", "ORL B (dB)");
            }

            if (table.Columns.Contains("ORLBPassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("ORLBPassFailStatus", "orlb");
            }

            if (table.Columns.Contains("FiberLength"))
            {
                // The header is made by inserting the current display distance unit into the
                // RT_FiberLength format text. For example, a format of "Length ({0})" with a unit
                // of km gives "Length (km)". The unit is read when MapFields runs, so a mapping
                // built earlier keeps the unit that was set at that time. string.Format throws if
                // the resource text is not a valid format string.
                fieldMappingForOltsTableList.Add("FiberLength", string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit));
            }

            if (table.Columns.Contains("ReferenceUnit"))
            {
                fieldMappingForOltsTableList.Add("ReferenceUnit", string.Empty);
            }

            // The minimum and maximum loss values and their status columns all map to empty
            // strings, unlike the other status columns, which get codes.
            if (table.Columns.Contains("MaxLoss"))
            {
                fieldMappingForOltsTableList.Add("MaxLoss", string.Empty);
            }

            if (table.Columns.Contains("MinLoss"))
            {
                fieldMappingForOltsTableList.Add("MinLoss", string.Empty);
            }

            if (table.Columns.Contains("MaxLossPassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("MaxLossPassFailStatus", string.Empty);
            }

            if (table.Columns.Contains("MinLossPassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("MinLossPassFailStatus", string.Empty);
            }

            // The application, PON technology, ITU channel and modulation columns are recorded by
            // name only.
            if (table.Columns.Contains("ApplicationName"))
            {
                fieldMappingForOltsTableList.Add("ApplicationName", string.Empty);
            }

            if (table.Columns.Contains("PonTechnology"))
            {
                fieldMappingForOltsTableList.Add("PonTechnology", string.Empty);
            }

            if (table.Columns.Contains("ITUChannel"))
            {
                fieldMappingForOltsTableList.Add("ITUChannel", string.Empty);
            }

            if (table.Columns.Contains("Modulation"))
            {
                fieldMappingForOltsTableList.Add("Modulation", string.Empty);
            }

            if (table.Columns.Contains("Polarity"))
            {
                fieldMappingForOltsTableList.Add("Polarity", string.Empty);
            }

            if (table.Columns.Contains("PolarityVerdict"))
            {
                // Some columns map to a literal equal to their own name, as here and for
                // ReferenceDateTime below.
                fieldMappingForOltsTableList.Add("PolarityVerdict", "PolarityVerdict");
            }

            if (table.Columns.Contains("FiberType"))
            {
                fieldMappingForOltsTableList.Add("FiberType", string.Empty);
            }

            if (table.Columns.Contains("LengthPassFailVerdict"))
            {
                // LengthPassFailVerdict and FiberLengthPassFailStatus both map to "LengthStatus",
                // so either one, or both, can appear with the same value.
                fieldMappingForOltsTableList.Add("LengthPassFailVerdict", "LengthStatus");
            }

            if (table.Columns.Contains("LossMargin"))
            {
                fieldMappingForOltsTableList.Add("LossMargin", string.Empty);
            }

            if (table.Columns.Contains("FiberLengthPassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("FiberLengthPassFailStatus", "LengthStatus");
            }

            // The reference status codes follow the direction in the column name: AtoB gives
            // "RefABStatus" and BtoA gives "RefBAStatus".
            if (table.Columns.Contains("RefAtoBPassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("RefAtoBPassFailStatus", "RefABStatus");
            }

            if (table.Columns.Contains("TestCordVerification"))
            {
                fieldMappingForOltsTableList.Add("TestCordVerification", string.Empty);
            }

            if (table.Columns.Contains("TestCordVerificationAtoB"))
            {
                fieldMappingForOltsTableList.Add("TestCordVerificationAtoB", string.Empty);
            }

            if (table.Columns.Contains("TestCordVerificationBtoA"))
            {
                fieldMappingForOltsTableList.Add("TestCordVerificationBtoA", string.Empty);
            }

            if (table.Columns.Contains("TestCordVerificationPassFailStatus"))
            {
                // The three test cord verification status columns take their values from
                // OltsResultsColumnsName members, while the matching value columns above map to
                // empty strings.
                fieldMappingForOltsTableList.Add("TestCordVerificationPassFailStatus", OltsResultsColumnsName.TcVerificationStatus);
            }

            if (table.Columns.Contains("TestCordVerificationAtoBPassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("TestCordVerificationAtoBPassFailStatus", OltsResultsColumnsName.TcVerificationAToBStatus);
            }

            if (table.Columns.Contains("TestCordVerificationBtoAPassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("TestCordVerificationBtoAPassFailStatus", OltsResultsColumnsName.TcVerificationBToAStatus);
            }

            if (table.Columns.Contains("RefBtoAPassFailStatus"))
            {
                fieldMappingForOltsTableList.Add("RefBtoAPassFailStatus", "RefBAStatus");
            }

            if (table.Columns.Contains("ReferenceMethod"))
            {
                fieldMappingForOltsTableList.Add("ReferenceMethod", string.Empty);
            }

            // TestCord, TestUnits and Diagnostic also map to OltsResultsColumnsName members.
            // Diagnostic pairs with a member whose name differs from the column name.
            if (table.Columns.Contains("TestCord"))
            {
                fieldMappingForOltsTableList.Add("TestCord", OltsResultsColumnsName.TestCord);
            }

            if (table.Columns.Contains("TestUnits"))
            {
                fieldMappingForOltsTableList.Add("TestUnits", OltsResultsColumnsName.TestUnits);
            }

            if (table.Columns.Contains("Diagnostic"))
            {
                fieldMappingForOltsTableList.Add("Diagnostic", OltsResultsColumnsName.DiagnosticsResultObject);
            }

            if (table.Columns.Contains("ReferenceDateTime"))
            {
                fieldMappingForOltsTableList.Add("ReferenceDateTime", "ReferenceDateTime");
            }

            if (table.Columns.Contains("Standard"))
            {
                // Standard and Direction use the Resources alias declared among the usings, not
                // the Resource class used elsewhere in this method.
                fieldMappingForOltsTableList.Add("Standard", Resources.Standard);
            }

            if (table.Columns.Contains("Direction"))
            {
                fieldMappingForOltsTableList.Add("Direction", Resources.Direction);
            }
        }

        /// <summary>
        /// Olts Link definition mapping
        /// </summary>
        private static void OltsLinkDefinition(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            // Every value in this table is built by adding a fixed suffix to the Summary resource
            // text, which is read once into strTitle. For example, if that text were "Summary",
            // FiberType would map to "Summary.LinkDefintion.FiberType".
            var fieldMappingForOltsLinkDefinition = new Dictionary<string, string>();
            var strTitle = Resources.Summary;
            tableFields.Add(table.TableName, fieldMappingForOltsLinkDefinition);
            if (table.Columns.Contains("FiberType"))
            {
                fieldMappingForOltsLinkDefinition.Add("FiberType", strTitle + ".LinkDefintion.FiberType");
            }

            if (table.Columns.Contains("NumberOfConnections"))
            {
                fieldMappingForOltsLinkDefinition.Add("NumberOfConnections", strTitle + ".LinkDefintion.NumberOfConnections");
            }

            if (table.Columns.Contains("NumberOfSplices"))
            {
                // Each suffix is written out as its own literal rather than taken from the column
                // name, and here the column NumberOfSplices gets the suffix ending in
                // NumberOfSplice.
                fieldMappingForOltsLinkDefinition.Add("NumberOfSplices", strTitle + ".LinkDefintion.NumberOfSplice");
            }
        }

        /// <summary>
        /// Olts graph mapping
        /// </summary>
        private static void OltsGraph(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            // All four graph columns map to empty strings, so this table records only which of the
            // single and duplex link columns, with or without details, it contains.
            var fieldMappingForOltsGraphMeasurement = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldMappingForOltsGraphMeasurement);
            if (table.Columns.Contains("Link"))
            {
                fieldMappingForOltsGraphMeasurement.Add("Link", string.Empty);
            }

            if (table.Columns.Contains("LinkWithDetails"))
            {
                fieldMappingForOltsGraphMeasurement.Add("LinkWithDetails", string.Empty);
            }

            if (table.Columns.Contains("DuplexLink"))
            {
                fieldMappingForOltsGraphMeasurement.Add("DuplexLink", string.Empty);
            }

            if (table.Columns.Contains("DuplexLinkWithDetails"))
            {
                fieldMappingForOltsGraphMeasurement.Add("DuplexLinkWithDetails", string.Empty);
            }
        }

        /// <summary>
        /// Olts thresholds status mapping
        /// </summary>
        private static void OltsThresholdsStatus(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            // The variable has the same name as the one in the fiber details helper, but it is a
            // new dictionary registered under this table's own name.
            var fieldMappingForOltsFiberDetails = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldMappingForOltsFiberDetails);
            if (table.Columns.Contains("ThresholdsStandardName"))
            {
                fieldMappingForOltsFiberDetails.Add("ThresholdsStandardName", string.Empty);
            }

            if (table.Columns.Contains("ThresholdsStandardPassFailStatusImage"))
            {
                fieldMappingForOltsFiberDetails.Add("ThresholdsStandardPassFailStatusImage", string.Empty);
            }
        }

        /// <summary>
        /// Method to map the fields.
        /// <param name="ds">Dataset object.</param>
        /// <returns>Returns a dictionary containing table name as a key and value as a dictionary with key as field name and value as mapper name from metadata xml file.</returns>
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> MapFields(DataSet ds)
        {
            // A new outer dictionary is created on every call, so results returned by earlier
            // calls are never changed. A null ds throws NullReferenceException at the first Tables
            // access.
            Dictionary<string, Dictionary<string, string>> tableFields = new Dictionary<string, Dictionary<string, string>>();
            // Tables are picked by a fixed list of names; any other table in the data set is left
            // out of the result. The two IdentificationMapping helpers receive the same outer
            // dictionary as the helpers in this class.
            if (ds.Tables.Contains("Identification"))
            {
                IdentificationMapping.GeneralInformation(tableFields, ds.Tables["Identification"]);
            }

            if (ds.Tables.Contains("CustomIdentifiers"))
            {
                IdentificationMapping.CustomIdentifiers(tableFields, ds.Tables["CustomIdentifiers"]);
            }

            // Each table name below is looked up once and given to a single helper, so the helpers
            // in this class each register their table only once per call.
            if (ds.Tables.Contains("OLTSSummary"))
            {
                Summary(tableFields, ds.Tables["OLTSSummary"]);
            }

            if (ds.Tables.Contains("OLTSThresholds"))
            {
                Thresholds(tableFields, ds.Tables["OLTSThresholds"]);
            }

            if (ds.Tables.Contains("OLTSTable"))
            {
                OltsTable(tableFields, ds.Tables["OLTSTable"]);
            }

            if (ds.Tables.Contains("OLTSLinkDefinition"))
            {
                OltsLinkDefinition(tableFields, ds.Tables["OLTSLinkDefinition"]);
            }

            if (ds.Tables.Contains("OLTSGraph"))
            {
                OltsGraph(tableFields, ds.Tables["OLTSGraph"]);
            }

            if (ds.Tables.Contains("OLTSFiberDetails"))
            {
                OltsFiberDetails(tableFields, ds.Tables["OLTSFiberDetails"]);
            }

            if (ds.Tables.Contains("OLTSThresholdsStatus"))
            {
                OltsThresholdsStatus(tableFields, ds.Tables["OLTSThresholdsStatus"]);
            }

            if (ds.Tables.Contains("OLTSSettings"))
            {
                // OltsSettings and NetworkApplicationSummary are instance methods, unlike the
                // other helpers, so they are reached through this object even though they read no
                // instance data.
                OltsSettings(tableFields, ds.Tables["OLTSSettings"]);
            }

            if (ds.Tables.Contains("OltsMfNetworkApplicationSummary"))
            {
                this.NetworkApplicationSummary(tableFields, ds.Tables["OltsMfNetworkApplicationSummary"]);
            }
            // If the data set contains none of the listed tables, the returned dictionary is empty
            // but not null.
            return tableFields;
        }

        /// <summary>
        /// This static readonly field holds the single instance. It is initialised before
        /// GetInstance first reads it, and the private constructor stops code outside the class
        /// from creating more.
        /// </summary>
        private static readonly DataMappingForTables ClassInstance = new DataMappingForTables();

        /// <summary>
        /// Maps the network application summary table's StandardName and StandardStatus columns,
        /// both to empty strings. The inner dictionary is registered even when neither column is
        /// present.
        /// </summary>
        private void NetworkApplicationSummary(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            var fieldMappingForOltsTestCordDetails = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldMappingForOltsTestCordDetails);

            if (table.Columns.Contains("StandardName"))
            {
                fieldMappingForOltsTestCordDetails.Add("StandardName", string.Empty);
            }

            if (table.Columns.Contains("StandardStatus"))
            {
                fieldMappingForOltsTestCordDetails.Add("StandardStatus", string.Empty);
            }
        }

        /// <summary>
        /// Maps the settings table, whose only recognised column is OLTSReferenceUnit, to an empty
        /// value. As with the other helpers, the table's entry exists even when that column is
        /// missing.
        /// </summary>
        private void OltsSettings(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            var fieldMappingForOltsSettings = new Dictionary<string, string>();
            tableFields.Add(table.TableName, fieldMappingForOltsSettings);

            if (table.Columns.Contains("OLTSReferenceUnit"))
            {
                fieldMappingForOltsSettings.Add("OLTSReferenceUnit", string.Empty);
            }
        }
    }
}
