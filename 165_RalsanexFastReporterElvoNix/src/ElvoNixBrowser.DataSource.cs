/*
 * Builds the DataTable behind the ElvoNix browser grid, fills it from MeasurementFileList, binds
 * it to grdElvoNixTable and refreshes the grid state that depends on it. LoadDataGridDataSource
 * recreates the table with the common columns, then with each test type's column group.
 * BuildDataSource must run after it, since it writes only to columns the table contains.
 * BuildDataSource keys rows by testinstanceids, so files of one test instance share a row that the
 * per-test-type Fill methods add to. SetDataTableToGrid then binds the table, restores the sort
 * glyph and enables or disables actions by row count.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Properties;
using Ralsanex.FastReporter.ElvoNix.Services;
using Ralsanex.Otdr.Interfaces.Helpers;
using Ralsanex.Otdr.Interfaces.Subsystem;
using PresentationControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ElvoNix
{
    public partial class ElvoNixBrowser
    {
        /// <summary>
        ///  Returns string corresponding column names that to be shown in browser
        /// </summary>
        private string GetColStringsFromResourcs(string strStringVal)
        {
            string str = string.Empty;
            // Maps an internal column name to its display label. Each identifier's Name and Value
            // columns share one label. Measured quantities get their unit after a newline, so the
            // header has two lines. Min/Max pairs get their unit on the same line after a space. A
            // name with no case reaches the default branch and is returned unchanged.
            switch (strStringVal)
            {
                // Both columns of a custom identifier pair get the same label, e.g.
                // Identifier1Name and Identifier1Value both show Resources.Identifier1.
                case "Identifier1Name":
                case "Identifier1Value":
                    str = Resources.Identifier1;
                    break;
                case "Identifier2Name":
                case "Identifier2Value":
                    str = Resources.Identifier2;
                    break;
                case "Identifier3Name":
                case "Identifier3Value":
                    str = Resources.Identifier3;
                    break;
                case "Identifier4Name":
                case "Identifier4Value":
                    str = Resources.Identifier4;
                    break;
                case "Identifier5Name":
                case "Identifier5Value":
                    str = Resources.Identifier5;
                    break;
                case "direction":
                    str = Resources.Direction;
                    break;
                case "Wavelength":
                    // Gives the Wavelength label with "(nm)" on a second line.
                    str = Resources.Wavelength + "\n(nm)";
                    break;
                case "timestamp":
                    str = Resources.TestDate;
                    break;
                case "jobid":
                    str = Resources.JobID;
                    break;
                case "TestType":
                    str = Resources.TestType;
                    break;
                case "State":
                    str = Resources.State;
                    break;
                case "FileName":
                    str = Resources.Filename;
                    break;
                case "operator_name":
                    str = Resources.OperatorA;
                    break;
                case "customername":
                    str = Resources.Customer;
                    break;
                case "contractorname":
                    str= Resources.Contractor;
                    break;
                case "check_out_to_link":
                    str = Resources.CheckOutTo;
                    break;
                case "modified_by":
                    str = Resources.Modified_By;
                    break;
                case "check_in_comments":
                    str = Resources.CheckInComments;
                    break;
                case "business_unit":
                    str = Resources.BusinessUnit;
                    break;
                case "Span Loss":
                    str = Resources.SpanLoss + "\n(dB)"; 
                    break;
                case "Span Length":
                    // The distance unit is read from the application setting each time a label is
                    // built, so the header follows the unit configured at that moment. The unit
                    // enum's ToString text goes inside the parentheses.
                    var _unit = ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit;
                    str = Resources.SpanLength + "\n(" + _unit.ToString() + ")";
                    break;
                
                case "Span ORL":
                    str = Resources.SpanORL + "\n(dB)";
                    break;
                case "EventsCount":
                    str = Resources.EventsCount;
                    break;
                // Min and Max columns map to one shared label, so the two headers read the same
                // and only their position tells them apart.
                case "EventSpliceLossMin":
                case "EventSpliceLossMax":
                    str = Resources.EventSpliceLoss + " (dB)";
                    break;
                case "EventConnectorLossMin":
                case "EventConnectorLossMax":
                    str = Resources.EventConnectorLoss + " (dB)";
                    break;
                case "EventReflectanceMin":
                case "EventReflectancelMax":
                    str = Resources.EventReflectance + " (dB)";
                    break;
                case "EventSectionAttenuationMin":
                case "EventSectionAttenuationMax":
                    // Section attenuation is the only Min/Max pair here whose unit is a ratio, dB
                    // per km, rather than plain dB.
                    str = Resources.EventSectionAttenuation + " (dB/Km)";
                    break;
                case "Dispersion @ 1550":
                    str = Resources.DISPERSION_1550 + "\n(ps/nm)";
                    break;
                case "Slope @ 1550":
                    str = Resources.SLOPE_1550 + "\n(ps/(nm^2))";
                    break;
                case "Coefficient @ 1550":
                    str= Resources.COEFFICIENT_1550 + "\n(ps/(nm*km))";
                    break;
                case "Maximum dispersion":
                    str = Resources.MAXIMUM_DISPERSION+ "\n(ps/nm)";
                    break;
                case "Lambda Zero":
                    str = Resources.LAMBDA_ZERO  + "\n(nm)";
                    break;
                case "Lambda Zero Slope":
                    str = Resources.LAMBDA_ZERO_SLOPE  + "\n(ps/(nm^2))";
                    break;
                case "PMD":
                    str = Resources.PMD + "\n(ps)";
                    break;
                case "PMD coefficient":
                    str = Resources.PMDCOEFFICIENT + "\n(ps/km^1/2)";
                    break;
                case "Power":
                    str = Resources.POWER  + "\n(dBm)";
                    break;

                case "LinkLoss":
                    str = Resources.LinkLoss + "\n(dB)"; 
                    break;
                case "LinkLength":
                    // Link length follows the same rule as span length: the current distance unit
                    // is fetched each time and put in parentheses on the second line.
                    var _unitr2 = ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit;
                    string _strUnitr2 = "\n(" + _unitr2.ToString() + ")";
                    str = Resources.LinkLength + _strUnitr2;
                    break;
                case "LinkORL":
                    str = Resources.LinkORL + "\n(dB)";
                    break;

                case "ElementSpliceLossMax":
                case "ElementSpliceLossMin":
                    str = Resources.ElementSpliceLoss + " (dB)";
                    break;
                case "ElementConnectorLossMin":
                case "ElementConnectorLossMax":
                    str = Resources.ElementConnectorLoss + " (dB)";
                    break;
                case "ElementConnectorReflMin":
                case "ElementConnectorReflMax":
                    str = Resources.ElementConnectorReflectance + " (dB)";
                    break;
                case "ElementSplitterLossMin":
                case "ElementSplitterLossMax":
                    str = Resources.ElementSplitterLoss + " (dB)";
                    break;
                case "ElementSplitterReflMin":
                case "ElementSplitterReflMax":
                    str = Resources.ElementSplitterReflectance + " (dB)";
                    break;
                case "LossAToB":
                    str = Resources.LossAToB + "\n(dB)"; 
                    break;
                case "LossBToA":
                    str = Resources.LossBToA+ "\n(dB)"; 
                    break;
                case "LossAverage":
                    str = Resources.LossAverage + "\n(dB)"; 
                    break;
                case "ORLA":
                    str = Resources.ORLA + "\n(dB)"; 
                    break;
                case "ORLB":
                    str = Resources.ORLB + "\n(dB)"; 
                    break;
                case "Length":
                    // The plain Length column also takes its unit from the application setting on
                    // each call instead of a fixed string.
                    var _unitr1 = ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnit;
                    string _strUnitr1 = "\n(" + _unitr1.ToString() + ")";
                    str = Resources.Length + _strUnitr1;
                    break;
                case "ORL":
                    str = Resources.ORL + "\n(dB)";
                    break;
                case "Loss":
                    str = Resources.Loss  + "\n(dB)"; 
                    break;
                case "ElementsCount":
                    str = Resources.ElementsCount;
                    break;
                case "Global Pass/Fail Status":
                    // Joins two resource strings with CRLF, giving a two-line header that has no
                    // unit.
                    str = Resources.GlobalPFString1 + "\r\n" + Resources.GlobalPFString2;
                    break;
                case "P/F":
                    // The P/F column reuses the Wavelength label as its first line and puts "P/F"
                    // on the second.
                    str= Resources.Wavelength + "\r\n" + "P/F";
                    break;
                default:
                    // Unlisted names, including test-type columns with no case above, show their
                    // raw column name as the header.
                    str = strStringVal;
                    break;
            }
            return str;
        }

        /// <summary>
        /// Change the data table in to data source for data grid
        /// </summary>
        private void LoadDataGridDataSource()
        {
            // Disposes the previous table and starts an empty one, so earlier rows and columns are
            // dropped. Columns are then appended in exactly the order below, which becomes the
            // table's column order.
            dbECTable.Dispose();
            dbECTable = new DataTable();
            // The Contains guard skips a name already in the table. On the table just created none
            // are present, so each listed column is added once.
            if (!dbECTable.Columns.Contains("SelectColumn"))
            {
                // Boolean column that BuildDataSource sets to false on every row it creates.
                dbECTable.Columns.Add(GetECDataColumns("SelectColumn", typeof(bool)));
            }
            if (!dbECTable.Columns.Contains("FileName"))
            {
                dbECTable.Columns.Add(GetECDataColumns("FileName", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("State"))
            {
                dbECTable.Columns.Add(GetECDataColumns("State", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Global Pass/Fail Status"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Global Pass/Fail Status", typeof(string)));
            }
            
            // The five identifiers each get a Name column and a Value column. BuildDataSource
            // fills them from custom_id_N split at ':' or from a fallback field.
            if (!dbECTable.Columns.Contains("Identifier1Name"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Identifier1Name", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Identifier1Value"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Identifier1Value", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Identifier2Name"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Identifier2Name", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Identifier2Value"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Identifier2Value", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Identifier3Name"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Identifier3Name", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Identifier3Value"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Identifier3Value", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Identifier4Name"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Identifier4Name", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Identifier4Value"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Identifier4Value", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Identifier5Name"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Identifier5Name", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("Identifier5Value"))
            {
                dbECTable.Columns.Add(GetECDataColumns("Identifier5Value", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("TestType"))
            {
                dbECTable.Columns.Add(GetECDataColumns("TestType", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("direction"))
            {
                dbECTable.Columns.Add(GetECDataColumns("direction", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("timestamp"))
            {
                dbECTable.Columns.Add(GetECDataColumns("timestamp", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("jobid"))
            {
                dbECTable.Columns.Add(GetECDataColumns("jobid", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("business_unit"))
            {
                dbECTable.Columns.Add(GetECDataColumns("business_unit", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("operator_name"))
            {
                dbECTable.Columns.Add(GetECDataColumns("operator_name", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("customername"))
            {
                dbECTable.Columns.Add(GetECDataColumns("customername", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("contractorname"))
            {
                dbECTable.Columns.Add(GetECDataColumns("contractorname", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("check_out_to_link"))
            {
                dbECTable.Columns.Add(GetECDataColumns("check_out_to_link", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("modified_by"))
            {
                dbECTable.Columns.Add(GetECDataColumns("modified_by", typeof(string)));
            }
            if (!dbECTable.Columns.Contains("check_in_comments"))
            {
                dbECTable.Columns.Add(GetECDataColumns("check_in_comments", typeof(string)));
            }
            
            // Both state-dictionary fills run once the common columns above exist and before the
            // bookkeeping columns are added.
            FillStateColumnDictionaryForAll();
            FillStateColumnDictionaryForMore();
            // Integer running number, 1-based, that BuildDataSource assigns to each row it
            // creates.
            if (!dbECTable.Columns.Contains("TableIndex"))
            {
                dbECTable.Columns.Add(GetECDataColumns("TableIndex", typeof(int)));
            }
            // testinstanceids is the key GetTestInstanceRow searches. Files sharing it end up in
            // one row.
            if (!dbECTable.Columns.Contains("testinstanceids"))
            {
                dbECTable.Columns.Add(GetECDataColumns("testinstanceids", typeof(string)));
                // The 50-character limit applies to the strings stored in this column.
                dbECTable.Columns["testinstanceids"].MaxLength = 50;
            }
            if (!dbECTable.Columns.Contains("Permissions"))
            {
                // Permissions and FileObjects hold CLR list objects as cell values rather than
                // text.
                dbECTable.Columns.Add(GetECDataColumns("Permissions", typeof(List<Permissions>)));
            }
            if (!dbECTable.Columns.Contains("FileObjects"))
            {
                dbECTable.Columns.Add(GetECDataColumns("FileObjects", typeof(List<MeasurementFile>)));
            }

            // adding IOLM tests related columns
            AddIolmColumnsToDataSource();

            // From here on, each test type's column group is added and then followed by its own
            // state-dictionary fill. The Wavelength column that BuildDataSource checks for is not
            // among the columns added directly in this method.
            FillStateColumnDictionaryForIolm();

            // adding fasttest related columns
            AddFastTestColumnsToDataSource();

            //FASTTEST state
            FillStateColumnDictionaryForFastTest();

            // adding IL related columns
            AddIlColumnsToDataSource();
            // IL state
            FillStateColumnDictionaryForIl();

            // OTDR, FIP, CD, PMD, OPM and ORL groups follow the same add-then-fill pairing as the
            // IOLM, FastTest and IL groups above.
            AddOtdrColumnsToDataSource();
            // OTDR state
            FillStateColumnDictionaryForOtdr();

            AddFipColumnsToDataSource();

            FillStateColumnDictionaryForFip();

            AddCDColumnsToDataSource();

            FillStateColumnDictionaryForCD();

            AddPmdColumnsToDataSource();

            FillStateColumnDictionaryForPmd();

            AddOpmColumnsToDataSource();

            FillStateColumnDictionaryForOpm();

            AddOrlColumnsToDataSource();

            FillStateColumnDictionaryForOrl();
        }

        private string EscapeLikeValue(string value)
        {
            // Escapes text for use inside a quoted LIKE pattern of a DataTable filter. A single
            // quote is doubled so it does not end the literal. %, * and both brackets are each
            // wrapped in brackets so they match literally. Example: 50%[a]' becomes
            // 50[%][[]a[]]''. A null value throws at value.Length.
            StringBuilder sb = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                switch (c)
                {
                    case '\'':
                        sb.Append("''");
                        // continue skips the plain append at the end of the loop, so an escaped
                        // character is not written a second time.
                        continue;
                    case '%':
                    case '*':
                    case '[':
                    case ']':
                        // Wrapping "]" as "[]]" works because the first "]" after "[" is taken as
                        // the literal character.
                        sb.Append('[').Append(c).Append(']');
                        continue;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Build the data src for data grid
        /// </summary>
        private void BuildDataSource()
        {
            // FreezePainting is raised for the whole rebuild and lowered in the finally block, so
            // it is reset even when row building throws.
            FreezePainting = true;
            try
            {
                
                // Rows are cleared only when there is at least one file. With a null or empty list
                // the table keeps whatever rows it already has, and the finally block still binds
                // it.
                if (MeasurementFileList != null && MeasurementFileList.Count > 0)
                {
                    
                    // Clearing first means GetTestInstanceRow only finds rows created earlier in
                    // this same pass.
                    dbECTable.Rows.Clear();
                    // Counts only newly created rows, starting at 1. Example: for files A, B, C
                    // where B shares A's testinstanceids, A gets TableIndex 1, B merges into A's
                    // row, and C gets 2.
                    int curIndex = 0;
                    foreach (MeasurementFile measurementFile in MeasurementFileList)
                    {
                        if (measurementFile != null)
                        {
                            DataRow dr;
                            DataRow[] dataRow;
                            // A non-empty result means a row for this test instance already exists
                            // and is reused; an empty array means a new row is built.
                            dataRow = GetTestInstanceRow(measurementFile);

                            if (dataRow.Length == 0)
                            {
                                // NewRow gives a detached row with the table's schema. It is added
                                // only after the type-specific fills below, so it stays invisible
                                // to lookups while being filled.
                                dr = dbECTable.NewRow();
                                curIndex++;
                                if (dbECTable.Columns.Contains("SelectColumn"))
                                {
                                    dr["SelectColumn"] = (object)false;
                                } 
                                if (dbECTable.Columns.Contains("TableIndex"))
                                {
                                    dr["TableIndex"] = curIndex;
                                }

                                // identifiers
                                if (string.IsNullOrEmpty(measurementFile.custom_id_1))
                                {
                                    // A non-empty custom_id is split at ':' into name and value.
                                    // An empty one falls back to a fixed label with a standard
                                    // field: cable id, fiber id, location A and location B for
                                    // identifiers 1 to 4. Tuple element names here do not matter,
                                    // because conversion to the helper's parameter tuple is
                                    // positional.
                                    var identifier = (Identifier1Name: "Identifier1Name", Identifier1Value: "Identifier1Value");
                                    var Value = (Permissions:Resources.CableID, measurementFile.cable_id);
                                    FillIdentifierNameAndValueColumnForCustomIdNull(measurementFile, identifier, dr, Value);
                                }
                                else
                                {
                                    var identifier = (Identifier1Name: "Identifier1Name", Identifier1Value: "Identifier1Value");
                                    // Example: "Route:R-12" gives Identifier1Name "Route" and
                                    // Identifier1Value "R-12". "Route" alone sets only the name.
                                    // "a:b:c" drops "c".
                                    string[] custom_id_1 = measurementFile.custom_id_1.Split(':');
                                    FillIdentifierNameAndValueColumn(custom_id_1, identifier, dr);
                                }

                                if (string.IsNullOrEmpty(measurementFile.custom_id_2))
                                {
                                    var identifier = (Identifier2Name: "Identifier2Name", Identifier2Value: "Identifier2Value");
                                    // The cast to object gives the tuple an object second element,
                                    // matching the helper's Value2 parameter type.
                                    var Value = (Permissions:Resources.FiberID, (object)measurementFile.fiber_id);
                                    FillIdentifierNameAndValueColumnForCustomIdNull(measurementFile, identifier, dr, Value);
                                }
                                else
                                {
                                    string[] custom_id_2 = measurementFile.custom_id_2.Split(':');
                                    var identifier = (Identifier2Name: "Identifier2Name", Identifier2Value: "Identifier2Value");
                                    FillIdentifierNameAndValueColumn(custom_id_2, identifier, dr);
                                }

                                if (string.IsNullOrEmpty(measurementFile.custom_id_3))
                                {
                                    var identifier = (Identifier3Name: "Identifier3Name", Identifier3Value: "Identifier3Value");
                                    var Value = (Permissions:Resources.LocationA, (object)measurementFile.location_a);
                                    FillIdentifierNameAndValueColumnForCustomIdNull(measurementFile, identifier, dr, Value);
                                }
                                else
                                {
                                    string[] custom_id_3 = measurementFile.custom_id_3.Split(':');
                                    var identifier = (Identifier3Name: "Identifier3Name", Identifier3Value: "Identifier3Value");
                                    FillIdentifierNameAndValueColumn(custom_id_3, identifier, dr);
                                }

                                if (string.IsNullOrEmpty(measurementFile.custom_id_4))
                                {
                                    var identifier = (Identifier4Name: "Identifier4Name", Identifier4Value: "Identifier4Value");
                                    var Value = (Permissions:Resources.LocationB, (object)measurementFile.location_b);
                                    FillIdentifierNameAndValueColumnForCustomIdNull(measurementFile, identifier, dr, Value);
                                }
                                else
                                {
                                    string[] custom_id_4 = measurementFile.custom_id_4.Split(':');
                                    var identifier = (Identifier4Name: "Identifier4Name", Identifier4Value: "Identifier4Value");
                                    FillIdentifierNameAndValueColumn(custom_id_4, identifier, dr);
                                }



                                // Identifier 5 has no fallback field. When custom_id_5 is empty,
                                // both of its columns stay DBNull.
                                if (!string.IsNullOrEmpty(measurementFile.custom_id_5))
                                {
                                    string[] custom_id_5 = measurementFile.custom_id_5.Split(':');
                                    var identifier = (Identifier5Name: "Identifier5Name", Identifier5Value: "Identifier5Value");
                                    FillIdentifierNameAndValueColumn(custom_id_5, identifier, dr);
                                }
                                
                                // Direction
                                if (dbECTable.Columns.Contains("direction"))
                                {
                                    // GetDirection turns the stored direction into display text
                                    // and defaults to A->B when it is null.
                                    dr["direction"] = (object)GetDirection(measurementFile.direction);
                                }

                                // Jobid
                                if (dbECTable.Columns.Contains("jobid"))
                                {

                                    dr["jobid"] = (object)measurementFile.jobid;
                                }

                                // Test Type
                                if (dbECTable.Columns.Contains("TestType"))
                                {
                                    dr["TestType"] = (object)measurementFile.TestType;
                                }

                                // File Name
                                if (dbECTable.Columns.Contains("FileName"))
                                {
                                    // The FileName cell is also what IsDownLoadState and
                                    // CheckedOutFilesToBeOpened rely on below, since both use
                                    // measurementFile.FileName.
                                    dr["FileName"] = (object)measurementFile.FileName;
                                }

                                // operator_name
                                if (dbECTable.Columns.Contains("operator_name"))
                                {
                                    dr["operator_name"] = (object)measurementFile.operator_name;
                                }
                                
                                // customer_name
                                if (dbECTable.Columns.Contains("customername"))
                                {
                                    dr["customername"] = (object)measurementFile.customername;
                                }

                                // contractor_name
                                if (dbECTable.Columns.Contains("contractorname"))
                                {
                                    dr["contractorname"] = (object)measurementFile.contractorname;
                                }

                                // check_out_to_link
                                if (dbECTable.Columns.Contains("check_out_to_link"))
                                {
                                    dr["check_out_to_link"] = (object)measurementFile.check_out_to;
                                }
                                // testinstanceids
                                if (dbECTable.Columns.Contains("testinstanceids"))
                                {
                                    dr["testinstanceids"] = (object)measurementFile.testinstanceids;
                                }

                                // ECState
                                if (dbECTable.Columns.Contains("State"))
                                {
                                    // A non-empty check_out_to marks the row as checked out,
                                    // whoever holds it. The download state is only tested when the
                                    // file is not checked out.
                                    if ((measurementFile.check_out_to != null) && !string.IsNullOrEmpty(measurementFile.check_out_to))
                                    {
                                        dr["State"] = (object)Resources.CheckOut;
                                        
                                        // Files checked out to the current login name, compared
                                        // with an exact case-sensitive ==, are appended to
                                        // CheckedOutFilesToBeOpened. This method only adds to that
                                        // list and never removes from it.
                                        if (!string.IsNullOrEmpty(
                                            measurementFile.check_out_to) &&
                                            !string.IsNullOrEmpty(measurementFile.FileName) && (measurementFile.check_out_to == ECInformation.GetInstance().LoginName))
                                        {
                                            CheckedOutFilesToBeOpened.Add(measurementFile.FileName);
                                        }
                                    }
                                    else if (IsDownLoadState(measurementFile.FileName))
                                    {
                                            // When the file is neither checked out nor in download
                                            // state, State is left DBNull.
                                            dr["State"] = (object)Resources.Download;
                                    }
                                }
                                // timestamp
                                if (dbECTable.Columns.Contains("timestamp"))
                                {
                                    dr["timestamp"] = (object)measurementFile.timestamp;
                                } 
                                // modified_by
                                if (dbECTable.Columns.Contains("modified_by"))
                                {
                                    dr["modified_by"] = (object)measurementFile.modified_by;
                                }

                                // Wavelength
                                if (dbECTable.Columns.Contains("Wavelength"))
                                {
                                    // Only the first OTDR result's wavelength is shown. A file
                                    // with no OTDR results leaves the cell DBNull.
                                    List<OtdrResults> otdrResultsList = measurementFile.otdr_results;
                                    if (otdrResultsList != null && otdrResultsList.Count > 0)
                                    {
                                        dr["Wavelength"] = (object)measurementFile.otdr_results[0].WAVE_LENGTH;
                                    }
                                }

                                // check_in_comments
                                if (dbECTable.Columns.Contains("check_in_comments"))
                                {
                                    dr["check_in_comments"] = (object)measurementFile.check_in_comments;
                                } 
                                // business_unit
                                if (dbECTable.Columns.Contains("business_unit"))
                                {
                                    dr["business_unit"] = (object)measurementFile.business_unit;
                                }

                                // Permissions
                                if (measurementFile.permission != null)
                                {
                                    // A null permission leaves the Permissions cell DBNull rather
                                    // than holding an empty list.
                                    if (dbECTable.Columns.Contains("Permissions"))
                                    {
                                        dr["Permissions"] = (object)measurementFile.permission;
                                    }
                                }

                                // FileObjects
                                if (dbECTable.Columns.Contains("FileObjects"))
                                {
                                    // One-element list holding the file that created the row.
                                    // Later files merged into this row are not added to it here.
                                    List<MeasurementFile> lstFileObjects = new List<MeasurementFile>
                                    {
                                        measurementFile
                                    };
                                    dr["FileObjects"] = (object)lstFileObjects;
                                }
                            }
                            else
                            {
                                // Merged row: among the common columns only Wavelength is touched,
                                // through UpdateField. Identifiers, state and the other fields
                                // keep the values from the file that created the row.
                                dr = dataRow[0];

                                // Wavelength
                                if (dbECTable.Columns.Contains("Wavelength"))
                                {
                                    List<OtdrResults> otdrResultsList = measurementFile.otdr_results;
                                    if (otdrResultsList != null && otdrResultsList.Count > 0)
                                    {
                                        // Passes the first OTDR result's wavelength of the merging
                                        // file, the same value a new row would get directly.
                                        UpdateField(dr, "Wavelength", measurementFile.otdr_results[0].WAVE_LENGTH);
                                    }
                                }
                            }

                            // test type related columns
                            FillIolmSpecficData(measurementFile, dr);
                            // The type-specific fills run for new and merged rows alike, so
                            // results from several files of one test instance gather in a single
                            // row. Each fill is called for every file, whatever its TestType.
                            FillFastTestSpecficData(measurementFile, dr);
                            FillIlSpecficData(measurementFile, dr);
                            FillOrlSpecficData(measurementFile, dr);
                            FillFipSpecificData(measurementFile, dr);
                            FillOtdrSpecficData(measurementFile, dr);
                            FillCDSpecficData(measurementFile, dr);
                            FillPmdSpecficData(measurementFile, dr);
                            FillOpmSpecficData(measurementFile, dr);
                            // Add new row to table
                            if (dataRow.Length == 0)
                            {
                                // Added only after all fills, so the row is complete when it joins
                                // the table, and later files with the same testinstanceids find it
                                // through Select.
                                dbECTable.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                /* Set the table values to grid*/
                SetDataTableToGrid(dbECTable);
                // The finally block binds the table and lowers FreezePainting even when a file
                // throws. The empty catch absorbs the exception, so rows added before the failing
                // file stay in the grid and the rest are skipped.
                FreezePainting = false;
            }
        }

        private void FillIdentifierNameAndValueColumn( string[] str, (string Identifier, string Value) Identifier
            , DataRow dr)
        {
            // The first element goes to the Name column and the second to the Value column; any
            // further elements are ignored. Each write happens only if that column exists.
            if (str.Length != 0)
            {
                if (dbECTable.Columns.Contains(Identifier.Identifier))
                {
                    dr[Identifier.Identifier] = (object)str[0];
                }
            }
            if (str.Length > 1)
            {
                if (dbECTable.Columns.Contains(Identifier.Value))
                {
                    dr[Identifier.Value] = (object)str[1];
                }
            }
        }
        private void FillIdentifierNameAndValueColumnForCustomIdNull(MeasurementFile measureFile,
            (string Identifier, string Value) Identifier, DataRow dr, (string Value1, object Value2) Value)
        {
            // The fallback label and field are written only when IsSupportCustomIdentifier is
            // false for the file's TestType. Otherwise both columns stay DBNull.
            if (!IsSupportCustomIdentifier(measureFile.TestType))
            {
                if (dbECTable.Columns.Contains(Identifier.Identifier))
                {
                    dr[Identifier.Identifier] = (object)Value.Value1;
                }
                if (dbECTable.Columns.Contains(Identifier.Value))
                {
                    // Value2 is stored as given, so its runtime type decides what the cell holds.
                    dr[Identifier.Value] = Value.Value2;
                }
            }
        }
        private DataRow[] GetTestInstanceRow(MeasurementFile measureFile)
        {
            DataRow[] dralready = null;
    
          
            
                try
                {
                    // Quotes inside the id are doubled so they cannot end the filter literal.
                    // Select returns every matching row, and the caller uses the first.
                    dralready = dbECTable.Select("testinstanceids='" + measureFile.testinstanceids.Replace("'", "''") + "'");
                }
                catch (Exception)
                {
                    // Fallback when Select or the Replace before it throws, for example on a null
                    // testinstanceids. A linear scan compares each row's text and stops at the
                    // first match, so at most one row is returned. A null id never equals a cell's
                    // ToString text, which gives an empty array and a new row.
                    List<DataRow> drList = new List<DataRow>();
                    for (int row = 0; row < dbECTable.Rows.Count; row++)
                    {
                        if (dbECTable.Rows[row]["testinstanceids"].ToString() == measureFile.testinstanceids)
                        {
                            drList.Add(dbECTable.Rows[row]);
                            break;
                        }
                    }
                    dralready = drList.ToArray();
                }
            
            return dralready;
        }

        /// <summary>
        /// Fill Bu combo
        /// </summary>
        private void FillBusinessUnitCombo()
        {
            // Unchecks every existing item before the list is rebuilt. ALL is always the first
            // entry, followed only by business units whose access is exactly "Write"; other access
            // values are left out.
            foreach (CheckBoxComboBoxItem checkBoxBunit in this.cmbBusinessUnit.CheckBoxItems)
            {
                checkBoxBunit.Checked = false;
            }
            cmbBusinessUnit.Items.Clear();
            cmbBusinessUnit.Items.Add(Resources.ALL);

            List<BUDetails> objBUDetailslst = new List<BUDetails>();
            ECOperations objECOperations = new ECOperations();
            objBUDetailslst = objECOperations.GetBuList();
            foreach (BUDetails bUDetail in objBUDetailslst)
            {
                if (bUDetail.access == "Write")
                    cmbBusinessUnit.Items.Add(bUDetail.bu_name);
            }
        }

        private string GetDirection(string strDirection)
        {
            // Null input returns the default "A->B". "A-B" and "B-A" are matched case-sensitively
            // and get arrows. Any other text is returned as it is.
            string direction = "A->B";
            if (strDirection != null)
            {
                if (strDirection.Equals("A-B"))
                {
                    direction = "A->B";
                }
                else if (strDirection.Equals("B-A"))
                {
                    direction = "B->A";
                }
                else
                {
                    direction = strDirection;
                }
            }
            return direction;
        }


        /// <summary>
        /// Process The data source
        /// </summary>
        private void ProcessDataSource()
        {
        }

        /// <summary>
        /// Set the data table to the grid and refresh the dependent states
        /// </summary>
        private void SetDataTableToGrid(DataTable objtable)
        {
            // The sort state is captured before rebinding and reapplied with ShowSortAt at the
            // end. An index of -1 means no sort glyph is restored. Order values other than "ASC"
            // or "DESC" leave SortFlags.None.
            int sortColumnIndex = -1;
            SortFlags sortFlags = SortFlags.None;
            if (!string.IsNullOrEmpty(sortedcolumn))
            {
                sortColumnIndex = grdElvoNixTable.Cols.IndexOf(strFilterForColName);
                if (sortedOrder == "ASC")
                {
                    sortFlags = SortFlags.Ascending;
                }
                else if (sortedOrder == "DESC")
                {
                    sortFlags = SortFlags.Descending;
                }
            }

            // After binding, layout runs in a fixed order: DesignDataGrid, row sizing, then the
            // select-all state, before any per-row update.
            grdElvoNixTable.DataSource = objtable;
            DesignDataGrid();
            SetRowWidth();
            SetSelectAllState();
            // Starts at Rows.Fixed so the fixed header rows are skipped, and calls UpdateTable
            // once for each data row.
            for (int row = grdElvoNixTable.Rows.Fixed; row < grdElvoNixTable.Rows.Count; row++)
            {
                UpdateTable(row);
            }
            FillDisplayView();
            // The Select list offers the types of the rows just loaded (RefreshBrowser keeps the type chosen before).
            SetFilterUI();

            bool isEnabled = true;
            // An empty table disables every single and multi-file action. A non-empty table does
            // not re-enable them here; only the four selection menu entries below receive true.
            if (objtable.Rows.Count == 0)
            {
                isEnabled = false;
                SetCheckInState(isEnabled);
                setViewReadOnlyState(isEnabled);
                SetCheckOutEditState(isEnabled);
                SetDiscardCheckOutState(isEnabled);
                SetExportState(isEnabled);
                SetCheckInSingleState(isEnabled);
                setViewReadOnlySingleState(isEnabled);
                SetCheckOutEditSingleState(isEnabled);
                SetDiscardCheckOutSingleState(isEnabled);
                SetExportSingleState(isEnabled);
            }
            // The selection menu entries follow row count alone: enabled when there is at least
            // one row, disabled when there is none.
            SetDorlerexConnMenuState("SelectAll", isEnabled);
            SetDorlerexConnMenuState("SelectNone", isEnabled);
            SetDorlerexConnMenuState("InvertSelection", isEnabled);
            SetDorlerexConnMenuState("Select", isEnabled);

            // Reapplied last, because the grid was rebound and redesigned above after the sort
            // state was read.
            if (sortColumnIndex >= 0)
            {
                grdElvoNixTable.ShowSortAt(sortFlags, sortColumnIndex);
            }
        }

        /// <summary>
        /// Show the filter image on the filtered columns
        /// </summary>
        private void SetFilterImage()
        {
            foreach (Column column in grdElvoNixTable.Cols)
            {
                if (!CheckForIdentifiersColumn(column.Name) && !CheckForOtdrColumn(column.Name))
                {
                    CheckForIolmColumn(column.Name);
                }
            }

            // Each column with a checked filter in dicFilterCheckedlist gets the filter icon in
            // row 0. Identifier, OTDR and IOLM columns get it in row 1 instead.
            Image filterImage = Resources.Filter;
            foreach (KeyValuePair<string, List<string>> filter in dicFilterCheckedlist)
            {
                int row = 0;
                if (CheckForIdentifiersColumn(filter.Key) || CheckForOtdrColumn(filter.Key) || CheckForIolmColumn(filter.Key))
                {
                    row = 1;
                }
                int colIndex = grdElvoNixTable.Cols[filter.Key].Index;
                // Column index 0 never receives the image, because only indexes above zero pass.
                if (colIndex > 0)
                {
                    grdElvoNixTable.SetCellImage(row, colIndex, filterImage);
                }
            }
        }

        private bool CheckForIdentifiersColumn(string strColumnName)
        {
            // Exact, case-sensitive match via string.Equals against the ten identifier Name/Value
            // column names.
            return new string[]
            {
                "Identifier1Name", "Identifier1Value", "Identifier2Name", "Identifier2Value", "Identifier3Name",
                "Identifier3Value", "Identifier4Name", "Identifier4Value", "Identifier5Name", "Identifier5Value"
            }.Any(strColumnName.Equals);
        }

        private bool CheckForIolmColumn(string strColumnName)
        {
            // Exact, case-sensitive match against the ten Element Min/Max column names.
            // GetColStringsFromResourcs gives each Min/Max pair of these one shared label.
            return new string[]
            {
                "ElementSpliceLossMin", "ElementSpliceLossMax", "ElementConnectorLossMin", "ElementConnectorLossMax",
                "ElementConnectorReflMin", "ElementConnectorReflMax", "ElementSplitterLossMin", "ElementSplitterLossMax",
                "ElementSplitterReflMin", "ElementSplitterReflMax"
            }.Any(strColumnName.Equals);
        }
    }
}
