/*
 * Builds, for a report DataSet, a two-level lookup from table name to column name to a text value,
 * where the value is a dot-joined path of resource texts and literals, a bare name, or an empty
 * string. MapFields is the entry point. It checks the dataset for a fixed list of table names and
 * passes each table it finds, along with one shared outer dictionary, to one private mapper. Each
 * mapper creates an inner dictionary and stores it under the table's name. It then adds one entry
 * for each recognised column the table actually has, except three mappers that add a fixed key set
 * without checking columns. The class keeps no state between calls, so each MapFields call builds
 * and returns its own independent result.
 */
using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.ContractLayer.Interfaces;


namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport {

   /// <summary>
   /// Implements IMapReportFields, with MapFields as its public entry point. The private
   /// constructor leaves GetInstance as the only way for code outside the class to get an object.
   /// </summary>
   internal sealed class DataMappingForTables : IMapReportFields {
      /// <summary>
      /// Created once during type initialisation, so every caller of GetInstance receives this same
      /// object. It is the class's only field, so sharing it carries no per-call data from one
      /// caller to another.
      /// </summary>
      private static readonly DataMappingForTables ClassInstance = new DataMappingForTables();

      /// <summary>
      /// Private so that no other class can create further instances. The body is empty because the
      /// class keeps no per-instance data.
      /// </summary>
      private DataMappingForTables() {
      }

      /// <summary>
      /// Returns the instance created at type initialisation. It never builds a new object and
      /// never returns null.
      /// </summary>
      internal static DataMappingForTables GetInstance() {
         return ClassInstance;
      }

      /// <summary>
      /// Maps the numbered identifier columns. The number N in a column name, from 1 to 5, becomes
      /// index N-1 in the path, so IdentifierN maps to the Identifiers(N-1) node. The plain, AtoB
      /// and BtoA forms of a column all get the same path. For example, Identifier3ValueBtoA
      /// becomes the identifier resource text followed by ".Identifiers2.Value". Only these thirty
      /// column names are recognised. A table with none of them still gets an empty inner
      /// dictionary in tableFields.
      /// </summary>
      private static void CustomIdentifiers(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         // This dictionary is filled after it has already been stored in tableFields. Because the
         // outer dictionary holds a reference to it, every entry added below is visible there
         // without a second insert.
         Dictionary<string, string> fields = new Dictionary<string, string>();
         // Resource text that starts every path this method builds. No separator is added after it
         // here, because each literal suffix below supplies its own leading dot.
         string identifier = Ralsanex.FastReporter.Common.Properties.Resources.Identifiers;

         // Registers the table before any column check, so the table appears in the result even
         // when none of its columns are recognised. Dictionary.Add throws ArgumentException if
         // tableFields already holds this table name, and that would end the whole MapFields call.
         tableFields.Add(table.TableName, fields);

         // Identifier 1 maps to index 0, so this path is the identifier text plus
         // ".Identifiers0.Name".
         if (table.Columns.Contains("Identifier1Name")) {
            fields.Add("Identifier1Name", identifier + ".Identifiers0.Name");
         }

         // A Value column takes the same index as its Name counterpart and ends in ".Value"
         // instead of ".Name".
         if (table.Columns.Contains("Identifier1Value")) {
            fields.Add("Identifier1Value", identifier + ".Identifiers0.Value");
         }

         // The directional forms reuse the undirected path. Identifier1Name, Identifier1NameAtoB
         // and Identifier1NameBtoA all resolve to one target, and only the dictionary key tells
         // them apart.
         if (table.Columns.Contains("Identifier1NameAtoB")) {
            fields.Add("Identifier1NameAtoB", identifier + ".Identifiers0.Name");
         }

         if (table.Columns.Contains("Identifier1ValueAtoB")) {
            fields.Add("Identifier1ValueAtoB", identifier + ".Identifiers0.Value");
         }

         if (table.Columns.Contains("Identifier1NameBtoA")) {
            fields.Add("Identifier1NameBtoA", identifier + ".Identifiers0.Name");
         }

         if (table.Columns.Contains("Identifier1ValueBtoA")) {
            fields.Add("Identifier1ValueBtoA", identifier + ".Identifiers0.Value");
         }

         // Identifier 2 uses index 1 and follows the same six-column pattern as identifier 1.
         if (table.Columns.Contains("Identifier2Name")) {
            fields.Add("Identifier2Name", identifier + ".Identifiers1.Name");
         }

         if (table.Columns.Contains("Identifier2Value")) {
            fields.Add("Identifier2Value", identifier + ".Identifiers1.Value");
         }

         if (table.Columns.Contains("Identifier2NameAtoB")) {
            fields.Add("Identifier2NameAtoB", identifier + ".Identifiers1.Name");
         }

         if (table.Columns.Contains("Identifier2ValueAtoB")) {
            fields.Add("Identifier2ValueAtoB", identifier + ".Identifiers1.Value");
         }

         if (table.Columns.Contains("Identifier2NameBtoA")) {
            fields.Add("Identifier2NameBtoA", identifier + ".Identifiers1.Name");
         }

         if (table.Columns.Contains("Identifier2ValueBtoA")) {
            fields.Add("Identifier2ValueBtoA", identifier + ".Identifiers1.Value");
         }

         // Identifier 3 uses index 2. For example, Identifier3NameAtoB gives the identifier text
         // followed by ".Identifiers2.Name".
         if (table.Columns.Contains("Identifier3Name")) {
            fields.Add("Identifier3Name", identifier + ".Identifiers2.Name");
         }

         if (table.Columns.Contains("Identifier3Value")) {
            fields.Add("Identifier3Value", identifier + ".Identifiers2.Value");
         }

         if (table.Columns.Contains("Identifier3NameAtoB")) {
            fields.Add("Identifier3NameAtoB", identifier + ".Identifiers2.Name");
         }

         if (table.Columns.Contains("Identifier3ValueAtoB")) {
            fields.Add("Identifier3ValueAtoB", identifier + ".Identifiers2.Value");
         }

         if (table.Columns.Contains("Identifier3NameBtoA")) {
            fields.Add("Identifier3NameBtoA", identifier + ".Identifiers2.Name");
         }

         if (table.Columns.Contains("Identifier3ValueBtoA")) {
            fields.Add("Identifier3ValueBtoA", identifier + ".Identifiers2.Value");
         }

         // Identifier 4 uses index 3, one lower than the number in the column name.
         if (table.Columns.Contains("Identifier4Name")) {
            fields.Add("Identifier4Name", identifier + ".Identifiers3.Name");
         }

         if (table.Columns.Contains("Identifier4Value")) {
            fields.Add("Identifier4Value", identifier + ".Identifiers3.Value");
         }

         if (table.Columns.Contains("Identifier4NameAtoB")) {
            fields.Add("Identifier4NameAtoB", identifier + ".Identifiers3.Name");
         }

         if (table.Columns.Contains("Identifier4ValueAtoB")) {
            fields.Add("Identifier4ValueAtoB", identifier + ".Identifiers3.Value");
         }

         if (table.Columns.Contains("Identifier4NameBtoA")) {
            fields.Add("Identifier4NameBtoA", identifier + ".Identifiers3.Name");
         }

         if (table.Columns.Contains("Identifier4ValueBtoA")) {
            fields.Add("Identifier4ValueBtoA", identifier + ".Identifiers3.Value");
         }

         // Identifier 5 uses index 4 and is the last one handled. A column such as Identifier6Name
         // would get no entry.
         if (table.Columns.Contains("Identifier5Name")) {
            fields.Add("Identifier5Name", identifier + ".Identifiers4.Name");
         }

         if (table.Columns.Contains("Identifier5Value")) {
            fields.Add("Identifier5Value", identifier + ".Identifiers4.Value");
         }

         if (table.Columns.Contains("Identifier5NameAtoB")) {
            fields.Add("Identifier5NameAtoB", identifier + ".Identifiers4.Name");
         }

         if (table.Columns.Contains("Identifier5ValueAtoB")) {
            fields.Add("Identifier5ValueAtoB", identifier + ".Identifiers4.Value");
         }

         if (table.Columns.Contains("Identifier5NameBtoA")) {
            fields.Add("Identifier5NameBtoA", identifier + ".Identifiers4.Name");
         }

         // This if has no braces, so only the single Add below depends on it. A statement added
         // beneath it would run whether or not the column exists.
         if (table.Columns.Contains("Identifier5ValueBtoA"))
            fields.Add("Identifier5ValueBtoA", identifier + ".Identifiers4.Value");
      }

      /// <summary>
      /// Maps the identification table. Most paths join three parts with dots: the Identification
      /// resource text, a sub-section text, and a literal leaf. For example, TestDateAtoB becomes
      /// the identification text + "." + the general identification text + ".Test date", which is
      /// the same path as TestDate and TestDateBtoA. Count, direction, generation-time and
      /// identifier-list columns near the end map to empty strings.
      /// </summary>
      private static void GeneralInformation(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();
         // The variable is named generalInformation, but it holds the Identification resource
         // text, which starts every non-empty path in this method.
         string generalInformation = Ralsanex.FastReporter.Common.Properties.Resources.Identification;
         string generalIdentification = Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification;
         // Used only by the CableID, FiberID, LocationA and LocationB entries further down.
         string identifiers = Ralsanex.FastReporter.Common.Properties.Resources.Identifiers;

         tableFields.Add(table.TableName, fields);

         // File name, test date, test time, job, customer, company and operator each come in
         // plain, AtoB and BtoA forms. All three forms of one item share a single path that ends
         // in the literal leaf.
         if (table.Columns.Contains("FileName")) {
            fields.Add("FileName", generalInformation + "." + generalIdentification + ".FileName");
         }

         if (table.Columns.Contains("FileNameAtoB")) {
            fields.Add("FileNameAtoB", generalInformation + "." + generalIdentification + ".FileName");
         }

         if (table.Columns.Contains("FileNameBtoA")) {
            fields.Add("FileNameBtoA", generalInformation + "." + generalIdentification + ".FileName");
         }

         // Leaf names may contain spaces, as in "Test date". The literal is appended unchanged, so
         // the path keeps that exact text.
         if (table.Columns.Contains("TestDate")) {
            fields.Add("TestDate", generalInformation + "." + generalIdentification + ".Test date");
         }

         if (table.Columns.Contains("TestDateAtoB")) {
            fields.Add("TestDateAtoB", generalInformation + "." + generalIdentification + ".Test date");
         }

         if (table.Columns.Contains("TestDateBtoA")) {
            fields.Add("TestDateBtoA", generalInformation + "." + generalIdentification + ".Test date");
         }

         if (table.Columns.Contains("TestTime")) {
            fields.Add("TestTime", generalInformation + "." + generalIdentification + ".Test time");
         }

         if (table.Columns.Contains("TestTimeAtoB")) {
            fields.Add("TestTimeAtoB", generalInformation + "." + generalIdentification + ".Test time");
         }

         if (table.Columns.Contains("TestTimeBtoA")) {
            fields.Add("TestTimeBtoA", generalInformation + "." + generalIdentification + ".Test time");
         }

         // All three JobID columns map to the leaf "Job ID", which has a space the column name
         // lacks.
         if (table.Columns.Contains("JobID")) {
            fields.Add("JobID", generalInformation + "." + generalIdentification + ".Job ID");
         }

         if (table.Columns.Contains("JobIDAtoB")) {
            fields.Add("JobIDAtoB", generalInformation + "." + generalIdentification + ".Job ID");
         }

         if (table.Columns.Contains("JobIDBtoA")) {
            fields.Add("JobIDBtoA", generalInformation + "." + generalIdentification + ".Job ID");
         }

         // Customer and company follow the same three-form rule. The leaf is the column name
         // without its direction suffix.
         if (table.Columns.Contains("Customer")) {
            fields.Add("Customer", generalInformation + "." + generalIdentification + ".Customer");
         }

         if (table.Columns.Contains("CustomerAtoB")) {
            fields.Add("CustomerAtoB", generalInformation + "." + generalIdentification + ".Customer");
         }

         if (table.Columns.Contains("CustomerBtoA")) {
            fields.Add("CustomerBtoA", generalInformation + "." + generalIdentification + ".Customer");
         }

         if (table.Columns.Contains("Company")) {
            fields.Add("Company", generalInformation + "." + generalIdentification + ".Company");
         }

         if (table.Columns.Contains("CompanyAtoB")) {
            fields.Add("CompanyAtoB", generalInformation + "." + generalIdentification + ".Company");
         }

         if (table.Columns.Contains("CompanyBtoA")) {
            fields.Add("CompanyBtoA", generalInformation + "." + generalIdentification + ".Company");
         }

         // OperatorA and OperatorB are separate items. OperatorAAtoB gets the leaf "Operator A"
         // and OperatorBAtoB gets "Operator B", even though both carry a direction suffix.
         if (table.Columns.Contains("OperatorA")) {
            fields.Add("OperatorA", generalInformation + "." + generalIdentification + ".Operator A");
         }

         if (table.Columns.Contains("OperatorAAtoB")) {
            fields.Add("OperatorAAtoB", generalInformation + "." + generalIdentification + ".Operator A");
         }

         if (table.Columns.Contains("OperatorABtoA")) {
            fields.Add("OperatorABtoA", generalInformation + "." + generalIdentification + ".Operator A");
         }

         if (table.Columns.Contains("OperatorB")) {
            fields.Add("OperatorB", generalInformation + "." + generalIdentification + ".Operator B");
         }

         if (table.Columns.Contains("OperatorBAtoB")) {
            fields.Add("OperatorBAtoB", generalInformation + "." + generalIdentification + ".Operator B");
         }

         if (table.Columns.Contains("OperatorBBtoA")) {
            fields.Add("OperatorBBtoA", generalInformation + "." + generalIdentification + ".Operator B");
         }

         // The pass/fail status and its image sit directly under the identification text, with no
         // general identification segment between them. These two columns have no directional
         // forms.
         if (table.Columns.Contains("FilePassFailStatus")) {
            fields.Add("FilePassFailStatus", generalInformation + ".FilePassFailStatus");
         }

         if (table.Columns.Contains("FilePassFailStatusImage")) {
            fields.Add("FilePassFailStatusImage", generalInformation + ".FilePassFailStatusImage");
         }

         // These four columns point at identifier nodes by index and have no Name or Value leaf.
         // CableID maps to Identifiers0, FiberID to Identifiers1, LocationA to Identifiers2 and
         // LocationB to Identifiers3.
         if (table.Columns.Contains("CableID")) {
            fields.Add("CableID", generalInformation + "." + identifiers + ".Identifiers0");
         }

         if (table.Columns.Contains("FiberID")) {
            fields.Add("FiberID", generalInformation + "." + identifiers + ".Identifiers1");
         }

         if (table.Columns.Contains("LocationA")) {
            fields.Add("LocationA", generalInformation + "." + identifiers + ".Identifiers2");
         }

         if (table.Columns.Contains("LocationB")) {
            fields.Add("LocationB", generalInformation + "." + identifiers + ".Identifiers3");
         }

         // Comments sit under the additional information resource text instead of the general
         // identification one. CommentsAtoB and CommentsBtoA below reuse this same path.
         if (table.Columns.Contains("Comments")) {
            fields.Add("Comments", generalInformation + "." +
                                   Ralsanex.FastReporter.Common.Properties.Resources.AdditionalInformation +
                                   ".Comments");
         }

         if (table.Columns.Contains("CommentsAtoB")) {
            fields.Add("CommentsAtoB", generalInformation + "." +
                                       Ralsanex.FastReporter.Common.Properties.Resources.AdditionalInformation +
                                       ".Comments");
         }

         if (table.Columns.Contains("CommentsBtoA")) {
            fields.Add("CommentsBtoA", generalInformation + "." +
                                       Ralsanex.FastReporter.Common.Properties.Resources.AdditionalInformation +
                                       ".Comments");
         }

         // The unit model and serial number paths take their middle segment from the LocationA or
         // LocationB resource text. This gives each location its own path.
         if (table.Columns.Contains("LocationAUnitModel")) {
            fields.Add("LocationAUnitModel", generalInformation + "." +
                                             Ralsanex.FastReporter.Common.Properties.Resources.LocationA +
                                             ".Unit model");
         }

         if (table.Columns.Contains("LocationBUnitModel")) {
            fields.Add("LocationBUnitModel", generalInformation + "." +
                                             Ralsanex.FastReporter.Common.Properties.Resources.LocationB +
                                             ".Unit model");
         }

         // Serial-number leaves read "Unit Serial Number", with different capitalisation from
         // "Unit model" above. Each literal is used exactly as written.
         if (table.Columns.Contains("LocationAUnitSerialNumber")) {
            fields.Add("LocationAUnitSerialNumber", generalInformation + "." +
                                                    Ralsanex.FastReporter.Common.Properties.Resources.LocationA +
                                                    ".Unit Serial Number");
         }

         if (table.Columns.Contains("LocationBUnitSerialNumber")) {
            fields.Add("LocationBUnitSerialNumber", generalInformation + "." +
                                                    Ralsanex.FastReporter.Common.Properties.Resources.LocationB +
                                                    ".Unit Serial Number");
         }

         // The calibration-date paths use the literal middle segments "Location A" and "Location
         // B" instead of the LocationA and LocationB resources used just above. Editing those
         // resources therefore does not move these two paths.
         if (table.Columns.Contains("LocationACalibrationDate")) {
            fields.Add("LocationACalibrationDate", generalInformation + ".Location A.Calibration date A");
         }

         if (table.Columns.Contains("LocationBCalibrationDate"))
            fields.Add("LocationBCalibrationDate", generalInformation + ".Location B.Calibration date B");

         // From here to the end of the method, recognised columns map to empty strings. Each such
         // entry records only that the column exists.
         if (table.Columns.Contains("NumberOfFiber")) {
            fields.Add("NumberOfFiber", string.Empty);
         }

         if (table.Columns.Contains("MeasurementPassFailStatus")) {
            fields.Add("MeasurementPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("Direction")) {
            fields.Add("Direction", string.Empty);
         }

         // GeneratedOn, like NumberOfFiber and Direction, is listed only so that its presence is
         // known. It carries no path.
         if (table.Columns.Contains("GeneratedOn")) {
            fields.Add("GeneratedOn", string.Empty);
         }

         // Identifiers and Indentifiers are checked separately. A table holding both columns gets
         // two entries, one per key.
         if (table.Columns.Contains("Identifiers")) {
            fields.Add("Identifiers", string.Empty);
         }

         if (table.Columns.Contains("Indentifiers"))
            fields.Add("Indentifiers", string.Empty);
      }

      /// <summary>
      /// Maps ThresholdName, Wavelength and FailValue to empty strings when the table has them.
      /// Unlike most mappers here, this is an instance method, which MapFields can call because it
      /// is itself an instance method.
      /// </summary>
      private void ElementThreshold(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();

         tableFields.Add(table.TableName, fields);

         // Each column is checked on its own. A table missing ThresholdName still gets entries for
         // Wavelength and FailValue if those columns are present.
         if (table.Columns.Contains("ThresholdName")) {
            fields.Add("ThresholdName", string.Empty);
         }

         if (table.Columns.Contains("Wavelength")) {
            fields.Add("Wavelength", string.Empty);
         }

         if (table.Columns.Contains("FailValue"))
            fields.Add("FailValue", string.Empty);
      }

      /// <summary>
      /// Recognises the same three columns as ElementThreshold, plus IsApply, HiddenThresholdName
      /// and CheckBidirUnknownStatus, all mapped to empty strings. The two methods keep separate
      /// lists, so a column added to one is not picked up by the other.
      /// </summary>
      private static void DynamicElementThreshold(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();

         tableFields.Add(table.TableName, fields);

         // Keys only need to be unique within one table's dictionary. ThresholdName, Wavelength
         // and FailValue can therefore appear both here and under the element threshold table.
         if (table.Columns.Contains("ThresholdName")) {
            fields.Add("ThresholdName", string.Empty);
         }

         if (table.Columns.Contains("Wavelength")) {
            fields.Add("Wavelength", string.Empty);
         }

         if (table.Columns.Contains("FailValue")) {
            fields.Add("FailValue", string.Empty);
         }

         if (table.Columns.Contains("IsApply")) {
            fields.Add("IsApply", string.Empty);
         }

         // HiddenThresholdName and CheckBidirUnknownStatus are matched by exact name, like every
         // other key in this class.
         if (table.Columns.Contains("HiddenThresholdName")) {
            fields.Add("HiddenThresholdName", string.Empty);
         }

         if (table.Columns.Contains("CheckBidirUnknownStatus"))
            fields.Add("CheckBidirUnknownStatus", string.Empty);
      }

      /// <summary>
      /// Maps the summary table. Most paths start with the iOLM Summary resource text, followed by
      /// a group segment (".1.", ".2.", ".3." or ".Results.") and a leaf. For example,
      /// ReceiveFiberLengthAtoB becomes the summary text + ".2.ReceiveFiberLength". A few entries
      /// use a fixed "iOLMSummary." prefix, a few sit directly under the summary text, and the rest
      /// map to empty strings.
      /// </summary>
      private static void OlmTestSummary(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();
         // Read from the iOLM project's resources, not from the Common resources used by the
         // identification mappers.
         string summary = Ralsanex.FastReporter.iOLM.Properties.Resources.Summary;

         tableFields.Add(table.TableName, fields);

         // The launch and receive fiber lengths share one path per item across their plain, AtoB
         // and BtoA columns. The same holds for the IOR1550, Backscatter1550 and AnalysisVersion
         // groups below.
         if (table.Columns.Contains("LaunchFiberLength")) {
            fields.Add("LaunchFiberLength", summary + ".2.LaunchFiberLength");
         }

         if (table.Columns.Contains("ReceiveFiberLength")) {
            fields.Add("ReceiveFiberLength", summary + ".2.ReceiveFiberLength");
         }

         if (table.Columns.Contains("LaunchFiberLengthAtoB")) {
            fields.Add("LaunchFiberLengthAtoB", summary + ".2.LaunchFiberLength");
         }

         if (table.Columns.Contains("ReceiveFiberLengthAtoB")) {
            fields.Add("ReceiveFiberLengthAtoB", summary + ".2.ReceiveFiberLength");
         }

         if (table.Columns.Contains("LaunchFiberLengthBtoA")) {
            fields.Add("LaunchFiberLengthBtoA", summary + ".2.LaunchFiberLength");
         }

         if (table.Columns.Contains("ReceiveFiberLengthBtoA")) {
            fields.Add("ReceiveFiberLengthBtoA", summary + ".2.ReceiveFiberLength");
         }

         // IOR1550 and its two directional forms all map to summary + ".2.IOR1550".
         if (table.Columns.Contains("IOR1550")) {
            fields.Add("IOR1550", summary + ".2.IOR1550");
         }

         // This value is the summary text plus ".2." with nothing after it, because string.Empty
         // is appended. It therefore differs from the IOR1550 path above.
         if (table.Columns.Contains("IOR")) {
            fields.Add("IOR", summary + ".2." + string.Empty);
         }

         if (table.Columns.Contains("IOR1550AtoB")) {
            fields.Add("IOR1550AtoB", summary + ".2.IOR1550");
         }

         if (table.Columns.Contains("IOR1550BtoA")) {
            fields.Add("IOR1550BtoA", summary + ".2.IOR1550");
         }

         // Backscatter1550 follows the IOR1550 pattern. The unsuffixed Backscatter entry below has
         // the same empty-leaf shape as IOR.
         if (table.Columns.Contains("Backscatter1550")) {
            fields.Add("Backscatter1550", summary + ".2.Backscatter1550");
         }

         if (table.Columns.Contains("Backscatter")) {
            fields.Add("Backscatter", summary + ".2." + string.Empty);
         }

         if (table.Columns.Contains("Backscatter1550AtoB")) {
            fields.Add("Backscatter1550AtoB", summary + ".2.Backscatter1550");
         }

         if (table.Columns.Contains("Backscatter1550BtoA")) {
            fields.Add("Backscatter1550BtoA", summary + ".2.Backscatter1550");
         }

         // MacrobendDetectionThreshold has only a plain form and sits in group 2.
         if (table.Columns.Contains("MacrobendDetectionThreshold")) {
            fields.Add("MacrobendDetectionThreshold", summary + ".2.MacrobendDetectionThreshold");
         }

         // AutomaticGroupingDistance is recognised, but it maps to an empty string rather than a
         // summary path.
         if (table.Columns.Contains("AutomaticGroupingDistance")) {
            fields.Add("AutomaticGroupingDistance", string.Empty);
         }

         // These two values use the literal prefix "iOLMSummary.", which is the same table name
         // MapFields looks up, instead of the Summary resource text.
         if (table.Columns.Contains("PassFailStatusImage")) {
            fields.Add("PassFailStatusImage", "iOLMSummary.PassFailStatusImage");
         }

         if (table.Columns.Contains("MeasurementPassFailStatus")) {
            fields.Add("MeasurementPassFailStatus", "iOLMSummary.MeasurementPassFailStatus");
         }

         // AnalysisVersion and its directional forms go under the "Results" group instead of a
         // numbered one.
         if (table.Columns.Contains("AnalysisVersion")) {
            fields.Add("AnalysisVersion", summary + ".Results.AnalysisVersion");
         }

         if (table.Columns.Contains("AnalysisVersionAtoB")) {
            fields.Add("AnalysisVersionAtoB", summary + ".Results.AnalysisVersion");
         }

         if (table.Columns.Contains("AnalysisVersionBtoA")) {
            fields.Add("AnalysisVersionBtoA", summary + ".Results.AnalysisVersion");
         }

         // The Wavelengths column maps to the singular leaf "Wavelength" in group 1.
         if (table.Columns.Contains("Wavelengths")) {
            fields.Add("Wavelengths", summary + ".1.Wavelength");
         }

         // The splitter ratios for stages 1 to 3 go in group 3. Their leaf names contain spaces,
         // as in "Splitter ratio stage1", and are used exactly as written.
         if (table.Columns.Contains("SplitterRatioStage1")) {
            fields.Add("SplitterRatioStage1", summary + ".3.Splitter ratio stage1");
         }

         if (table.Columns.Contains("SplitterRatioStage2")) {
            fields.Add("SplitterRatioStage2", summary + ".3.Splitter ratio stage2");
         }

         if (table.Columns.Contains("SplitterRatioStage3")) {
            fields.Add("SplitterRatioStage3", summary + ".3.Splitter ratio stage3");
         }

         // In this table, link length, its statuses, acquisition status and element count all map
         // to empty strings. OlmLinkDetails gives LinkLength and AcquisitionStatus non-empty
         // values in the link details table.
         if (table.Columns.Contains("LinkLength")) {
            fields.Add("LinkLength", string.Empty);
         }

         if (table.Columns.Contains("LinkLengthPassFailStatus")) {
            fields.Add("LinkLengthPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("LinkLengthAtoB")) {
            fields.Add("LinkLengthAtoB", string.Empty);
         }

         if (table.Columns.Contains("LinkLengthPassFailStatusAtoB")) {
            fields.Add("LinkLengthPassFailStatusAtoB", string.Empty);
         }

         if (table.Columns.Contains("LinkLengthBtoA")) {
            fields.Add("LinkLengthBtoA", string.Empty);
         }

         if (table.Columns.Contains("LinkLengthPassFailStatusBtoA")) {
            fields.Add("LinkLengthPassFailStatusBtoA", string.Empty);
         }

         if (table.Columns.Contains("AcquisitionStatus")) {
            fields.Add("AcquisitionStatus", string.Empty);
         }

         if (table.Columns.Contains("NumberOfElements")) {
            fields.Add("NumberOfElements", string.Empty);
         }

         // FiberCoreSize is stored under the leaf "FiberSize" in group 2.
         if (table.Columns.Contains("FiberCoreSize")) {
            fields.Add("FiberCoreSize", summary + ".2.FiberSize");
         }

         // The loopback and test method entries sit directly under the summary text, with a single
         // dot and no group segment.
         if (table.Columns.Contains("LoopbackStatus")) {
            fields.Add("LoopbackStatus", summary + ".LoopbackStatus");
         }

         if (table.Columns.Contains("LoopbackLoopLength")) {
            fields.Add("LoopbackLoopLength", summary + ".LoopbackLoopLength");
         }

         if (table.Columns.Contains("TestMethod")) {
            fields.Add("TestMethod", summary + ".TestMethod");
         }

         // Configuration name, certification logo and measurement type belong to group 1. Fiber
         // type and the connection and splice counts below belong to group 3.
         if (table.Columns.Contains("ConfigurationName")) {
            fields.Add("ConfigurationName", summary + ".1.ConfigurationName");
         }

         if (table.Columns.Contains("CertificationLogo")) {
            fields.Add("CertificationLogo", summary + ".1.CertificationLogo");
         }

         if (table.Columns.Contains("MeasurementType")) {
            fields.Add("MeasurementType", summary + ".1.MeasurementType");
         }

         if (table.Columns.Contains("FiberType")) {
            fields.Add("FiberType", summary + ".3.FiberType");
         }

         if (table.Columns.Contains("NumberOfConnections")) {
            fields.Add("NumberOfConnections", summary + ".3.NumberOfConnections");
         }

         if (table.Columns.Contains("NumberOfSplices")) {
            fields.Add("NumberOfSplices", summary + ".3.NumberOfSplice");
         }

         // Counts of user-modified elements are recognised but carry no path.
         if (table.Columns.Contains("NoOfElementsModifiedByUser")) {
            fields.Add("NoOfElementsModifiedByUser", string.Empty);
         }

         // The value is the summary text plus ".2." with an empty leaf, the same shape as IOR and
         // Backscatter.
         if (table.Columns.Contains("IsLinkElementDeleted")) {
            fields.Add("IsLinkElementDeleted", summary + ".2." + string.Empty);
         }
      }

      /// <summary>
      /// Maps the per-element and per-section detail table. Every recognised column maps to an
      /// empty string, including the loss, reflectance, attenuation, diagnostic and position
      /// columns in plain, AtoB and BtoA forms. The result therefore only lists which of these
      /// columns exist.
      /// </summary>
      private static void OlmElementsSectionTable(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();

         tableFields.Add(table.TableName, fields);

         if (table.Columns.Contains("Type")) {
            fields.Add("Type", string.Empty);
         }

         if (table.Columns.Contains("SectionType")) {
            fields.Add("SectionType", string.Empty);
         }

         if (table.Columns.Contains("Position")) {
            fields.Add("Position", string.Empty);
         }

         // Direction is also a key in the identification table's dictionary. Because each table
         // gets its own inner dictionary, the same column name can appear under several tables.
         if (table.Columns.Contains("Direction")) {
            fields.Add("Direction", string.Empty);
         }

         if (table.Columns.Contains("ElementModifiedByUser")) {
            fields.Add("ElementModifiedByUser", string.Empty);
         }

         // In the status columns here, the direction comes before "PassFailStatus", as in
         // ElementLossAtoBPassFailStatus. A key must use that order to match the column.
         if (table.Columns.Contains("ElementLoss")) {
            fields.Add("ElementLoss", string.Empty);
         }

         if (table.Columns.Contains("ElementLossPassFailStatus")) {
            fields.Add("ElementLossPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("ElementLossAtoB")) {
            fields.Add("ElementLossAtoB", string.Empty);
         }

         if (table.Columns.Contains("ElementLossAtoBPassFailStatus")) {
            fields.Add("ElementLossAtoBPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("ElementLossBtoA")) {
            fields.Add("ElementLossBtoA", string.Empty);
         }

         if (table.Columns.Contains("ElementLossBtoAPassFailStatus")) {
            fields.Add("ElementLossBtoAPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("ElementReflectance")) {
            fields.Add("ElementReflectance", string.Empty);
         }

         if (table.Columns.Contains("ElementReflectancePassFailStatus")) {
            fields.Add("ElementReflectancePassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("ElementReflectanceAtoB")) {
            fields.Add("ElementReflectanceAtoB", string.Empty);
         }

         if (table.Columns.Contains("ElementReflectanceAtoBPassFailStatus")) {
            fields.Add("ElementReflectanceAtoBPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("ElementReflectanceBtoA")) {
            fields.Add("ElementReflectanceBtoA", string.Empty);
         }

         if (table.Columns.Contains("ElementReflectanceBtoAPassFailStatus")) {
            fields.Add("ElementReflectanceBtoAPassFailStatus", string.Empty);
         }

         // SectionLoss has no pass/fail status columns in any direction, unlike ElementLoss and
         // SectionAttenuation.
         if (table.Columns.Contains("SectionLoss")) {
            fields.Add("SectionLoss", string.Empty);
         }

         if (table.Columns.Contains("SectionLossAtoB")) {
            fields.Add("SectionLossAtoB", string.Empty);
         }

         if (table.Columns.Contains("SectionLossBtoA")) {
            fields.Add("SectionLossBtoA", string.Empty);
         }

         // SectionAttenuation follows the ElementLoss pattern: a value and a status for each of
         // the plain, AtoB and BtoA forms.
         if (table.Columns.Contains("SectionAttenuation")) {
            fields.Add("SectionAttenuation", string.Empty);
         }

         if (table.Columns.Contains("SectionAttenuationPassFailStatus")) {
            fields.Add("SectionAttenuationPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("SectionAttenuationAtoB")) {
            fields.Add("SectionAttenuationAtoB", string.Empty);
         }

         if (table.Columns.Contains("SectionAttenuationAtoBPassFailStatus")) {
            fields.Add("SectionAttenuationAtoBPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("SectionAttenuationBtoA")) {
            fields.Add("SectionAttenuationBtoA", string.Empty);
         }

         if (table.Columns.Contains("SectionAttenuationBtoAPassFailStatus")) {
            fields.Add("SectionAttenuationBtoAPassFailStatus", string.Empty);
         }

         // Diagnostic, with its directional forms, and Diagnostics further down are separate keys.
         // Both are recorded if a table has both columns.
         if (table.Columns.Contains("Diagnostic")) {
            fields.Add("Diagnostic", string.Empty);
         }

         if (table.Columns.Contains("DiagnosticAtoB")) {
            fields.Add("DiagnosticAtoB", string.Empty);
         }

         if (table.Columns.Contains("DiagnosticBtoA")) {
            fields.Add("DiagnosticBtoA", string.Empty);
         }

         if (table.Columns.Contains("Wavelength")) {
            fields.Add("Wavelength", string.Empty);
         }

         // PositionAndLength comes in three forms, while the plain Position column above has only
         // one.
         if (table.Columns.Contains("PositionAndLength")) {
            fields.Add("PositionAndLength", string.Empty);
         }

         if (table.Columns.Contains("PositionAndLengthAtoB")) {
            fields.Add("PositionAndLengthAtoB", string.Empty);
         }

         if (table.Columns.Contains("PositionAndLengthBtoA")) {
            fields.Add("PositionAndLengthBtoA", string.Empty);
         }

         if (table.Columns.Contains("MeasurementType")) {
            fields.Add("MeasurementType", string.Empty);
         }

         // ElementOrSectionNumber and ElementOrSection are separate columns, and each is matched
         // by its exact name.
         if (table.Columns.Contains("ElementOrSectionNumber")) {
            fields.Add("ElementOrSectionNumber", string.Empty);
         }

         if (table.Columns.Contains("ElementOrSection")) {
            fields.Add("ElementOrSection", string.Empty);
         }

         if (table.Columns.Contains("HiddenElementBasicType")) {
            fields.Add("HiddenElementBasicType", string.Empty);
         }

         if (table.Columns.Contains("TypeForCableView")) {
            fields.Add("TypeForCableView", string.Empty);
         }

         // SpanStatus and ElementComment are recorded only as present columns, with no path.
         if (table.Columns.Contains("SpanStatus")) {
            fields.Add("SpanStatus", string.Empty);
         }

         if (table.Columns.Contains("ElementComment")) {
            fields.Add("ElementComment", string.Empty);
         }

         if (table.Columns.Contains("Diagnostics")) {
            fields.Add("Diagnostics", string.Empty);
         }
      }

      /// <summary>
      /// Builds a new outer dictionary. For each known table name present in ds, it calls the
      /// matching mapper, which adds that table's inner dictionary. Tables with other names are
      /// ignored, and an empty dataset yields an empty dictionary. A null ds throws
      /// NullReferenceException on the first Tables access.
      /// </summary>
      public Dictionary<string, Dictionary<string, string>> MapFields(DataSet ds) {
         Dictionary<string, Dictionary<string, string>> tableFields =
            new Dictionary<string, Dictionary<string, string>>();

         // Contains is checked first because the name indexer returns null for a missing table.
         // Passing null to a mapper would fail as soon as the mapper read TableName.
         if (ds.Tables.Contains("Identification")) {
            GeneralInformation(tableFields, ds.Tables["Identification"]);
         }

         if (ds.Tables.Contains("CustomIdentifiers")) {
            CustomIdentifiers(tableFields, ds.Tables["CustomIdentifiers"]);
         }

         // Each mapper stores its dictionary under table.TableName rather than under the literal
         // used here, so the outer key is whatever name the DataTable reports.
         if (ds.Tables.Contains("iOLMSummary")) {
            OlmTestSummary(tableFields, ds.Tables["iOLMSummary"]);
         }

         // The thresholds table is handled by OlmThresholds, which mixes resource texts, empty
         // strings and one fixed literal as values.
         if (ds.Tables.Contains("iOLMThresholds")) {
            OlmThresholds(tableFields, ds.Tables["iOLMThresholds"]);
         }

         if (ds.Tables.Contains("iOLMLinkDetails")) {
            OlmLinkDetails(tableFields, ds.Tables["iOLMLinkDetails"]);
         }

         if (ds.Tables.Contains("iOLMElementsSectionDetails")) {
            OlmElementsSectionTable(tableFields, ds.Tables["iOLMElementsSectionDetails"]);
         }

         if (ds.Tables.Contains("iOLMSplitterThresholds")) {
            SplitterThresholds(tableFields, ds.Tables["iOLMSplitterThresholds"]);
         }

         // The graph and per-wavelength graph tables are handled by separate mappers, and each
         // recognises its own column set.
         if (ds.Tables.Contains("iOLMGraph")) {
            GraphImage(tableFields, ds.Tables["iOLMGraph"]);
         }

         if (ds.Tables.Contains("iOLMGraphPerWavelength")) {
            GraphPerWavelength(tableFields, ds.Tables["iOLMGraphPerWavelength"]);
         }

         if (ds.Tables.Contains("iOLMCustomThresholds")) {
            CustomThresholds(tableFields, ds.Tables["iOLMCustomThresholds"]);
         }

         // OlmElementsSummary handles only the two-element summary table. It does not touch the
         // section detail table mapped just above.
         if (ds.Tables.Contains("iOLMElementsSummary")) {
            OlmElementsSummary(tableFields, ds.Tables["iOLMElementsSummary"]);
         }

         // OlmFtTx, OlmMpoSwitchDetails and OlmLinkDefinitionDetails add their keys without
         // checking columns. Once any of these tables exists in the dataset, its full key set
         // appears in the result.
         if (ds.Tables.Contains("iOLMFTTx")) {
            OlmFtTx(tableFields, ds.Tables["iOLMFTTx"]);
         }

         if (ds.Tables.Contains("iOLMMPOSwitchDetails")) {
            OlmMpoSwitchDetails(tableFields, ds.Tables["iOLMMPOSwitchDetails"]);
         }

         if (ds.Tables.Contains("iOLMLinkDefinition")) {
            OlmLinkDefinitionDetails(tableFields, ds.Tables["iOLMLinkDefinition"]);
         }

         // The threshold status table and the standard thresholds table further down both
         // recognise ThresholdsStandardName, each in its own inner dictionary.
         if (ds.Tables.Contains("iOLMThresholdsStatus")) {
            OlmThresholdsStatus(tableFields, ds.Tables["iOLMThresholdsStatus"]);
         }

         if (ds.Tables.Contains("iOLMDWDM")) {
            OlmDwdm(tableFields, ds.Tables["iOLMDWDM"]);
         }

         // ElementThreshold and DiagnosticInfo are instance methods, reached here through the
         // shared instance. The other mappers are static.
         if (ds.Tables.Contains("iOLMElementThreshold")) {
            ElementThreshold(tableFields, ds.Tables["iOLMElementThreshold"]);
         }

         if (ds.Tables.Contains("DynamicElementThresholds")) {
            DynamicElementThreshold(tableFields, ds.Tables["DynamicElementThresholds"]);
         }

         // Maps the standard thresholds table. Several of its keys also appear in the thresholds
         // table, but here they map to empty strings.
         if (ds.Tables.Contains("iOLMStandardThresholds")) {
            MapOlmStandardThresholds(tableFields, ds.Tables["iOLMStandardThresholds"]);
         }

         if (ds.Tables.Contains("iOLMDiagnostics")) {
            DiagnosticInfo(tableFields, ds.Tables["iOLMDiagnostics"]);
         }

         // Nothing in this class keeps a reference to the returned dictionaries, so the caller
         // alone holds them after this return.
         return tableFields;
      }

      /// <summary>
      /// Maps only the Diagnostics column, to an empty string. A diagnostics table without that
      /// column still gets an empty inner dictionary.
      /// </summary>
      private void DiagnosticInfo(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();

         tableFields.Add(table.TableName, fields);

         if (table.Columns.Contains("Diagnostics"))
            fields.Add("Diagnostics", string.Empty);
      }

      /// <summary>
      /// Maps the standard name and the splice loss, connector loss and reflectance fail columns to
      /// empty strings. In OlmThresholds, the three fail keys map to resource texts and
      /// ThresholdsStandardName maps to "CUSTOM". The two tables keep separate dictionaries.
      /// </summary>
      private static void MapOlmStandardThresholds(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();

         tableFields.Add(table.TableName, fields);

         // No blank line separates these checks, but each if is still independent, and any subset
         // of the four columns may be present.
         if (table.Columns.Contains("ThresholdsStandardName")) {
            fields.Add("ThresholdsStandardName", string.Empty);
         }
         if (table.Columns.Contains("MaxSpliceLossFail")) {
            fields.Add("MaxSpliceLossFail", string.Empty);
         }
         if (table.Columns.Contains("MaxConnectorLossFail")) {
            fields.Add("MaxConnectorLossFail", string.Empty);
         }

         if (table.Columns.Contains("ReflectanceFail")) {
            fields.Add("ReflectanceFail", string.Empty);
         }
      }

      /// <summary>
      /// Maps the DWDM table's channel name, frequency, ITU channel and wavelength. The undirected
      /// columns sit under the Summary resource text. The AtoB and BtoA columns use fixed literal
      /// prefixes, so, unlike in most mappers here, each direction gets its own path. For example,
      /// FrequencyBtoA becomes "Trace B To A Summary.Frequency".
      /// </summary>
      private static void OlmDwdm(Dictionary<string, Dictionary<string, string>> tableFields, DataTable dataTable) {
         // A capitalised local holding the same resource text that OlmTestSummary reads into
         // summary.
         string Summary = Ralsanex.FastReporter.iOLM.Properties.Resources.Summary;

         Dictionary<string, string> fields = new Dictionary<string, string>();
         tableFields.Add(dataTable.TableName, fields);

         // For undirected columns, the leaf is the column name itself, as in summary +
         // ".ChannelName".
         if (dataTable.Columns.Contains("ChannelName")) {
            fields.Add("ChannelName", Summary + ".ChannelName");
         }

         if (dataTable.Columns.Contains("Frequency")) {
            fields.Add("Frequency", Summary + ".Frequency");
         }

         if (dataTable.Columns.Contains("ITUChannel")) {
            fields.Add("ITUChannel", Summary + ".ITUChannel");
         }

         if (dataTable.Columns.Contains("Wavelength")) {
            fields.Add("Wavelength", Summary + ".Wavelength");
         }

         // The AtoB prefix is a literal string, so it does not change with the resource texts.
         if (dataTable.Columns.Contains("ChannelNameAtoB")) {
            fields.Add("ChannelNameAtoB", "Trace A To B Summary.ChannelName");
         }

         if (dataTable.Columns.Contains("FrequencyAtoB")) {
            fields.Add("FrequencyAtoB", "Trace A To B Summary.Frequency");
         }

         if (dataTable.Columns.Contains("ITUChannelAtoB")) {
            fields.Add("ITUChannelAtoB", "Trace A To B Summary.ITUChannel");
         }

         if (dataTable.Columns.Contains("WavelengthAtoB")) {
            fields.Add("WavelengthAtoB", "Trace A To B Summary.Wavelength");
         }

         // The BtoA columns mirror the AtoB block, with "Trace B To A Summary" as the prefix.
         if (dataTable.Columns.Contains("ChannelNameBtoA")) {
            fields.Add("ChannelNameBtoA", "Trace B To A Summary.ChannelName");
         }

         if (dataTable.Columns.Contains("FrequencyBtoA")) {
            fields.Add("FrequencyBtoA", "Trace B To A Summary.Frequency");
         }

         if (dataTable.Columns.Contains("ITUChannelBtoA")) {
            fields.Add("ITUChannelBtoA", "Trace B To A Summary.ITUChannel");
         }

         if (dataTable.Columns.Contains("WavelengthBtoA")) {
            fields.Add("WavelengthBtoA", "Trace B To A Summary.Wavelength");
         }
      }

      /// <summary>
      /// Adds five fixed keys with empty values without checking the table's columns. The inner
      /// dictionary lists all five even when the table lacks some or all of those columns.
      /// </summary>
      private static void OlmMpoSwitchDetails(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();
         tableFields.Add(table.TableName, fields);
         // Dictionary.Add throws on a duplicate key, so the five literals here must stay distinct.
         fields.Add("Manufacturer", string.Empty);
         fields.Add("ProductNumber", string.Empty);
         fields.Add("ProductName", string.Empty);
         fields.Add("SerialNumber", string.Empty);
         fields.Add("MPOPortNumber", string.Empty);
      }

      /// <summary>
      /// Uses the same unconditional pattern as OlmMpoSwitchDetails, with five fixed keys for fiber
      /// type, custom element name and element counts.
      /// </summary>
      private static void OlmLinkDefinitionDetails(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();
         tableFields.Add(table.TableName, fields);
         // FiberType, NumberOfConnections and NumberOfSplices are also summary keys, where they
         // have group 3 paths. Here they are empty and belong to this table's own dictionary.
         fields.Add("FiberType", string.Empty);
         fields.Add("CustomElementName", string.Empty);
         fields.Add("NumberOfConnections", string.Empty);
         fields.Add("NumberOfCustomElements", string.Empty);
         fields.Add("NumberOfSplices", string.Empty);
      }

      /// <summary>
      /// Maps Wavelength and OTDRGraph to empty strings when the table has them.
      /// </summary>
      private static void GraphPerWavelength(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();
         tableFields.Add(table.TableName, fields);

         // A per-wavelength graph table with neither column gets an empty inner dictionary.
         if (table.Columns.Contains("Wavelength")) {
            fields.Add("Wavelength", string.Empty);
         }

         if (table.Columns.Contains("OTDRGraph"))
            fields.Add("OTDRGraph", string.Empty);
      }

      /// <summary>
      /// Maps the graph table's image columns. Only the three GraphFromApplication columns get
      /// non-empty values, each a different literal. The fiber, cable, FTTx and OTDR view columns
      /// map to empty strings.
      /// </summary>
      private static void GraphImage(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();
         tableFields.Add(table.TableName, fields);

         // The plain column's value starts with the table name and a dot. The AtoB and BtoA forms
         // below each have their own literal rather than sharing this one.
         if (table.Columns.Contains("GraphFromApplication")) {
            fields.Add("GraphFromApplication", "iOLMGraph.GraphFromApplication");
         }

         if (table.Columns.Contains("GraphFromApplicationAtoB")) {
            fields.Add("GraphFromApplicationAtoB", "iOLMGraphGraphFromApplicationAtoB");
         }

         if (table.Columns.Contains("GraphFromApplicationBtoA")) {
            fields.Add("GraphFromApplicationBtoA", "iOLMGraphGraphFromApplicationBtoA");
         }

         // The full fiber and cable views, in both plain and FTTx forms, are recorded only as
         // present columns.
         if (table.Columns.Contains("FibersViewFull")) {
            fields.Add("FibersViewFull", string.Empty);
         }

         if (table.Columns.Contains("CableViewWithoutOverviewFull")) {
            fields.Add("CableViewWithoutOverviewFull", string.Empty);
         }

         if (table.Columns.Contains("FTTxCableViewWithoutOverviewFull")) {
            fields.Add("FTTxCableViewWithoutOverviewFull", string.Empty);
         }

         if (table.Columns.Contains("FTTxFibersViewFull")) {
            fields.Add("FTTxFibersViewFull", string.Empty);
         }

         // WavelengthOfOTDRGraph, OTDRGraphPerWavelength and OTDRGraph are three separate keys,
         // each added only if its column exists.
         if (table.Columns.Contains("WavelengthOfOTDRGraph")) {
            fields.Add("WavelengthOfOTDRGraph", string.Empty);
         }

         if (table.Columns.Contains("OTDRGraphPerWavelength")) {
            fields.Add("OTDRGraphPerWavelength", string.Empty);
         }

         if (table.Columns.Contains("OTDRGraph"))
            fields.Add("OTDRGraph", string.Empty);
      }

      /// <summary>
      /// Maps the link details table to bare metric names rather than dotted paths. A metric's
      /// value column, its pass/fail status column and their AtoB and BtoA forms all share one
      /// name. For example, LinkORLBtoAPassFailStatus maps to "LinkORL".
      /// </summary>
      private static void OlmLinkDetails(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();
         tableFields.Add(table.TableName, fields);

         // Wavelength maps to its own name. The same rule applies in OlmThresholds and
         // CustomThresholds.
         if (table.Columns.Contains("Wavelength")) {
            fields.Add("Wavelength", "Wavelength");
         }

         // Wavelength_FiberSize maps to "Wavelength", the same value as the plain Wavelength
         // column.
         if (table.Columns.Contains("Wavelength_FiberSize")) {
            fields.Add("Wavelength_FiberSize", "Wavelength");
         }

         if (table.Columns.Contains("LinkLoss")) {
            fields.Add("LinkLoss", "LinkLoss");
         }

         // A status column takes the metric's name, not a status name, so LinkLossPassFailStatus
         // and LinkLoss share the value "LinkLoss".
         if (table.Columns.Contains("LinkLossPassFailStatus")) {
            fields.Add("LinkLossPassFailStatus", "LinkLoss");
         }

         if (table.Columns.Contains("LinkLossAtoB")) {
            fields.Add("LinkLossAtoB", "LinkLoss");
         }

         if (table.Columns.Contains("LinkLossAtoBPassFailStatus")) {
            fields.Add("LinkLossAtoBPassFailStatus", "LinkLoss");
         }

         if (table.Columns.Contains("LinkLossBtoA")) {
            fields.Add("LinkLossBtoA", "LinkLoss");
         }

         if (table.Columns.Contains("LinkLossBtoAPassFailStatus")) {
            fields.Add("LinkLossBtoAPassFailStatus", "LinkLoss");
         }

         // ORL columns repeat the link loss pattern, with "LinkORL" as the shared value for all
         // six keys.
         if (table.Columns.Contains("LinkORL")) {
            fields.Add("LinkORL", "LinkORL");
         }

         if (table.Columns.Contains("LinkORLPassFailStatus")) {
            fields.Add("LinkORLPassFailStatus", "LinkORL");
         }

         if (table.Columns.Contains("LinkORLAtoB")) {
            fields.Add("LinkORLAtoB", "LinkORL");
         }

         if (table.Columns.Contains("LinkORLAtoBPassFailStatus")) {
            fields.Add("LinkORLAtoBPassFailStatus", "LinkORL");
         }

         if (table.Columns.Contains("LinkORLBtoA")) {
            fields.Add("LinkORLBtoA", "LinkORL");
         }

         if (table.Columns.Contains("LinkORLBtoAPassFailStatus")) {
            fields.Add("LinkORLBtoAPassFailStatus", "LinkORL");
         }

         // LinkLength has only a plain column and a status column here, with no directional forms.
         if (table.Columns.Contains("LinkLength")) {
            fields.Add("LinkLength", "LinkLength");
         }

         if (table.Columns.Contains("LinkLengthPassFailStatus")) {
            fields.Add("LinkLengthPassFailStatus", "LinkLength");
         }

         // AcquisitionStatus maps to itself here but to an empty string in the summary table.
         if (table.Columns.Contains("AcquisitionStatus")) {
            fields.Add("AcquisitionStatus", "AcquisitionStatus");
         }

         // The key uses the spelling "Propagationdelay" checked by Contains, while the stored
         // value is "PropagationDelay". The two strings are set independently.
         if (table.Columns.Contains("Propagationdelay"))
            fields.Add("Propagationdelay", "PropagationDelay");
      }

      /// <summary>
      /// Maps Wavelength, SplitterRatio and SplitterRatioValue to empty strings when the table has
      /// them.
      /// </summary>
      private static void SplitterThresholds(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();
         tableFields.Add(table.TableName, fields);

         // Wavelength is empty here, while the thresholds table maps the same key to "Wavelength".
         if (table.Columns.Contains("Wavelength")) {
            fields.Add("Wavelength", string.Empty);
         }

         if (table.Columns.Contains("SplitterRatio")) {
            fields.Add("SplitterRatio", string.Empty);
         }

         if (table.Columns.Contains("SplitterRatioValue"))
            fields.Add("SplitterRatioValue", string.Empty);
      }

      /// <summary>
      /// Maps the thresholds table. Threshold columns come as Apply/Fail pairs in plain, AtoB and
      /// BtoA forms, and every form of one threshold gets the same resource text. For example,
      /// MaxLinkORLAtoBFail and MaxLinkORLApply both map to MAXIMUM_LINK_ORL. Splitter columns map
      /// to empty strings, ThresholdsStandardName maps to "CUSTOM", and MaxDynamicLoss takes a
      /// string looked up by key.
      /// </summary>
      private static void OlmThresholds(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();
         tableFields.Add(table.TableName, fields);

         // Wavelength maps to its own name, as in OlmLinkDetails.
         if (table.Columns.Contains("Wavelength")) {
            fields.Add("Wavelength", "Wavelength");
         }

         // Values here are single resource texts, not dot-joined paths like those in the summary
         // and identification tables.
         if (table.Columns.Contains("MaxLinkLossApply")) {
            fields.Add("MaxLinkLossApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_LOSS);
         }

         if (table.Columns.Contains("MaxLinkLossAtoBApply")) {
            fields.Add("MaxLinkLossAtoBApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_LOSS);
         }

         if (table.Columns.Contains("MaxLinkLossBtoAApply")) {
            fields.Add("MaxLinkLossBtoAApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_LOSS);
         }

         // The Fail columns take the same resource text as the Apply columns, so all six link-loss
         // keys share MAXIMUM_LINK_LOSS.
         if (table.Columns.Contains("MaxLinkLossFail")) {
            fields.Add("MaxLinkLossFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_LOSS);
         }

         if (table.Columns.Contains("MaxLinkLossAtoBFail")) {
            fields.Add("MaxLinkLossAtoBFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_LOSS);
         }

         if (table.Columns.Contains("MaxLinkLossBtoAFail")) {
            fields.Add("MaxLinkLossBtoAFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_LOSS);
         }

         // Minimum link loss has its own resource text, MINIMUM_LINK_LOSS, separate from the
         // maximum.
         if (table.Columns.Contains("MinLinkLossApply")) {
            fields.Add("MinLinkLossApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MINIMUM_LINK_LOSS);
         }

         if (table.Columns.Contains("MinLinkLossAtoBApply")) {
            fields.Add("MinLinkLossAtoBApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MINIMUM_LINK_LOSS);
         }

         if (table.Columns.Contains("MinLinkLossBtoAApply")) {
            fields.Add("MinLinkLossBtoAApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MINIMUM_LINK_LOSS);
         }

         if (table.Columns.Contains("MinLinkLossFail")) {
            fields.Add("MinLinkLossFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MINIMUM_LINK_LOSS);
         }

         if (table.Columns.Contains("MinLinkLossAtoBFail")) {
            fields.Add("MinLinkLossAtoBFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MINIMUM_LINK_LOSS);
         }

         if (table.Columns.Contains("MinLinkLossBtoAFail")) {
            fields.Add("MinLinkLossBtoAFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MINIMUM_LINK_LOSS);
         }

         // Maximum link ORL has no minimum counterpart here. All six of its forms share
         // MAXIMUM_LINK_ORL.
         if (table.Columns.Contains("MaxLinkORLApply")) {
            fields.Add("MaxLinkORLApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_ORL);
         }

         if (table.Columns.Contains("MaxLinkORLAtoBApply")) {
            fields.Add("MaxLinkORLAtoBApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_ORL);
         }

         if (table.Columns.Contains("MaxLinkORLBtoAApply")) {
            fields.Add("MaxLinkORLBtoAApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_ORL);
         }

         if (table.Columns.Contains("MaxLinkORLFail")) {
            fields.Add("MaxLinkORLFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_ORL);
         }

         if (table.Columns.Contains("MaxLinkORLAtoBFail")) {
            fields.Add("MaxLinkORLAtoBFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_ORL);
         }

         if (table.Columns.Contains("MaxLinkORLBtoAFail")) {
            fields.Add("MaxLinkORLBtoAFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_LINK_ORL);
         }

         // Splice loss follows the six-form Apply/Fail pattern with MAXIMUM_SPLICE_LOSS.
         if (table.Columns.Contains("MaxSpliceLossApply")) {
            fields.Add("MaxSpliceLossApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLICE_LOSS);
         }

         if (table.Columns.Contains("MaxSpliceLossAtoBApply")) {
            fields.Add("MaxSpliceLossAtoBApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLICE_LOSS);
         }

         if (table.Columns.Contains("MaxSpliceLossBtoAApply")) {
            fields.Add("MaxSpliceLossBtoAApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLICE_LOSS);
         }

         if (table.Columns.Contains("MaxSpliceLossFail")) {
            fields.Add("MaxSpliceLossFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLICE_LOSS);
         }

         if (table.Columns.Contains("MaxSpliceLossAtoBFail")) {
            fields.Add("MaxSpliceLossAtoBFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLICE_LOSS);
         }

         if (table.Columns.Contains("MaxSpliceLossBtoAFail")) {
            fields.Add("MaxSpliceLossBtoAFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLICE_LOSS);
         }

         // Connector loss also has six forms. Some Adds are wrapped across two lines, but each one
         // still holds a single key.
         if (table.Columns.Contains("MaxConnectorLossApply")) {
            fields.Add("MaxConnectorLossApply", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONNECTOR_LOSS);
         }

         if (table.Columns.Contains("MaxConnectorLossAtoBApply")) {
            fields.Add("MaxConnectorLossAtoBApply",
               Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONNECTOR_LOSS);
         }

         if (table.Columns.Contains("MaxConnectorLossBtoAApply")) {
            fields.Add("MaxConnectorLossBtoAApply",
               Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONNECTOR_LOSS);
         }

         if (table.Columns.Contains("MaxConnectorLossFail")) {
            fields.Add("MaxConnectorLossFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONNECTOR_LOSS);
         }

         if (table.Columns.Contains("MaxConnectorLossAtoBFail")) {
            fields.Add("MaxConnectorLossAtoBFail",
               Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONNECTOR_LOSS);
         }

         if (table.Columns.Contains("MaxConnectorLossBtoAFail")) {
            fields.Add("MaxConnectorLossBtoAFail",
               Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONNECTOR_LOSS);
         }

         // Reflectance keys have no Max prefix and map to the Reflectance resource text.
         if (table.Columns.Contains("ReflectanceApply")) {
            fields.Add("ReflectanceApply", Ralsanex.FastReporter.iOLM.Properties.Resources.Reflectance);
         }

         if (table.Columns.Contains("ReflectanceAtoBApply")) {
            fields.Add("ReflectanceAtoBApply", Ralsanex.FastReporter.iOLM.Properties.Resources.Reflectance);
         }

         if (table.Columns.Contains("ReflectanceBtoAApply")) {
            fields.Add("ReflectanceBtoAApply", Ralsanex.FastReporter.iOLM.Properties.Resources.Reflectance);
         }

         if (table.Columns.Contains("ReflectanceFail")) {
            fields.Add("ReflectanceFail", Ralsanex.FastReporter.iOLM.Properties.Resources.Reflectance);
         }

         if (table.Columns.Contains("ReflectanceAtoBFail")) {
            fields.Add("ReflectanceAtoBFail", Ralsanex.FastReporter.iOLM.Properties.Resources.Reflectance);
         }

         if (table.Columns.Contains("ReflectanceBtoAFail")) {
            fields.Add("ReflectanceBtoAFail", Ralsanex.FastReporter.iOLM.Properties.Resources.Reflectance);
         }

         // Both maximum and minimum link length map to the single LinkLength resource. Link loss,
         // by contrast, has separate MAXIMUM_LINK_LOSS and MINIMUM_LINK_LOSS texts.
         if (table.Columns.Contains("MaxLinkLengthApply")) {
            fields.Add("MaxLinkLengthApply", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
         }

         if (table.Columns.Contains("MaxLinkLengthAtoBApply")) {
            fields.Add("MaxLinkLengthAtoBApply", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
         }

         if (table.Columns.Contains("MaxLinkLengthBtoAApply")) {
            fields.Add("MaxLinkLengthBtoAApply", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
         }

         if (table.Columns.Contains("MaxLinkLengthFail")) {
            fields.Add("MaxLinkLengthFail", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
         }

         if (table.Columns.Contains("MaxLinkLengthAtoBFail")) {
            fields.Add("MaxLinkLengthAtoBFail", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
         }

         if (table.Columns.Contains("MaxLinkLengthBtoAFail")) {
            fields.Add("MaxLinkLengthBtoAFail", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
         }

         if (table.Columns.Contains("MinLinkLengthApply")) {
            fields.Add("MinLinkLengthApply", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
         }

         if (table.Columns.Contains("MinLinkLengthAtoBApply")) {
            fields.Add("MinLinkLengthAtoBApply", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
         }

         if (table.Columns.Contains("MinLinkLengthBtoAApply")) {
            fields.Add("MinLinkLengthBtoAApply", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
         }

         if (table.Columns.Contains("MinLinkLengthFail")) {
            fields.Add("MinLinkLengthFail", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
         }

         if (table.Columns.Contains("MinLinkLengthAtoBFail")) {
            fields.Add("MinLinkLengthAtoBFail", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
         }

         if (table.Columns.Contains("MinLinkLengthBtoAFail")) {
            fields.Add("MinLinkLengthBtoAFail", Ralsanex.FastReporter.iOLM.Properties.Resources.LinkLength);
         }

         // The 1ByN splitter columns run from 1By2 to 1By128, doubling each step, in plain, AtoB
         // and BtoA forms, all mapped to empty strings. The 2ByN columns further down have only a
         // plain form.
         if (table.Columns.Contains("Splitter1By2")) {
            fields.Add("Splitter1By2", string.Empty);
         }

         if (table.Columns.Contains("SplitterAtoB1By2")) {
            fields.Add("SplitterAtoB1By2", string.Empty);
         }

         if (table.Columns.Contains("SplitterBtoA1By2")) {
            fields.Add("SplitterBtoA1By2", string.Empty);
         }

         if (table.Columns.Contains("Splitter1By4")) {
            fields.Add("Splitter1By4", string.Empty);
         }

         if (table.Columns.Contains("SplitterAtoB1By4")) {
            fields.Add("SplitterAtoB1By4", string.Empty);
         }

         if (table.Columns.Contains("SplitterBtoA1By4")) {
            fields.Add("SplitterBtoA1By4", string.Empty);
         }

         if (table.Columns.Contains("Splitter1By8")) {
            fields.Add("Splitter1By8", string.Empty);
         }

         if (table.Columns.Contains("SplitterAtoB1By8")) {
            fields.Add("SplitterAtoB1By8", string.Empty);
         }

         if (table.Columns.Contains("SplitterBtoA1By8")) {
            fields.Add("SplitterBtoA1By8", string.Empty);
         }

         if (table.Columns.Contains("Splitter1By16")) {
            fields.Add("Splitter1By16", string.Empty);
         }

         if (table.Columns.Contains("SplitterAtoB1By16")) {
            fields.Add("SplitterAtoB1By16", string.Empty);
         }

         if (table.Columns.Contains("SplitterBtoA1By16")) {
            fields.Add("SplitterBtoA1By16", string.Empty);
         }

         if (table.Columns.Contains("Splitter1By32")) {
            fields.Add("Splitter1By32", string.Empty);
         }

         if (table.Columns.Contains("SplitterAtoB1By32")) {
            fields.Add("SplitterAtoB1By32", string.Empty);
         }

         if (table.Columns.Contains("SplitterBtoA1By32")) {
            fields.Add("SplitterBtoA1By32", string.Empty);
         }

         if (table.Columns.Contains("Splitter1By64")) {
            fields.Add("Splitter1By64", string.Empty);
         }

         if (table.Columns.Contains("SplitterAtoB1By64")) {
            fields.Add("SplitterAtoB1By64", string.Empty);
         }

         if (table.Columns.Contains("SplitterBtoA1By64")) {
            fields.Add("SplitterBtoA1By64", string.Empty);
         }

         if (table.Columns.Contains("Splitter1By128")) {
            fields.Add("Splitter1By128", string.Empty);
         }

         if (table.Columns.Contains("SplitterAtoB1By128")) {
            fields.Add("SplitterAtoB1By128", string.Empty);
         }

         if (table.Columns.Contains("SplitterBtoA1By128")) {
            fields.Add("SplitterBtoA1By128", string.Empty);
         }

         // The certification configuration name is recognised but has no resource text.
         if (table.Columns.Contains("CertificationConfigurationName")) {
            fields.Add("CertificationConfigurationName", string.Empty);
         }

         // MaxAttenuationFail and FiberSectionAttenuationFail have only a Fail column, with no
         // Apply or directional forms.
         if (table.Columns.Contains("MaxAttenuationFail")) {
            fields.Add("MaxAttenuationFail", Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_ATTENUATION);
         }

         if (table.Columns.Contains("FiberSectionAttenuationFail")) {
            fields.Add("FiberSectionAttenuationFail",
               Ralsanex.FastReporter.iOLM.Properties.Resources.FiberSectionAttenuation);
         }

         // A fixed literal rather than a resource text. It also differs from the empty value this
         // key gets in the threshold status and standard threshold tables.
         if (table.Columns.Contains("ThresholdsStandardName")) {
            fields.Add("ThresholdsStandardName", "CUSTOM");
         }

         // First and last connector loss have an Apply column and a Fail column, but directional
         // forms exist only for Fail.
         if (table.Columns.Contains("MaxFirstConnectorLossApply")) {
            fields.Add("MaxFirstConnectorLossApply",
               Ralsanex.FastReporter.iOLM.Properties.Resources.FIRST_CONNECTOR_LOSS);
         }

         if (table.Columns.Contains("MaxFirstConnectorLossFail")) {
            fields.Add("MaxFirstConnectorLossFail",
               Ralsanex.FastReporter.iOLM.Properties.Resources.FIRST_CONNECTOR_LOSS);
         }

         if (table.Columns.Contains("MaxFirstConnectorLossAtoBFail")) {
            fields.Add("MaxFirstConnectorLossAtoBFail",
               Ralsanex.FastReporter.iOLM.Properties.Resources.FIRST_CONNECTOR_LOSS);
         }

         if (table.Columns.Contains("MaxFirstConnectorLossBtoAFail")) {
            fields.Add("MaxFirstConnectorLossBtoAFail",
               Ralsanex.FastReporter.iOLM.Properties.Resources.FIRST_CONNECTOR_LOSS);
         }

         // Last connector loss mirrors first connector loss, using LAST_CONNECTOR_LOSS for all
         // four keys.
         if (table.Columns.Contains("MaxLastConnectorLossApply")) {
            fields.Add("MaxLastConnectorLossApply", Ralsanex.FastReporter.iOLM.Properties.Resources.LAST_CONNECTOR_LOSS);
         }

         if (table.Columns.Contains("MaxLastConnectorLossFail")) {
            fields.Add("MaxLastConnectorLossFail", Ralsanex.FastReporter.iOLM.Properties.Resources.LAST_CONNECTOR_LOSS);
         }

         if (table.Columns.Contains("MaxLastConnectorLossAtoBFail")) {
            fields.Add("MaxLastConnectorLossAtoBFail",
               Ralsanex.FastReporter.iOLM.Properties.Resources.LAST_CONNECTOR_LOSS);
         }

         if (table.Columns.Contains("MaxLastConnectorLossBtoAFail")) {
            fields.Add("MaxLastConnectorLossBtoAFail",
               Ralsanex.FastReporter.iOLM.Properties.Resources.LAST_CONNECTOR_LOSS);
         }

         // First and last connector reflectance have only Apply and Fail columns, with no
         // directional forms.
         if (table.Columns.Contains("MaxFirstConnectorReflectanceApply")) {
            fields.Add("MaxFirstConnectorReflectanceApply",
               Ralsanex.FastReporter.iOLM.Properties.Resources.FIRST_CONNECTOR_REFLECTANCE);
         }

         if (table.Columns.Contains("MaxFirstConnectorReflectanceFail")) {
            fields.Add("MaxFirstConnectorReflectanceFail",
               Ralsanex.FastReporter.iOLM.Properties.Resources.FIRST_CONNECTOR_REFLECTANCE);
         }

         if (table.Columns.Contains("MaxLastConnectorReflectanceApply")) {
            fields.Add("MaxLastConnectorReflectanceApply",
               Ralsanex.FastReporter.iOLM.Properties.Resources.LAST_CONNECTOR_REFLECTANCE);
         }

         if (table.Columns.Contains("MaxLastConnectorReflectanceFail")) {
            fields.Add("MaxLastConnectorReflectanceFail",
               Ralsanex.FastReporter.iOLM.Properties.Resources.LAST_CONNECTOR_REFLECTANCE);
         }

         // This value is looked up through CommonResourceManager.GetString with the key
         // "MaxDynamicLoss" each time this line runs, unlike the generated resource properties
         // used above.
         if (table.Columns.Contains("MaxDynamicLoss")) {
            fields.Add("MaxDynamicLoss",
               Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.CommonResourceManager.GetString("MaxDynamicLoss"));
         }

         // The 2ByN splitter columns, with N doubling from 2 to 128, map to empty strings and have
         // no directional forms.
         if (table.Columns.Contains("Splitter2By2")) {
            fields.Add("Splitter2By2", string.Empty);
         }

         if (table.Columns.Contains("Splitter2By4")) {
            fields.Add("Splitter2By4", string.Empty);
         }

         if (table.Columns.Contains("Splitter2By8")) {
            fields.Add("Splitter2By8", string.Empty);
         }

         if (table.Columns.Contains("Splitter2By16")) {
            fields.Add("Splitter2By16", string.Empty);
         }

         if (table.Columns.Contains("Splitter2By32")) {
            fields.Add("Splitter2By32", string.Empty);
         }

         if (table.Columns.Contains("Splitter2By64")) {
            fields.Add("Splitter2By64", string.Empty);
         }

         if (table.Columns.Contains("Splitter2By128")) {
            fields.Add("Splitter2By128", string.Empty);
         }

         // This if has no braces, so only the following Add is conditional.
         if (table.Columns.Contains("MaximumSplitterReflectance"))
            fields.Add("MaximumSplitterReflectance", string.Empty);
      }

      /// <summary>
      /// Maps the custom thresholds table. Wavelength maps to itself and every other column to an
      /// empty string. There are ten numbered slots each for splice, connector, reflectance,
      /// coupler and coupler reflectance, with a Name column and a fail column per slot, giving at
      /// most 101 keys. A slot numbered 11 or higher is not recognised.
      /// </summary>
      private static void CustomThresholds(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();
         tableFields.Add(table.TableName, fields);

         // The only non-empty value in this table.
         if (table.Columns.Contains("Wavelength")) {
            fields.Add("Wavelength", "Wavelength");
         }

         // Splice slot names 1 to 10 are checked one by one. A table may have any subset of them.
         if (table.Columns.Contains("CustomSplice1Name")) {
            fields.Add("CustomSplice1Name", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice2Name")) {
            fields.Add("CustomSplice2Name", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice3Name")) {
            fields.Add("CustomSplice3Name", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice4Name")) {
            fields.Add("CustomSplice4Name", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice5Name")) {
            fields.Add("CustomSplice5Name", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice6Name")) {
            fields.Add("CustomSplice6Name", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice7Name")) {
            fields.Add("CustomSplice7Name", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice8Name")) {
            fields.Add("CustomSplice8Name", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice9Name")) {
            fields.Add("CustomSplice9Name", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice10Name")) {
            fields.Add("CustomSplice10Name", string.Empty);
         }

         // Splice and connector fail columns end in LossFail, while reflectance fail columns end
         // in Fail only. The suffix must match the kind of slot.
         if (table.Columns.Contains("CustomSplice1LossFail")) {
            fields.Add("CustomSplice1LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice2LossFail")) {
            fields.Add("CustomSplice2LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice3LossFail")) {
            fields.Add("CustomSplice3LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice4LossFail")) {
            fields.Add("CustomSplice4LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice5LossFail")) {
            fields.Add("CustomSplice5LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice6LossFail")) {
            fields.Add("CustomSplice6LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice7LossFail")) {
            fields.Add("CustomSplice7LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice8LossFail")) {
            fields.Add("CustomSplice8LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice9LossFail")) {
            fields.Add("CustomSplice9LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomSplice10LossFail")) {
            fields.Add("CustomSplice10LossFail", string.Empty);
         }

         // Connector slots use the same Name and LossFail naming as splice slots.
         if (table.Columns.Contains("CustomConnector1Name")) {
            fields.Add("CustomConnector1Name", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector2Name")) {
            fields.Add("CustomConnector2Name", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector3Name")) {
            fields.Add("CustomConnector3Name", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector4Name")) {
            fields.Add("CustomConnector4Name", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector5Name")) {
            fields.Add("CustomConnector5Name", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector6Name")) {
            fields.Add("CustomConnector6Name", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector7Name")) {
            fields.Add("CustomConnector7Name", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector8Name")) {
            fields.Add("CustomConnector8Name", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector9Name")) {
            fields.Add("CustomConnector9Name", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector10Name")) {
            fields.Add("CustomConnector10Name", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector1LossFail")) {
            fields.Add("CustomConnector1LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector2LossFail")) {
            fields.Add("CustomConnector2LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector3LossFail")) {
            fields.Add("CustomConnector3LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector4LossFail")) {
            fields.Add("CustomConnector4LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector5LossFail")) {
            fields.Add("CustomConnector5LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector6LossFail")) {
            fields.Add("CustomConnector6LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector7LossFail")) {
            fields.Add("CustomConnector7LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector8LossFail")) {
            fields.Add("CustomConnector8LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector9LossFail")) {
            fields.Add("CustomConnector9LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomConnector10LossFail")) {
            fields.Add("CustomConnector10LossFail", string.Empty);
         }

         // Reflectance slots end in Fail, with no Loss in the name.
         if (table.Columns.Contains("CustomReflectance1Name")) {
            fields.Add("CustomReflectance1Name", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance2Name")) {
            fields.Add("CustomReflectance2Name", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance3Name")) {
            fields.Add("CustomReflectance3Name", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance4Name")) {
            fields.Add("CustomReflectance4Name", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance5Name")) {
            fields.Add("CustomReflectance5Name", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance6Name")) {
            fields.Add("CustomReflectance6Name", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance7Name")) {
            fields.Add("CustomReflectance7Name", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance8Name")) {
            fields.Add("CustomReflectance8Name", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance9Name")) {
            fields.Add("CustomReflectance9Name", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance10Name")) {
            fields.Add("CustomReflectance10Name", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance1Fail")) {
            fields.Add("CustomReflectance1Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance2Fail")) {
            fields.Add("CustomReflectance2Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance3Fail")) {
            fields.Add("CustomReflectance3Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance4Fail")) {
            fields.Add("CustomReflectance4Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance5Fail")) {
            fields.Add("CustomReflectance5Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance6Fail")) {
            fields.Add("CustomReflectance6Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance7Fail")) {
            fields.Add("CustomReflectance7Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance8Fail")) {
            fields.Add("CustomReflectance8Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance9Fail")) {
            fields.Add("CustomReflectance9Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomReflectance10Fail")) {
            fields.Add("CustomReflectance10Fail", string.Empty);
         }

         // Coupler slots use the splice and connector naming: Name and LossFail.
         if (table.Columns.Contains("CustomCoupler1Name")) {
            fields.Add("CustomCoupler1Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler2Name")) {
            fields.Add("CustomCoupler2Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler3Name")) {
            fields.Add("CustomCoupler3Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler4Name")) {
            fields.Add("CustomCoupler4Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler5Name")) {
            fields.Add("CustomCoupler5Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler6Name")) {
            fields.Add("CustomCoupler6Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler7Name")) {
            fields.Add("CustomCoupler7Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler8Name")) {
            fields.Add("CustomCoupler8Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler9Name")) {
            fields.Add("CustomCoupler9Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler10Name")) {
            fields.Add("CustomCoupler10Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler1LossFail")) {
            fields.Add("CustomCoupler1LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler2LossFail")) {
            fields.Add("CustomCoupler2LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler3LossFail")) {
            fields.Add("CustomCoupler3LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler4LossFail")) {
            fields.Add("CustomCoupler4LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler5LossFail")) {
            fields.Add("CustomCoupler5LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler6LossFail")) {
            fields.Add("CustomCoupler6LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler7LossFail")) {
            fields.Add("CustomCoupler7LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler8LossFail")) {
            fields.Add("CustomCoupler8LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler9LossFail")) {
            fields.Add("CustomCoupler9LossFail", string.Empty);
         }

         if (table.Columns.Contains("CustomCoupler10LossFail")) {
            fields.Add("CustomCoupler10LossFail", string.Empty);
         }

         // Coupler reflectance slots use the reflectance naming: Name and Fail.
         if (table.Columns.Contains("CustomCouplerReflectance1Name")) {
            fields.Add("CustomCouplerReflectance1Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance2Name")) {
            fields.Add("CustomCouplerReflectance2Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance3Name")) {
            fields.Add("CustomCouplerReflectance3Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance4Name")) {
            fields.Add("CustomCouplerReflectance4Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance5Name")) {
            fields.Add("CustomCouplerReflectance5Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance6Name")) {
            fields.Add("CustomCouplerReflectance6Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance7Name")) {
            fields.Add("CustomCouplerReflectance7Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance8Name")) {
            fields.Add("CustomCouplerReflectance8Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance9Name")) {
            fields.Add("CustomCouplerReflectance9Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance10Name")) {
            fields.Add("CustomCouplerReflectance10Name", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance1Fail")) {
            fields.Add("CustomCouplerReflectance1Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance2Fail")) {
            fields.Add("CustomCouplerReflectance2Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance3Fail")) {
            fields.Add("CustomCouplerReflectance3Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance4Fail")) {
            fields.Add("CustomCouplerReflectance4Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance5Fail")) {
            fields.Add("CustomCouplerReflectance5Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance6Fail")) {
            fields.Add("CustomCouplerReflectance6Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance7Fail")) {
            fields.Add("CustomCouplerReflectance7Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance8Fail")) {
            fields.Add("CustomCouplerReflectance8Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance9Fail")) {
            fields.Add("CustomCouplerReflectance9Fail", string.Empty);
         }

         if (table.Columns.Contains("CustomCouplerReflectance10Fail"))
            fields.Add("CustomCouplerReflectance10Fail", string.Empty);
      }

      /// <summary>
      /// Maps the elements summary table for two elements, A and B, to empty strings. Each element
      /// has number, position, loss and reflectance columns in AtoB and BtoA forms only, and loss
      /// and reflectance also have a pass/fail status per direction. Wavelength is the only
      /// undirected column.
      /// </summary>
      private static void OlmElementsSummary(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();

         tableFields.Add(table.TableName, fields);

         // Wavelength is the one column here without an element letter or direction.
         if (table.Columns.Contains("Wavelength")) {
            fields.Add("Wavelength", string.Empty);
         }

         // Element numbers come in AtoB and BtoA forms for each element. There is no plain
         // ElementANumber key.
         if (table.Columns.Contains("ElementANumberAtoB")) {
            fields.Add("ElementANumberAtoB", string.Empty);
         }

         if (table.Columns.Contains("ElementANumberBtoA")) {
            fields.Add("ElementANumberBtoA", string.Empty);
         }

         if (table.Columns.Contains("ElementBNumberAtoB")) {
            fields.Add("ElementBNumberAtoB", string.Empty);
         }

         if (table.Columns.Contains("ElementBNumberBtoA")) {
            fields.Add("ElementBNumberBtoA", string.Empty);
         }

         if (table.Columns.Contains("ElementAPositionAtoB")) {
            fields.Add("ElementAPositionAtoB", string.Empty);
         }

         if (table.Columns.Contains("ElementAPositionBtoA")) {
            fields.Add("ElementAPositionBtoA", string.Empty);
         }

         // In status keys, the direction comes before PassFailStatus, as in
         // ElementALossAtoBPassFailStatus, matching the section detail table's order.
         if (table.Columns.Contains("ElementALossAtoB")) {
            fields.Add("ElementALossAtoB", string.Empty);
         }

         if (table.Columns.Contains("ElementALossAtoBPassFailStatus")) {
            fields.Add("ElementALossAtoBPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("ElementALossBtoA")) {
            fields.Add("ElementALossBtoA", string.Empty);
         }

         if (table.Columns.Contains("ElementALossBtoAPassFailStatus")) {
            fields.Add("ElementALossBtoAPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("ElementAReflectanceAtoB")) {
            fields.Add("ElementAReflectanceAtoB", string.Empty);
         }

         if (table.Columns.Contains("ElementAReflectanceAtoBPassFailStatus")) {
            fields.Add("ElementAReflectanceAtoBPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("ElementAReflectanceBtoA")) {
            fields.Add("ElementAReflectanceBtoA", string.Empty);
         }

         if (table.Columns.Contains("ElementAReflectanceBtoAPassFailStatus")) {
            fields.Add("ElementAReflectanceBtoAPassFailStatus", string.Empty);
         }

         // Element B repeats element A's position, loss and reflectance columns, with B in place
         // of A.
         if (table.Columns.Contains("ElementBPositionAtoB")) {
            fields.Add("ElementBPositionAtoB", string.Empty);
         }

         if (table.Columns.Contains("ElementBPositionBtoA")) {
            fields.Add("ElementBPositionBtoA", string.Empty);
         }

         if (table.Columns.Contains("ElementBLossAtoB")) {
            fields.Add("ElementBLossAtoB", string.Empty);
         }

         if (table.Columns.Contains("ElementBLossAtoBPassFailStatus")) {
            fields.Add("ElementBLossAtoBPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("ElementBLossBtoA")) {
            fields.Add("ElementBLossBtoA", string.Empty);
         }

         if (table.Columns.Contains("ElementBLossBtoAPassFailStatus")) {
            fields.Add("ElementBLossBtoAPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("ElementBReflectanceAtoB")) {
            fields.Add("ElementBReflectanceAtoB", string.Empty);
         }

         if (table.Columns.Contains("ElementBReflectanceAtoBPassFailStatus")) {
            fields.Add("ElementBReflectanceAtoBPassFailStatus", string.Empty);
         }

         if (table.Columns.Contains("ElementBReflectanceBtoA")) {
            fields.Add("ElementBReflectanceBtoA", string.Empty);
         }

         if (table.Columns.Contains("ElementBReflectanceBtoAPassFailStatus"))
            fields.Add("ElementBReflectanceBtoAPassFailStatus", string.Empty);
      }

      /// <summary>
      /// Adds loss, loss status and ratio keys for splitters 1 to 3, nine keys in all, with empty
      /// values and no column checks. A table lacking these columns still gets all nine keys.
      /// </summary>
      private static void OlmFtTx(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();
         tableFields.Add(table.TableName, fields);
         // The keys are grouped by splitter number: loss, then its status, then the ratio.
         fields.Add("SplitterLoss1", string.Empty);
         fields.Add("SplitterLoss1PassFailStatus", string.Empty);
         fields.Add("SplitterRatio1", string.Empty);
         fields.Add("SplitterLoss2", string.Empty);
         fields.Add("SplitterLoss2PassFailStatus", string.Empty);
         fields.Add("SplitterRatio2", string.Empty);
         fields.Add("SplitterLoss3", string.Empty);
         fields.Add("SplitterLoss3PassFailStatus", string.Empty);
         fields.Add("SplitterRatio3", string.Empty);
      }

      /// <summary>
      /// Maps the standard name and its pass/fail status image to empty strings when present.
      /// ThresholdsStandardName is empty here but maps to "CUSTOM" in the thresholds table.
      /// </summary>
      private static void OlmThresholdsStatus(Dictionary<string, Dictionary<string, string>> tableFields,
         DataTable table) {
         Dictionary<string, string> fields = new Dictionary<string, string>();
         tableFields.Add(table.TableName, fields);
         // Either column may appear alone. A table with neither still gets an empty inner
         // dictionary.
         if (table.Columns.Contains("ThresholdsStandardName")) {
            fields.Add("ThresholdsStandardName", string.Empty);
         }
         if (table.Columns.Contains("ThresholdsStandardPassFailStatusImage")) {
            fields.Add("ThresholdsStandardPassFailStatusImage", string.Empty);
         }
      }
   }
}
