/*
 * Keeps the duplicated measurements window layout in the application settings and turns a list of
 * measurements into a DataTable for its grid. ReadSizeLocation loads the saved size, location,
 * column keys and widths into the shared toolInformation field. GetDuplicateMeasurementsTable
 * builds its columns from that field, so it must be called after ReadSizeLocation; before that the
 * map is empty, no columns exist, and the first cell assignment by name fails for any measurement.
 * Columns are stored under fixed keys such as "TestDateTime" but named in the table by localized
 * resource strings; SaveSizeLocation maps grid captions back to those keys before saving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Resources;
using System.Text;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
using Field = Ralsanex.FastReporter.ContractLayer.Field;

namespace Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool
{
    internal class DuplicatedMeasurementsToolHelper
    {
        #region Members

        private IMeasurementWindowServices measurementWindowServices;

        /// <summary>
        /// Source of the ResourceManager used for every localized column name below.
        /// </summary>
        private readonly FastReporterHaServices fastReporterHaServices =
            FastReporterHaServices.CreateInstance();

        /// <summary>
        /// Shared between reading and table building; its map stays empty until ReadSizeLocation
        /// replaces it.
        /// </summary>
        private DuplicatedMeasurementToolsFormSizeLocation toolInformation =
            new DuplicatedMeasurementToolsFormSizeLocation();

        #endregion

        #region Constructors

        public DuplicatedMeasurementsToolHelper()
        {
            this.measurementWindowServices = fastReporterHaServices.GetService<IMeasurementWindowServices>();
        }

        #endregion

        #region Methods

        public DuplicatedMeasurementToolsFormSizeLocation ReadSizeLocation()
        {
            // Replacing the field, not only returning the result, is what gives
            // GetDuplicateMeasurementsTable its columns.
            toolInformation = ReadToolInformation();
            return toolInformation;
        }
        public void SaveSizeLocation(DuplicatedMeasurementToolsFormSizeLocation duplicateMeasurementsWindowSizeLocation)
        {
            SaveToolInformation(duplicateMeasurementsWindowSizeLocation);
        }

        /// <summary>
        /// Builds one row per measurement, in list order; an empty list gives a table with columns
        /// but no rows. Every cell is set by its localized column name, so each of those names must
        /// be among the columns created from toolInformation.
        /// </summary>
        public DataTable GetDuplicateMeasurementsTable(List<IMeasurement> duplicatedMeasurements)
        {
            DataTable dataTable = new DataTable();
            try
            {
                
                // One column per stored key; a key not handled by InitializeColumnNameAndCaption
                // keeps the default name DataTable gives an added column, such as Column1.
                foreach (KeyValuePair<string, int> pair in toolInformation.ColumnNameAndWidth)
                {
                    DataColumn col = dataTable.Columns.Add();
                    InitializeColumnNameAndCaption(col, pair.Key);
                }

                foreach (var measurement in duplicatedMeasurements)
                {
                    DataRow row = dataTable.NewRow();

                    // The File column shows the test file's type, not its name; the name goes into
                    // the FileName column below.
                    row[CommonResources.File] = measurement.TestFile.FileType;
                    string serialNumber;

                    // The serial number source depends on direction: AB reads location A's raw
                    // Value, BA prefers location B and falls back to A, and Bidir combines both;
                    // any other direction leaves the cell as DBNull.
                    if(measurement.TestFile.Direction == MeasurementDirection.AB)
                    {
                         row[fastReporterHaServices.GetService<ResourceManager>().GetString("UnitSerialNumber")] = ((measurement.MeasurementData[fastReporterHaServices.GetService<ResourceManager>().GetString("Identification")].GroupsList[fastReporterHaServices.GetService<ResourceManager>().GetString("LocationA")].Fields["Unit Serial Number"].Value).ToString());
                    }
                        if(measurement.TestFile.Direction == MeasurementDirection.BA)
                        {
                        Field field= measurement.MeasurementData[fastReporterHaServices.GetService<ResourceManager>().GetString("Identification")].GroupsList[fastReporterHaServices.GetService<ResourceManager>().GetString("LocationB")].Fields["Unit Serial Number"];
                       
                        // Null means location B has no Unit Serial Number field, so location A's
                        // field is tried instead; if both are missing the cell stays unset.
                        if (field ==null)
                        {
                            field = measurement.MeasurementData[fastReporterHaServices.GetService<ResourceManager>().GetString("Identification")].GroupsList[fastReporterHaServices.GetService<ResourceManager>().GetString("LocationA")].Fields["Unit Serial Number"];
                        }
                        if(field != null)
                        {
                            row[fastReporterHaServices.GetService<ResourceManager>().GetString("UnitSerialNumber")] = field.DisplayValue;
                        }
                        }

                    if (measurement.TestFile.Direction == MeasurementDirection.Bidir)
                    {
                        var locationA = measurement.MeasurementData[fastReporterHaServices.GetService<ResourceManager>().GetString("Identification")].GroupsList[fastReporterHaServices.GetService<ResourceManager>().GetString("LocationA")].Fields["Unit Serial Number"];
                        var locationB = measurement.MeasurementData[fastReporterHaServices.GetService<ResourceManager>().GetString("Identification")].GroupsList[fastReporterHaServices.GetService<ResourceManager>().GetString("LocationB")].Fields["Unit Serial Number"];
                        // A single present field is used as is; when both are present their
                        // non-empty display values are joined, so A "123" and B "456" give "123;
                        // 456", while an empty A and B "456" give just "456". If neither field
                        // exists the cell stays unset.
                        if(locationA != null && locationB == null)
                        {
                            row[fastReporterHaServices.GetService<ResourceManager>().GetString("UnitSerialNumber")] = locationA.DisplayValue;
                        }
                        else if (locationA == null && locationB != null)
                        {
                            row[fastReporterHaServices.GetService<ResourceManager>().GetString("UnitSerialNumber")] = locationB.DisplayValue;
                        }
                        else if(locationA !=null && locationB != null)
                        {
                            string displayvalue = string.Empty;
                            if(!string.IsNullOrEmpty(locationA.DisplayValue))
                            {
                                displayvalue = locationA.DisplayValue;
                            }
                            if (!string.IsNullOrEmpty(locationB.DisplayValue))
                            {
                                if(string.IsNullOrEmpty(displayvalue))
                                {
                                    displayvalue = locationB.DisplayValue;
                                }
                                else
                                {
                                    displayvalue = displayvalue + "; " + locationB.DisplayValue;
                                }
                            }
                            row[fastReporterHaServices.GetService<ResourceManager>().GetString("UnitSerialNumber")] = row[fastReporterHaServices.GetService<ResourceManager>().GetString("UnitSerialNumber")] = displayvalue;                        }
                    }

                    // serialNumber here holds the test date and time text joined by a space; a
                    // null Value becomes an empty string through ?. and concatenation, so a
                    // missing date with time "10:00" gives " 10:00".
                    serialNumber = (measurement.MeasurementData[fastReporterHaServices.GetService<ResourceManager>().GetString("Identification")].GroupsList[fastReporterHaServices.GetService<ResourceManager>().GetString("GeneralIdentification")].Fields["Test date"].Value)?.ToString() + " " +
                            (measurement.MeasurementData[fastReporterHaServices.GetService<ResourceManager>().GetString("Identification")].GroupsList[fastReporterHaServices.GetService<ResourceManager>().GetString("GeneralIdentification")].Fields["Test time"].Value)?.ToString();
                    row[fastReporterHaServices.GetService<ResourceManager>().GetString("TestDateTime")] =
                        serialNumber;
                    // Unlike the Identification fields above, the identifiers come from
                    // MeasurementWindowInfo, looked up by the literal key "Identifiers".
                    row[fastReporterHaServices.GetService<ResourceManager>().GetString("Identifiers")]=  ((measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value).ToString());
                    // Only the file name part of the path is shown, so C:\a\b.sor gives b.sor.
                    row[fastReporterHaServices.GetService<ResourceManager>().GetString("FileName")] =
                        Path.GetFileName(measurement.TestFile.FileName);
                    dataTable.Rows.Add(row);
                }
            }
            catch (Exception eventExc)
            {
                throw eventExc;
            }
            return dataTable;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Builds a fresh layout object rather than updating toolInformation; the caller stores it.
        /// </summary>
        private DuplicatedMeasurementToolsFormSizeLocation ReadToolInformation()
        {
            DuplicatedMeasurementToolsFormSizeLocation duplicatedMeasurementsWindowSizeLocation =
                new DuplicatedMeasurementToolsFormSizeLocation();

            duplicatedMeasurementsWindowSizeLocation.Location = Settings.Default.DuplicatedMeasurementsToolFormLocation;
            duplicatedMeasurementsWindowSizeLocation.Size = Settings.Default.DuplicatedMeasurementsToolFormSize;


            // Default column keys and order, used when no valid saved layout exists; these are the
            // keys InitializeColumnNameAndCaption and SaveToolInformation recognise.
            string[] columnNames = new string[]
            {
                "File", "UnitSerialNumber", "TestDateTime", "Identifiers", "Filename"
            };

            for (int columnNameCounter = 0; columnNameCounter < columnNames.Length; columnNameCounter++)
            {
                // The same test runs on every pass, so either all five saved names and their
                // widths are used or all five defaults. Saved names are accepted only when there
                // are exactly five, and a repeated saved name makes Dictionary.Add throw
                // ArgumentException.
                if (Settings.Default.DuplicateColumnNames != null &&
                    Settings.Default.DuplicateColumnNames.Count == columnNames.Length &&
                    Settings.Default.DuplicateColumnsWidth != null)
                {
                    var columnName = Settings.Default.DuplicateColumnNames[columnNameCounter].ToString();
                    var columnWidth = (int)Settings.Default.DuplicateColumnsWidth[columnNameCounter];
                    duplicatedMeasurementsWindowSizeLocation.ColumnNameAndWidth.Add(columnName,
                        columnWidth);
                }
                else
                {
                    var columnName = columnNames[columnNameCounter];
                    // Every default column gets the same width from the resources.
                    var columnWidth = Properties.Resources.DuplicateColumnsWidth;
                    duplicatedMeasurementsWindowSizeLocation.ColumnNameAndWidth.Add(columnName,
                        columnWidth);
                }
            }

            return duplicatedMeasurementsWindowSizeLocation;
        }


        /// <summary>
        /// Reads column widths and captions from the grid held in the layout object, so GridObject
        /// must be set before calling; size and location come from the object's own properties.
        /// </summary>
        private void SaveToolInformation(DuplicatedMeasurementToolsFormSizeLocation duplicateMeasurementsWindowSizeLocation)
        {
            try
            {
                ArrayList columnNames = new ArrayList();
                ArrayList columnWidths = new ArrayList();
                // Widths and names are collected in grid column order, which becomes the saved
                // order and so the key order on the next read. A column whose caption matches none
                // of the five adds a width but no name; a name list shorter than five makes the
                // next read use defaults.
                for (int colCounter = 0; colCounter < duplicateMeasurementsWindowSizeLocation.GridObject.Cols.Count; colCounter++)
                {
                    columnWidths.Add(duplicateMeasurementsWindowSizeLocation.GridObject.Cols[colCounter].Width);

                    if (duplicateMeasurementsWindowSizeLocation.GridObject.Cols[colCounter].Caption ==
                        fastReporterHaServices.GetService<ResourceManager>().GetString("UnitSerialNumber"))
                        columnNames.Add("UnitSerialNumber");
                    else if (duplicateMeasurementsWindowSizeLocation.GridObject.Cols[colCounter].Caption ==
                             fastReporterHaServices.GetService<ResourceManager>().GetString("TestDateTime"))
                        columnNames.Add("TestDateTime");
                    else if (duplicateMeasurementsWindowSizeLocation.GridObject.Cols[colCounter].Caption ==
                             fastReporterHaServices.GetService<ResourceManager>().GetString("Identifiers"))
                        columnNames.Add("Identifiers");
                    else if (duplicateMeasurementsWindowSizeLocation.GridObject.Cols[colCounter].Caption ==
                             fastReporterHaServices.GetService<ResourceManager>().GetString("FileName"))
                        columnNames.Add("Filename");
                    else if (duplicateMeasurementsWindowSizeLocation.GridObject.Cols[colCounter].Caption ==
                        CommonResources.File)
                        columnNames.Add("File");
                }

                // The lists replace the saved ones outright; nothing is merged with earlier
                // values.
                Settings.Default.DuplicateColumnNames = columnNames;
                Settings.Default.DuplicateColumnsWidth = columnWidths;
                // Also stores the grid's current sort column index and its sort direction as text.
                Settings.Default.DuplicateSortColumnIndex = (duplicateMeasurementsWindowSizeLocation.GridObject.SortColumn).Index;
                Settings.Default.DuplicateSortType = (
                    duplicateMeasurementsWindowSizeLocation.GridObject.SortColumn).Sort.ToString();

                Settings.Default.DuplicatedMeasurementsToolFormSize = duplicateMeasurementsWindowSizeLocation.Size;
                Settings.Default.DuplicatedMeasurementsToolFormLocation = duplicateMeasurementsWindowSizeLocation.Location;

                // Without Save the new values would last only for this run of the application.
                Settings.Default.Save();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Maps a stored key to a localized ColumnName, which rows are indexed by, and a fixed
        /// English Caption; the key "Filename" maps to the resource "FileName". Unmatched keys
        /// leave the column unchanged.
        /// </summary>
        private void InitializeColumnNameAndCaption(DataColumn col, string caption)
        {
            switch (caption) { 
                
                case "UnitSerialNumber":
                    col.ColumnName = fastReporterHaServices.GetService<ResourceManager>().GetString("UnitSerialNumber");
                    col.Caption = "UnitSerialNumber";
                    break;
                case "TestDateTime":
                    col.ColumnName = fastReporterHaServices.GetService<ResourceManager>().GetString("TestDateTime");
                    col.Caption = "Test Date/Time";
                    break;
                case "Identifiers":
                    col.ColumnName = fastReporterHaServices.GetService<ResourceManager>().GetString("Identifiers");
                    col.Caption = "Identifiers";
                    break;
                case "Filename":
                    col.ColumnName = fastReporterHaServices.GetService<ResourceManager>().GetString("FileName");
                    col.Caption = "File name";
                    break;
                case "File":
                    col.ColumnName = CommonResources.File;
                    col.Caption = "File";
                    break;
            }
        }
        #endregion
    }
}
