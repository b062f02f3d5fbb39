/*
 * Builds, from an OFM DataSet, a two-level dictionary that the report side receives through the
 * IMapReportFields contract: outer keys are table names, inner keys are column names, and each
 * inner value is an empty string, a caption (sometimes holding a "{0}" placeholder) or a dotted
 * path built from Resources strings. MapFields checks for nine table names from OfmManager and,
 * for each table present, calls one static helper. Each helper creates its own inner dictionary,
 * adds only the columns the table really has, and stores that dictionary under the table's
 * TableName in the outer dictionary passed to it. That outer dictionary is the only state the
 * helpers share, and it lives only for one MapFields call. Callers get the single instance through
 * GetInstance.
 */
namespace Ralsanex.FastReporter.Ofm.Reporting
{
    using System.Collections.Generic;
    using System.Data;

    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.Ofm.Helper;

    using Contracts = Ralsanex.FastReporter.ContractLayer.Interfaces;

    /// <summary>
    /// The OFM data mapping for reporting.
    /// </summary>
    public sealed class DataMappingForTables : Contracts.IMapReportFields
    {
        /// <summary>
        /// The singleton instance for creating this object.
        /// </summary>
        private static readonly DataMappingForTables Instance = new DataMappingForTables();

        /// <summary>
        /// Prevents a default instance of the <see cref="DataMappingForTables"/> class from being created.
        /// </summary>
        private DataMappingForTables()
        {
        }

        /// <summary>
        /// Maps the specified report fields dataset.
        /// </summary>
        /// <param name="ds">OFM information.</param>
        /// <returns>Returns report field mapped dataset.</returns>
        public Dictionary<string, Dictionary<string, string>> MapFields(DataSet ds)
        {
            // Outer result. Each helper below adds exactly one entry to it, so an empty DataSet,
            // or one holding none of the nine tables, returns an empty dictionary rather than
            // null. A null ds throws NullReferenceException at the first ds.Tables access.
            Dictionary<string, Dictionary<string, string>> tableFields = new Dictionary<string, Dictionary<string, string>>();
            // Each table is optional and checked on its own. A missing table simply gets no key,
            // and the others are still mapped. No helper reads what another one wrote, so the
            // order of these checks affects only the order in which keys are inserted.
            if (ds.Tables.Contains(OfmManager.DataTableGeneralInformationName))
            {
                GeneralInformation(tableFields, ds.Tables[OfmManager.DataTableGeneralInformationName]);
            }

            // The custom identifiers table is mapped apart from general information. Its name and
            // value columns become paths under the identification section.
            if (ds.Tables.Contains(OfmManager.DataTableCustomIdentifiersName))
            {
                CustomIdentifiers(tableFields, ds.Tables[OfmManager.DataTableCustomIdentifiersName]);
            }

            if (ds.Tables.Contains(OfmManager.DataTableOfmTableName))
            {
                // The OFM result table and the power table below give captions with "{0}"
                // placeholders. The threshold tables give dotted section.name.leaf paths. Both
                // kinds end up side by side in the same outer dictionary.
                OfmTable(tableFields, ds.Tables[OfmManager.DataTableOfmTableName]);
            }

            if (ds.Tables.Contains(OfmManager.DataTableOfmPowerTableName))
            {
                OfmPowerTable(tableFields, ds.Tables[OfmManager.DataTableOfmPowerTableName]);
            }

            // The link, element and demarcation limits all come from this one table. Power limits
            // come from the separate power thresholds table checked next.
            if (ds.Tables.Contains(OfmManager.DataTableOfmThresholdsName))
            {
                OfmThresholds(tableFields, ds.Tables[OfmManager.DataTableOfmThresholdsName]);
            }

            if (ds.Tables.Contains(OfmManager.DataTableOfmPowerThresholdsName))
            {
                OfmPowerThresholds(tableFields, ds.Tables[OfmManager.DataTableOfmPowerThresholdsName]);
            }

            // Summary columns map to paths under Resources.Summary, and graph columns map to a
            // single literal below.
            if (ds.Tables.Contains(OfmManager.DataTableOfmSummaryName))
            {
                OfmSummary(tableFields, ds.Tables[OfmManager.DataTableOfmSummaryName]);
            }

            if (ds.Tables.Contains(OfmManager.DataTableOfmElementTableName))
            {
                OfmElementsTable(tableFields, ds.Tables[OfmManager.DataTableOfmElementTableName]);
            }

            if (ds.Tables.Contains(OfmManager.DataTableOfmGraphName))
            {
                OfmGraph(tableFields, ds.Tables[OfmManager.DataTableOfmGraphName]);
            }

            // A present table always has a key, even if none of its expected columns was there,
            // and then maps to an empty inner dictionary. Example: a DataSet holding only the
            // power table, with its power and wavelength columns, returns one key (that table's
            // name) whose inner dictionary has two entries, Resources.Power + " {0}" and an empty
            // string.
            return tableFields;
        }

        /// <summary>
        /// Lists the per-element columns found in the element table. Only loss and reflectance get
        /// a caption. Every other recognized column is registered with an empty string, so the
        /// result still records which of those columns the table contains.
        /// </summary>
        private static void OfmElementsTable(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();
            // Each test uses Columns.Contains, so a column missing from the table is skipped
            // without error. Every helper in this class follows the same pattern of one if per
            // column followed by Dictionary.Add. Add throws ArgumentException when the key is
            // already present, so each column name can be added only once per table.
            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameWavelength))
            {
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNameWavelength, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameDirection))
            {
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNameDirection, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameElementNumber))
            {
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNameElementNumber, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameType))
            {
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNameType, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNamePosition))
            {
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNamePosition, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameLoss))
            {
                // The caption is the literal "Loss", not a Resources string and with no
                // placeholder. This differs from the loss caption in OfmTable, which is
                // Resources.Loss followed by " {0}".
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNameLoss, "Loss");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameLossPassFail))
            {
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNameLossPassFail, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameReflectance))
            {
                // Like loss above, this is a plain literal with no "{0}", so it does not change
                // with the wavelength.
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNameReflectance, "Reflectance");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameReflectancePassFail))
            {
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNameReflectancePassFail, string.Empty);
            }

            // The per-element verdict, its image and the span status are registered with empty
            // values, just like the separate loss and reflectance verdicts.
            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameElementPassFail))
            {
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNameElementPassFail, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameElementModifiedByUser))
            {
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNameElementModifiedByUser, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameElementDiagnostics))
            {
                retVal.Add(
                    OfmManager.DataTableOfmElementTableColumnNameElementDiagnostics,
                    string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameSpanStatus))
            {
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNameSpanStatus, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmElementTableColumnNameElementPassFailImage))
            {
                retVal.Add(OfmManager.DataTableOfmElementTableColumnNameElementPassFailImage, string.Empty);
            }

            // The inner dictionary is stored only after all columns are checked. If tableFields
            // already has this table name as a key, this Add throws and none of the element
            // columns reach the result.
            tableFields.Add(table.TableName, retVal);
        }

        /// <summary>
        /// Graph table mapping. The only recognized column is the literal "LinkView", not an
        /// OfmManager constant. A graph table without that column still gets an entry with an empty
        /// inner dictionary.
        /// </summary>
        private static void OfmGraph(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();
            if (table.Columns.Contains("LinkView"))
            {
                retVal.Add("LinkView", string.Empty);
            }

            tableFields.Add(table.TableName, retVal);
        }

        /// <summary>
        /// Gets an instance of DataMappingForTables.
        /// </summary>
        /// <returns>An instance of DataMappingForTables.</returns>
        public static DataMappingForTables GetInstance()
        {
            // Returns the one object created by the static field initializer. Because the
            // constructor is private, this is the only way to get an instance. The class has no
            // instance fields, and MapFields works only on its argument and dictionaries it
            // creates itself, so repeated calls on the shared instance leave nothing behind for
            // the next call.
            return Instance;
        }

        /// <summary>
        /// Maps threshold columns to dotted paths of the form section.name.leaf. The section is
        /// OfmLinkThresholds, OfmElementThresholds or OfmDemarcationThresholds, the name is a
        /// Resources string, and the leaf is FailValue for a limit column or IsApply for its
        /// matching Apply column. Example: the max link loss column maps to "OfmLinkThresholds." +
        /// Resources.MaxLinkLoss + ".FailValue", and its Apply column maps to the same prefix
        /// ending in ".IsApply".
        /// </summary>
        private static void OfmThresholds(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();

            // Link Thresholds
            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMaxLinkLoss))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMaxLinkLoss,
                    "OfmLinkThresholds." + Resources.MaxLinkLoss + ".FailValue");
            }

            // The Apply column reuses the section and Resources name of the limit above it, so the
            // pair differs only in the last segment. Each link limit below repeats this
            // value/Apply pairing.
            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMaxLinkLossApply))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMaxLinkLossApply,
                    "OfmLinkThresholds." + Resources.MaxLinkLoss + ".IsApply");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMinLinkLoss))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMinLinkLoss,
                    "OfmLinkThresholds." + Resources.MinLinkLoss + ".FailValue");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMinLinkLossApply))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMinLinkLossApply,
                    "OfmLinkThresholds." + Resources.MinLinkLoss + ".IsApply");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMaxLinkLength))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMaxLinkLength,
                    "OfmLinkThresholds." + Resources.MaxLinkLength + ".FailValue");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMaxLinkLengthApply))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMaxLinkLengthApply,
                    "OfmLinkThresholds." + Resources.MaxLinkLength + ".IsApply");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMinLinkLength))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMinLinkLength,
                    "OfmLinkThresholds." + Resources.MinLinkLength + ".FailValue");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMinLinkLengthApply))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMinLinkLengthApply,
                    "OfmLinkThresholds." + Resources.MinLinkLength + ".IsApply");
            }

            // The maximum link ORL closes the link group. There is no minimum ORL pair here.
            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMaxLinkOrl))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMaxLinkOrl,
                    "OfmLinkThresholds." + Resources.MaxLinkOrl + ".FailValue");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMaxLinkOrlApply))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMaxLinkOrlApply,
                    "OfmLinkThresholds." + Resources.MaxLinkOrl + ".IsApply");
            }

            // Element Thresholds
            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMaxConnectorLoss))
            {
                // The element thresholds have only value columns here, so each maps to a FailValue
                // leaf and no IsApply path is produced for them.
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMaxConnectorLoss,
                    "OfmElementThresholds." + Resources.MaximumConnectorLoss + ".FailValue");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMaxSpliceLoss))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMaxSpliceLoss,
                    "OfmElementThresholds." + Resources.MaximumSpliceLoss + ".FailValue");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameMaxConnectorReflectance))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameMaxConnectorReflectance,
                    "OfmElementThresholds." + Resources.MaximumConnectorReflectance + ".FailValue");
            }

            // Demarcation Parameters
            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameDemarcationLength))
            {
                // The demarcation length uses the general Resources.Length name, not a
                // demarcation-specific one, under the demarcation section.
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameDemarcationLength,
                    "OfmDemarcationThresholds." + Resources.Length + ".FailValue");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameAllowDemarcation))
            {
                // This column and the demarcation loss maximum below share
                // Resources.DemarcationLoss. This one ends in IsApply and the other in FailValue,
                // so they form a value/Apply pair even though their column names do not look
                // alike.
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameAllowDemarcation,
                    "OfmDemarcationThresholds." + Resources.DemarcationLoss + ".IsApply");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameAllowLinkDemarcation))
            {
                // The value is the section name alone, with no Resources name and no leaf. Every
                // other non-empty value in this method has three segments.
                retVal.Add(OfmManager.DataTableOfmThresholdsColumnNameAllowLinkDemarcation, "OfmDemarcationThresholds");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNameDemarcationLossMaximum))
            {
                retVal.Add(
                    OfmManager.DataTableOfmThresholdsColumnNameDemarcationLossMaximum,
                    "OfmDemarcationThresholds." + Resources.DemarcationLoss + ".FailValue");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmThresholdsColumnNamePassFailCriteria))
            {
                // Pass/fail criteria is registered with an empty value, so it gets no threshold
                // path.
                retVal.Add(OfmManager.DataTableOfmThresholdsColumnNamePassFailCriteria, string.Empty);
            }

            // If the thresholds table name is already a key, this Add throws after all the column
            // checks have run.
            tableFields.Add(table.TableName, retVal);
        }

        /// <summary>
        /// Maps the per-wavelength result columns. Several captions hold a "{0}" placeholder that
        /// string.Format fills with the wavelength as the OFM result table writes it in its column
        /// names (the number, no unit). For example, the loss caption becomes Resources.Loss + " {0}".
        /// </summary>
        private static void OfmTable(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();

            // Wavelength is registered with an empty value and has no caption of its own.
            if (table.Columns.Contains(OfmManager.DataTableOfmTableColumnNameWavelength))
            {
                retVal.Add(OfmManager.DataTableOfmTableColumnNameWavelength, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmTableColumnNameLength))
            {
                // Length has no "{0}", so string.Format would return Resources.Length unchanged
                // whatever wavelength is passed.
                retVal.Add(OfmManager.DataTableOfmTableColumnNameLength, Resources.Length);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmTableColumnNameLengthPassFail))
            {
                // The verdict captions are literals that start with "Verdict". The length verdict
                // is the only one without a "{0}" placeholder.
                retVal.Add(OfmManager.DataTableOfmTableColumnNameLengthPassFail, "VerdictLength");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmTableColumnNameLossPassFail))
            {
                // In "VerdictLoss{0}" there is no space before the placeholder. In the
                // Resources-based captions there is one.
                retVal.Add(OfmManager.DataTableOfmTableColumnNameLossPassFail, "VerdictLoss{0}");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmTableColumnNameLoss))
            {
                // Worked example: if the wavelength appears as 1310 in the column names,
                // Resources.Loss + " {0}" formats to the loss caption followed by " 1310", while
                // "VerdictLoss{0}" formats to "VerdictLoss1310".
                retVal.Add(OfmManager.DataTableOfmTableColumnNameLoss, Resources.Loss + " {0}");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmTableColumnNameOrlPassFail))
            {
                // ORL follows the same pairing as loss: a verdict literal with no space before
                // "{0}" and a Resources caption with one.
                retVal.Add(OfmManager.DataTableOfmTableColumnNameOrlPassFail, "VerdictORL{0}");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmTableColumnNameOrl))
            {
                retVal.Add(OfmManager.DataTableOfmTableColumnNameOrl, Resources.ORL + " {0}");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmTableColumnNameDemarcationLossAtLength))
            {
                // The demarcation loss-at-length column takes Resources.DemarcationLength with no
                // placeholder, like the length caption.
                retVal.Add(OfmManager.DataTableOfmTableColumnNameDemarcationLossAtLength, Resources.DemarcationLength);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmTableColumnNameDemarcationLossPassFail))
            {
                retVal.Add(OfmManager.DataTableOfmTableColumnNameDemarcationLossPassFail, "VerdictDemarcation{0}");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmTableColumnNameDemarcationLoss))
            {
                // This uses Resources.DemarcationLossTable, a different Resources name from the
                // DemarcationLoss used in the threshold paths.
                retVal.Add(OfmManager.DataTableOfmTableColumnNameDemarcationLoss, Resources.DemarcationLossTable + " {0}");
            }

            tableFields.Add(table.TableName, retVal);
        }

        /// <summary>
        /// Power limits follow the same section.name.leaf form as OfmThresholds. The section is
        /// OfmPowerThresholds and the names are Resources.MaximumPower and Resources.MinimumPower.
        /// </summary>
        private static void OfmPowerThresholds(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();
            if (table.Columns.Contains(OfmManager.DataTableOfmPowerThresholdsColumnNameWavelength))
            {
                // The wavelength column maps to the bare section name with no further segments,
                // like the link demarcation flag in OfmThresholds.
                retVal.Add(OfmManager.DataTableOfmPowerThresholdsColumnNameWavelength, "OfmPowerThresholds");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmPowerThresholdsColumnNameMaxPower))
            {
                // The value column takes FailValue and the matching Apply column takes IsApply.
                // Minimum power below repeats the same pair under its own Resources name.
                retVal.Add(
                    OfmManager.DataTableOfmPowerThresholdsColumnNameMaxPower,
                    "OfmPowerThresholds." + Resources.MaximumPower + ".FailValue");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmPowerThresholdsColumnNameMaxPowerApply))
            {
                retVal.Add(
                    OfmManager.DataTableOfmPowerThresholdsColumnNameMaxPowerApply,
                    "OfmPowerThresholds." + Resources.MaximumPower + ".IsApply");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmPowerThresholdsColumnNameMinPower))
            {
                retVal.Add(
                    OfmManager.DataTableOfmPowerThresholdsColumnNameMinPower,
                    "OfmPowerThresholds." + Resources.MinimumPower + ".FailValue");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmPowerThresholdsColumnNameMinPowerApply))
            {
                retVal.Add(
                    OfmManager.DataTableOfmPowerThresholdsColumnNameMinPowerApply,
                    "OfmPowerThresholds." + Resources.MinimumPower + ".IsApply");
            }

            tableFields.Add(table.TableName, retVal);
        }

        /// <summary>
        /// Power and its verdict use the same "{0}" placeholder convention as the loss table.
        /// The two wavelength columns get no mapping.
        /// </summary>
        private static void OfmPowerTable(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();
            if (table.Columns.Contains(OfmManager.DataTableOfmPowerTableColumnNamePower))
            {
                // Example: for a wavelength written as 1550, the power caption becomes
                // Resources.Power followed by " 1550" and the verdict literal becomes
                // "VerdictPower1550".
                retVal.Add(OfmManager.DataTableOfmPowerTableColumnNamePower, Resources.Power + " {0}");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmPowerTableColumnNamePowerPassFail))
            {
                retVal.Add(OfmManager.DataTableOfmPowerTableColumnNamePowerPassFail, "VerdictPower{0}");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmPowerTableColumnNameWavelength))
            {
                // The two wavelength columns are still added, with empty values, so the result
                // records that the table has them.
                retVal.Add(OfmManager.DataTableOfmPowerTableColumnNameWavelength, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmPowerTableColumnNameWavelengthWithPowerStandards))
            {
                retVal.Add(OfmManager.DataTableOfmPowerTableColumnNameWavelengthWithPowerStandards, string.Empty);
            }

            tableFields.Add(table.TableName, retVal);
        }

        /// <summary>
        /// Maps up to five identifier pairs. The Name and Value columns of one identifier map to
        /// the same path, Resources.Identification + "." + Resources.Identifiers + ".IdentifiersN",
        /// where N is the identifier number minus one: Identifier1 gives Identifiers0 and
        /// Identifier5 gives Identifiers4.
        /// </summary>
        private static void CustomIdentifiers(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();
            if (table.Columns.Contains(OfmManager.DataTableCustomIdentifiersColumnNameIdentifier1Name))
            {
                // Identifiers 1 and 2 take their column names from OfmManager constants.
                // Identifiers 3 to 5 below use string literals such as "Identifier3Name", so
                // renaming those columns in the data means changing the literals here as well.
                retVal.Add(OfmManager.DataTableCustomIdentifiersColumnNameIdentifier1Name, Resources.Identification + "." + Resources.Identifiers + ".Identifiers0");
            }

            if (table.Columns.Contains(OfmManager.DataTableCustomIdentifiersColumnNameIdentifier1Value))
            {
                // Same path as the Name column above. The two entries differ only in their key.
                retVal.Add(OfmManager.DataTableCustomIdentifiersColumnNameIdentifier1Value, Resources.Identification + "." + Resources.Identifiers + ".Identifiers0");
            }

            if (table.Columns.Contains(OfmManager.DataTableCustomIdentifiersColumnNameIdentifier2Name))
            {
                retVal.Add(OfmManager.DataTableCustomIdentifiersColumnNameIdentifier2Name, Resources.Identification + "." + Resources.Identifiers + ".Identifiers1");
            }

            if (table.Columns.Contains(OfmManager.DataTableCustomIdentifiersColumnNameIdentifier2Value))
            {
                retVal.Add(OfmManager.DataTableCustomIdentifiersColumnNameIdentifier2Value, Resources.Identification + "." + Resources.Identifiers + ".Identifiers1");
            }

            if (table.Columns.Contains("Identifier3Name"))
            {
                retVal.Add("Identifier3Name", Resources.Identification + "." + Resources.Identifiers + ".Identifiers2");
            }

            if (table.Columns.Contains("Identifier3Value"))
            {
                retVal.Add("Identifier3Value", Resources.Identification + "." + Resources.Identifiers + ".Identifiers2");
            }

            if (table.Columns.Contains("Identifier4Name"))
            {
                retVal.Add("Identifier4Name", Resources.Identification + "." + Resources.Identifiers + ".Identifiers3");
            }

            if (table.Columns.Contains("Identifier4Value"))
            {
                retVal.Add("Identifier4Value", Resources.Identification + "." + Resources.Identifiers + ".Identifiers3");
            }

            if (table.Columns.Contains("Identifier5Name"))
            {
                retVal.Add("Identifier5Name", Resources.Identification + "." + Resources.Identifiers + ".Identifiers4");
            }

            if (table.Columns.Contains("Identifier5Value"))
            {
                retVal.Add("Identifier5Value", Resources.Identification + "." + Resources.Identifiers + ".Identifiers4");
            }

            // A table with none of the ten identifier columns still gets an entry, mapped to an
            // empty inner dictionary.
            tableFields.Add(table.TableName, retVal);
        }

        /// <summary>
        /// Maps summary columns to paths under Resources.Summary with a fixed second segment. That
        /// segment is TestSettings for IOR, backscatter and launch/receive fiber lengths,
        /// TestParameters for test function and wavelengths, and Results for acquisition status.
        /// The status, image, specialized-test and count columns get empty values.
        /// </summary>
        private static void OfmSummary(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();
            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameIOR))
            {
                // The IOR leaf and the backscatter leaf below end in a fixed "1550" literal. This
                // method does not format them with any wavelength.
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameIOR, Resources.Summary + ".TestSettings.IOR1550");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNamePassFailStatusImage))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNamePassFailStatusImage, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNamePassFailStatus))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNamePassFailStatus, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameBACKSCATTER))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameBACKSCATTER, Resources.Summary + ".TestSettings.Backscatter1550");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameLaunchFiberLength))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameLaunchFiberLength, Resources.Summary + ".TestSettings.LaunchFiberLength");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameReceiveFiberLength))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameReceiveFiberLength, Resources.Summary + ".TestSettings.ReceiveFiberLength");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameTestFunction))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameTestFunction, Resources.Summary + ".TestParameters.TestFunction");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameAcquisitionStatus))
            {
                // The leaf here is "Acquisition status", with a space, unlike the camel-case
                // leaves above.
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameAcquisitionStatus, Resources.Summary + ".Results.Acquisition status");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameWavelengths))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameWavelengths, Resources.Summary + ".TestParameters.Wavelength");
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameSpecializedTest))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameSpecializedTest, string.Empty);
            }

            // All five element count columns, failed and total, are registered with empty values
            // and get no summary path.
            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameNumberOfFailedSplices))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameNumberOfFailedSplices, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameNumberOfFailedConnectors))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameNumberOfFailedConnectors, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameNumberOfMacrobends))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameNumberOfMacrobends, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameNumberOfSplices))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameNumberOfSplices, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableOfmSummaryColumnNameNumberOfConnectors))
            {
                retVal.Add(OfmManager.DataTableOfmSummaryColumnNameNumberOfConnectors, string.Empty);
            }

            tableFields.Add(table.TableName, retVal);
        }

        /// <summary>
        /// Maps the general information table. The columns with a path map to
        /// Resources.Identification + "." + section + "." + leaf, where the section is
        /// Resources.GeneralIdentification, Resources.AdditionalInformation or Resources.LocationA.
        /// All other recognized columns get empty values.
        /// </summary>
        private static void GeneralInformation(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();
            // Unlike the other helpers, this one stores retVal before checking any column. Because
            // the inner dictionary is held by reference, the entries added afterwards still appear
            // in the result. A duplicate table name makes this Add throw before any column is
            // looked at.
            tableFields.Add(table.TableName, retVal);

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameFileName))
            {
                retVal.Add(
                    OfmManager.DataTableGeneralInformationColumnNameFileName,
                    Resources.Identification + "." + Resources.GeneralIdentification + ".FileName");
            }

            // Two separate OfmManager constants, the Indentifiers one here and the Identifiers one
            // next, are checked one after the other, and each is registered with an empty value.
            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameIndentifiers))
            {
                retVal.Add(OfmManager.DataTableGeneralInformationColumnNameIndentifiers, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameIdentifiers))
            {
                retVal.Add(OfmManager.DataTableGeneralInformationColumnNameIdentifiers, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameTestDate))
            {
                // Several leaves contain spaces, such as "Test date", "Job ID" and "Operator A",
                // and are used exactly as written.
                retVal.Add(
                    OfmManager.DataTableGeneralInformationColumnNameTestDate,
                    Resources.Identification + "." + Resources.GeneralIdentification + ".Test date");
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameTestTime))
            {
                retVal.Add(
                    OfmManager.DataTableGeneralInformationColumnNameTestTime,
                    Resources.Identification + "." + Resources.GeneralIdentification + ".Test time");
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameTestype))
            {
                // Test type, file type, measurement type, cable ID and the two locations are
                // listed with empty values and have no identification path.
                retVal.Add(OfmManager.DataTableGeneralInformationColumnNameTestype, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameJobID))
            {
                retVal.Add(
                    OfmManager.DataTableGeneralInformationColumnNameJobID,
                    Resources.Identification + "." + Resources.GeneralIdentification + ".Job ID");
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameCustomer))
            {
                retVal.Add(
                    OfmManager.DataTableGeneralInformationColumnNameCustomer,
                    Resources.Identification + "." + Resources.GeneralIdentification + ".Customer");
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameCompany))
            {
                retVal.Add(
                    OfmManager.DataTableGeneralInformationColumnNameCompany,
                    Resources.Identification + "." + Resources.GeneralIdentification + ".Company");
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameOperatorA))
            {
                retVal.Add(
                    OfmManager.DataTableGeneralInformationColumnNameOperatorA,
                    Resources.Identification + "." + Resources.GeneralIdentification + ".Operator A");
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameOperatorB))
            {
                retVal.Add(
                    OfmManager.DataTableGeneralInformationColumnNameOperatorB,
                    Resources.Identification + "." + Resources.GeneralIdentification + ".Operator B");
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameFileType))
            {
                retVal.Add(OfmManager.DataTableGeneralInformationColumnNameFileType, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameMeasurementType))
            {
                retVal.Add(OfmManager.DataTableGeneralInformationColumnNameMeasurementType, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameCABLEID))
            {
                retVal.Add(OfmManager.DataTableGeneralInformationColumnNameCABLEID, string.Empty);
            }

            // FiberID, OLT and ONT are matched by literal column names rather than OfmManager
            // constants, and all three get empty values.
            if (table.Columns.Contains("FiberID"))
            {
                retVal.Add("FiberID", string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameLocationA))
            {
                retVal.Add(OfmManager.DataTableGeneralInformationColumnNameLocationA, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameLocationB))
            {
                retVal.Add(OfmManager.DataTableGeneralInformationColumnNameLocationB, string.Empty);
            }

            if (table.Columns.Contains("OLT"))
            {
                retVal.Add("OLT", string.Empty);
            }

            if (table.Columns.Contains("ONT"))
            {
                retVal.Add("ONT", string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameComments))
            {
                // The comments column uses Resources.AdditionalInformation as its section, held in
                // a local first. The path becomes Resources.Identification + "." + that section +
                // ".Comments".
                string commentstitle = Resources.AdditionalInformation;

                retVal.Add(
                    OfmManager.DataTableGeneralInformationColumnNameComments,
                    Resources.Identification + "." + commentstitle + ".Comments");
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameLocationAUnitModel))
            {
                // The unit model and unit serial number leaves sit under Resources.LocationA. No
                // Location B unit columns are mapped in this method.
                retVal.Add(
                    OfmManager.DataTableGeneralInformationColumnNameLocationAUnitModel,
                    Resources.Identification + "." + Resources.LocationA + ".Unit model");
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameLocationAUnitSerialNumber))
            {
                retVal.Add(
                    OfmManager.DataTableGeneralInformationColumnNameLocationAUnitSerialNumber,
                    Resources.Identification + "." + Resources.LocationA + ".Unit Serial Number");
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameMeasurementPassFailStatus))
            {
                retVal.Add(OfmManager.DataTableGeneralInformationColumnNameMeasurementPassFailStatus, string.Empty);
            }

            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameDirection))
            {
                retVal.Add(OfmManager.DataTableGeneralInformationColumnNameDirection, string.Empty);
            }

            // GeneratedOn is the last column checked. No final Add follows it because retVal was
            // already stored at the start of the method.
            if (table.Columns.Contains(OfmManager.DataTableGeneralInformationColumnNameGeneratedOn))
            {
                retVal.Add(OfmManager.DataTableGeneralInformationColumnNameGeneratedOn, string.Empty);
            }
        }
    }
}
