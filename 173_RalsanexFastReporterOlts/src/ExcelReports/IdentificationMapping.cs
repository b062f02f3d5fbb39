/*
 * Builds, for one DataTable, a map from its column names to dotted target paths, and stores that
 * map in the caller's dictionary under the table name. Each path joins section names read from the
 * resource class with a fixed label. GeneralInformation handles file, test, job, operator,
 * location, comment and status columns. CustomIdentifiers handles the five numbered identifier
 * name and value columns and their AtoB and BtoA variants. Each method adds an entry only for
 * columns the table actually has. Calling either method twice for one table name, or both for the
 * same table, throws, because the table name is added with Dictionary.Add.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Res = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.Olts.ExcelReports
{
    /// <summary>
    /// Only static methods are defined and no fields, so every result goes into the dictionary the
    /// caller supplies.
    /// </summary>
    public class IdentificationMapping
    {
        /// <summary>
        /// Paths take the form section.subsection.label; for example, if the three resources held
        /// S, G and I, a FileName column maps to "S.G.FileName" and a CableID column to
        /// "S.I.Identifiers0".
        /// </summary>
        public static void GeneralInformation(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> mapping = new Dictionary<string, string>();
            // These section names come from resource values, so the paths follow whatever text the
            // resources hold, while the label suffixes below are fixed strings.
            string section = Ralsanex.FastReporter.Common.Properties.Resources.Identification;
            string subsection = Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification;
            string subsubsection = Ralsanex.FastReporter.Common.Properties.Resources.Identifiers;

            // The map is registered before it is filled; because the same object is stored, later
            // entries still show up in tableFields. A table name that is already present makes Add
            // throw before any mapping is built.
            tableFields.Add(table.TableName, mapping);

            if (table.Columns.Contains("FileName"))
                mapping.Add("FileName", section + "." + subsection + "." + "FileName");
            // Directional variants such as FileNameAtoB get exactly the same path as the plain
            // column, so both columns point at one target.
            if (table.Columns.Contains("FileNameAtoB"))
                mapping.Add("FileNameAtoB", section + "." + subsection + "." + "FileName");
            if (table.Columns.Contains("TestDate"))
                mapping.Add("TestDate", section + "." + subsection + "." + "Test date");
            if (table.Columns.Contains("TestDateAtoB"))
                mapping.Add("TestDateAtoB", section + "." + subsection + "." + "Test date");
            if (table.Columns.Contains("TestTime"))
                mapping.Add("TestTime", section + "." + subsection + "." + "Test time");
            // TestType is kept in the map but given an empty path rather than a section-based one;
            // Direction, Indentifiers and Identifiers below are handled the same way.
            if (table.Columns.Contains("TestType"))
                mapping.Add("TestType", string.Empty);
            if (table.Columns.Contains("TestTimeAtoB"))
                mapping.Add("TestTimeAtoB", section + "." + subsection + "." + "Test time");
            if (table.Columns.Contains("JobID"))
                mapping.Add("JobID", section + "." + subsection + "." + "Job ID");
            if (table.Columns.Contains("JobIDAtoB"))
                mapping.Add("JobIDAtoB", section + "." + subsection + "." + "Job ID");
            if (table.Columns.Contains("Customer"))
                mapping.Add("Customer", section + "." + subsection + "." + "Customer");
            if (table.Columns.Contains("CustomerAtoB"))
                mapping.Add("CustomerAtoB", section + "." + subsection + "." + "Customer");
            if (table.Columns.Contains("Company"))
                mapping.Add("Company", section + "." + subsection + "." + "Company");
            if (table.Columns.Contains("CompanyAtoB"))
                mapping.Add("CompanyAtoB", section + "." + subsection + "." + "Company");
            if (table.Columns.Contains("OperatorA"))
                mapping.Add("OperatorA", section + "." + subsection + "." + "Operator A");
            if (table.Columns.Contains("OperatorAAtoB"))
                mapping.Add("OperatorAAtoB", section + "." + subsection + "." + "Operator A");
            if (table.Columns.Contains("OperatorB"))
                mapping.Add("OperatorB", section + "." + subsection + "." + "Operator B");
            if (table.Columns.Contains("OperatorBAtoB"))
                mapping.Add("OperatorBAtoB", section + "." + subsection + "." + "Operator B");
            // OperatorBBtoA is the only BtoA column in this method, and like the others it shares
            // the plain column's path.
            if (table.Columns.Contains("OperatorBBtoA"))
                mapping.Add("OperatorBBtoA", section + "." + subsection + "." + "Operator B");
            if (table.Columns.Contains("Direction"))
                mapping.Add("Direction", string.Empty);
            // Cable, fiber and location A/B columns use the Identifiers resource as the middle
            // segment and map to slots Identifiers0 to Identifiers3, not to general-identification
            // labels.
            if (table.Columns.Contains("CableID"))
                mapping.Add("CableID", section + "." + subsubsection + "." + "Identifiers0");
            if (table.Columns.Contains("FiberID"))
                mapping.Add("FiberID", section + "." + subsubsection + "." + "Identifiers1");
            if (table.Columns.Contains("LocationA"))
                mapping.Add("LocationA", section + "." + subsubsection + "." + "Identifiers2");
            if (table.Columns.Contains("LocationB"))
                mapping.Add("LocationB", section + "." + subsubsection + "." + "Identifiers3");
            if (table.Columns.Contains("Comments"))
            {
                // The AdditionalInformation section name is read only when a Comments column
                // exists, and Comments is the only column placed under it.
                string subsection1 = Ralsanex.FastReporter.Common.Properties.Resources.AdditionalInformation;
                mapping.Add("Comments", section + "." + subsection1 + "." + "Comments");
            }
            if (table.Columns.Contains("LocationAUnitModel"))
                mapping.Add("LocationAUnitModel", section + "." + Res.LocationA + "." + "Unit model");
            if (table.Columns.Contains("LocationBUnitModel"))
                mapping.Add("LocationBUnitModel", section + "." + Res.LocationB + "." + "Unit model");
            if (table.Columns.Contains("LocationAUnitSerialNumber"))
                mapping.Add("LocationAUnitSerialNumber", section + "." + Res.LocationA + "." + "Unit Serial Number");
            if (table.Columns.Contains("LocationBUnitSerialNumber"))
                mapping.Add("LocationBUnitSerialNumber", section + "." + Res.LocationB + "." + "Unit Serial Number");
            if (table.Columns.Contains("LocationACalibrationDate"))
                mapping.Add("LocationACalibrationDate", section + "." + Res.LocationA + "." + "Calibration date A");
            if (table.Columns.Contains("LocationBCalibrationDate"))
                mapping.Add("LocationBCalibrationDate", section + "." + Res.LocationB + "." + "Calibration date B");
            if (table.Columns.Contains("FilePassFailStatus"))
                mapping.Add("FilePassFailStatus", section + "." + subsection + "." + "Status");
            if (table.Columns.Contains("MeasurementPassFailStatus"))
                mapping.Add("MeasurementPassFailStatus", section + "." + subsection + "." + "Status");
            if (table.Columns.Contains("Indentifiers"))
                mapping.Add("Indentifiers", string.Empty);
            // Both spellings, Indentifiers and Identifiers, are accepted as separate column names,
            // each with an empty path.
            if (table.Columns.Contains("Identifiers"))
                mapping.Add("Identifiers", string.Empty);
        }

        /// <summary>
        /// Each column number N maps to slot Identifiers(N-1). For example, Identifier1Name becomes
        /// "&lt;Identifiers&gt;.Identifiers0.Name", where &lt;Identifiers&gt; stands for the
        /// resource value. The plain, AtoB and BtoA variants of a column all share one path.
        /// </summary>
        public static void CustomIdentifiers(Dictionary<string, Dictionary<string, string>> tableFields, DataTable table)
        {
            Dictionary<string, string> mapping = new Dictionary<string, string>();
            // Unlike GeneralInformation, the path has no Identification section in front; it
            // starts directly at the Identifiers resource value.
            string section = Ralsanex.FastReporter.Common.Properties.Resources.Identifiers;

            // As in GeneralInformation, a repeated table name throws here, and the map is filled
            // after it has been stored.
            tableFields.Add(table.TableName, mapping);

            if (table.Columns.Contains("Identifier1Name"))
                mapping.Add("Identifier1Name", section + "." + "Identifiers0" + "." + "Name");
            if (table.Columns.Contains("Identifier1Value"))
                mapping.Add("Identifier1Value", section + "." + "Identifiers0" + "." + "Value");
            if (table.Columns.Contains("Identifier1NameAtoB"))
                mapping.Add("Identifier1NameAtoB", section + "." + "Identifiers0" + "." + "Name");
            if (table.Columns.Contains("Identifier1ValueAtoB"))
                mapping.Add("Identifier1ValueAtoB", section + "." + "Identifiers0" + "." + "Value");
            if (table.Columns.Contains("Identifier1NameBtoA"))
                mapping.Add("Identifier1NameBtoA", section + "." + "Identifiers0" + "." + "Name");
            if (table.Columns.Contains("Identifier1ValueBtoA"))
                mapping.Add("Identifier1ValueBtoA", section + "." + "Identifiers0" + "." + "Value");

            // Identifier2 columns map to slot Identifiers1.
            if (table.Columns.Contains("Identifier2Name"))
                mapping.Add("Identifier2Name", section + "." + "Identifiers1" + "." + "Name");
            if (table.Columns.Contains("Identifier2Value"))
                mapping.Add("Identifier2Value", section + "." + "Identifiers1" + "." + "Value");
            if (table.Columns.Contains("Identifier2NameAtoB"))
                mapping.Add("Identifier2NameAtoB", section + "." + "Identifiers1" + "." + "Name");
            if (table.Columns.Contains("Identifier2ValueAtoB"))
                mapping.Add("Identifier2ValueAtoB", section + "." + "Identifiers1" + "." + "Value");
            if (table.Columns.Contains("Identifier2NameBtoA"))
                mapping.Add("Identifier2NameBtoA", section + "." + "Identifiers1" + "." + "Name");
            if (table.Columns.Contains("Identifier2ValueBtoA"))
                mapping.Add("Identifier2ValueBtoA", section + "." + "Identifiers1" + "." + "Value");

            // Identifier3 columns map to slot Identifiers2.
            if (table.Columns.Contains("Identifier3Name"))
                mapping.Add("Identifier3Name", section + "." + "Identifiers2" + "." + "Name");
            if (table.Columns.Contains("Identifier3Value"))
                mapping.Add("Identifier3Value", section + "." + "Identifiers2" + "." + "Value");
            if (table.Columns.Contains("Identifier3NameAtoB"))
                mapping.Add("Identifier3NameAtoB", section + "." + "Identifiers2" + "." + "Name");
            if (table.Columns.Contains("Identifier3ValueAtoB"))
                mapping.Add("Identifier3ValueAtoB", section + "." + "Identifiers2" + "." + "Value");
            if (table.Columns.Contains("Identifier3NameBtoA"))
                mapping.Add("Identifier3NameBtoA", section + "." + "Identifiers2" + "." + "Name");
            if (table.Columns.Contains("Identifier3ValueBtoA"))
                mapping.Add("Identifier3ValueBtoA", section + "." + "Identifiers2" + "." + "Value");

            // Identifier4 columns map to slot Identifiers3.
            if (table.Columns.Contains("Identifier4Name"))
                mapping.Add("Identifier4Name", section + "." + "Identifiers3" + "." + "Name");
            if (table.Columns.Contains("Identifier4Value"))
                mapping.Add("Identifier4Value", section + "." + "Identifiers3" + "." + "Value");
            if (table.Columns.Contains("Identifier4NameAtoB"))
                mapping.Add("Identifier4NameAtoB", section + "." + "Identifiers3" + "." + "Name");
            if (table.Columns.Contains("Identifier4ValueAtoB"))
                mapping.Add("Identifier4ValueAtoB", section + "." + "Identifiers3" + "." + "Value");
            if (table.Columns.Contains("Identifier4NameBtoA"))
                mapping.Add("Identifier4NameBtoA", section + "." + "Identifiers3" + "." + "Name");
            if (table.Columns.Contains("Identifier4ValueBtoA"))
                mapping.Add("Identifier4ValueBtoA", section + "." + "Identifiers3" + "." + "Value");

            // Identifier5 columns map to slot Identifiers4, the fifth and last slot covered; any
            // column numbered above 5 gets no entry.
            if (table.Columns.Contains("Identifier5Name"))
                mapping.Add("Identifier5Name", section + "." + "Identifiers4" + "." + "Name");
            if (table.Columns.Contains("Identifier5Value"))
                mapping.Add("Identifier5Value", section + "." + "Identifiers4" + "." + "Value");
            if (table.Columns.Contains("Identifier5NameAtoB"))
                mapping.Add("Identifier5NameAtoB", section + "." + "Identifiers4" + "." + "Name");
            if (table.Columns.Contains("Identifier5ValueAtoB"))
                mapping.Add("Identifier5ValueAtoB", section + "." + "Identifiers4" + "." + "Value");
            if (table.Columns.Contains("Identifier5NameBtoA"))
                mapping.Add("Identifier5NameBtoA", section + "." + "Identifiers4" + "." + "Name");
            if (table.Columns.Contains("Identifier5ValueBtoA"))
                mapping.Add("Identifier5ValueBtoA", section + "." + "Identifiers4" + "." + "Value");
        }
    }
}
