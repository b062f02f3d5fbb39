/*
 * Turns a comma-separated file of job rows into a list of TestUnitJobDefinition objects.
 * ParseCsvFile reads the first row as the header, and ParseHeaders checks it and turns it into
 * column indexes held in a CsvJobHeaderData. Every later row then goes through ParseDataRow, which
 * uses those indexes. A row with a job name starts a new job, and a row with an empty first cell
 * adds its test points to the job before it. Header problems come back as an error message with a
 * null result, and the first failing data row stops the whole parse the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.Instrument.Model;
using Microsoft.VisualBasic.FileIO;

namespace Ralsanex.FastReporter.Instrument.Classes.PushJob;

internal static class CsvParser
{
    /// <summary>
    /// Returns the parsed jobs in file order, or null with errorMessage set; a file with only a
    /// header gives an empty list. Exceptions thrown while reading data rows are not caught here
    /// and reach the caller, but the finally block still closes the parser.
    /// </summary>
    public static List<TestUnitJobDefinition> ParseCsvFile(string filePath, out string errorMessage)
    {
        TextFieldParser textFieldParser = null;
        try
        {
            errorMessage = string.Empty;

            textFieldParser = new TextFieldParser(filePath);
            textFieldParser.TextFieldType = FieldType.Delimited;
            textFieldParser.Delimiters = [","];

            CsvJobHeaderData csvJobHeaderData = null;
            TestUnitJobDefinition lastJobDefinition = null;
            List<TestUnitJobDefinition> populatedTestUnitJobDefinitions = [];
            
            while (!textFieldParser.EndOfData)
            {
                string[] currentRow = textFieldParser.ReadFields();
                // The first row read is always treated as the header, because no data row can be
                // read until its column indexes are known.
                if (csvJobHeaderData == null)
                {
                    // A null row is passed on as an empty list, which ParseHeaders turns into an
                    // error message through its catch block.
                    csvJobHeaderData = ParseHeaders(currentRow?.ToList() ?? []);
                    if (!string.IsNullOrEmpty(csvJobHeaderData.ErrorMessage))
                    {
                        errorMessage = csvJobHeaderData.ErrorMessage;
                        return null;
                    }
                }
                else
                {
                    TestUnitJobDefinition jobToPopulateWith = ParseDataRow(currentRow, csvJobHeaderData,
                        lastJobDefinition, out errorMessage);

                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        return null;
                    }

                    // A null result with no error means the row only added test points to
                    // lastJobDefinition, so nothing new is listed and lastJobDefinition stays the
                    // same.
                    if (jobToPopulateWith != null)
                    {
                        populatedTestUnitJobDefinitions.Add(jobToPopulateWith);
                        lastJobDefinition = jobToPopulateWith;
                    }
                }
            }
            
            return populatedTestUnitJobDefinitions;
        }
        finally
        {
            textFieldParser?.Close();
            textFieldParser?.Dispose();
        }
    }

    /// <summary>
    /// Returns the new job when the first cell holds a name, or null when the row continues the
    /// previous job; either way the row's test points are added to that job. For rows
    /// "JobA,...,TP1,..." then ",...,TP2,...", JobA ends up with the test points of both rows and
    /// is returned once.
    /// </summary>
    private static TestUnitJobDefinition ParseDataRow(
        string[] currentRow, CsvJobHeaderData csvJobHeaderData,
        TestUnitJobDefinition previousJobDefinition, out string errorMessage)
    {
        errorMessage = string.Empty;

        TestUnitJobDefinition newJobDefinition = null;
        TestUnitJobDefinition jobToUpdate;
        if (string.IsNullOrEmpty(currentRow[0]))
        {
            // A continuation row that comes before any named job has no job to attach to, so it is
            // an error.
            if (previousJobDefinition == null)
            {
                errorMessage = "Job name is mandatory";
                return null;
            }
            
            jobToUpdate = previousJobDefinition;
        }
        else
        {
            jobToUpdate = newJobDefinition = CreateNewJob(currentRow, csvJobHeaderData);
        }

        AddTestPoint(currentRow, csvJobHeaderData, jobToUpdate);
        
        return newJobDefinition;
    }

    /// <summary>
    /// Job-level values (name, due date, custom properties) are read only from the row that starts
    /// a job; the same columns on continuation rows are ignored.
    /// </summary>
    private static TestUnitJobDefinition CreateNewJob(string[] currentRow, CsvJobHeaderData csvJobHeaderData)
    {
        TestUnitJobDefinition newJobDefinition = new TestUnitJobDefinition
        {
            Name = currentRow[0]
        };

        // The -1 check skips the due date when no dueDate column index was set, and a cell that
        // does not parse as a date leaves ExpectedEndDate untouched rather than failing.
        if (csvJobHeaderData.DueDateColumnIndex != -1
            && DateTime.TryParse(currentRow[csvJobHeaderData.DueDateColumnIndex], out DateTime expectedEndDate))
        {
            newJobDefinition.ExpectedEndDate = expectedEndDate;
        }
        
        // Each custom property is keyed by the label taken from the header and takes this row's
        // cell as its value.
        foreach (int columnIndex in csvJobHeaderData.CustomPropertiesColumns.Keys)
        {
            newJobDefinition.CustomProperties.Add(csvJobHeaderData.CustomPropertiesColumns[columnIndex],
                currentRow[columnIndex]);
        }
        
        return newJobDefinition;
    }

    /// <summary>
    /// Adds one TestPoint for each non-empty cell in the test type columns, from
    /// FirstTestTypeColumnIndex through LastTestTypeColumnIndex inclusive. Each gets the row's test
    /// point name and a fresh TestId.
    /// </summary>
    private static void AddTestPoint(string[] currentRow,
        CsvJobHeaderData csvJobHeaderData, TestUnitJobDefinition jobToUpdate)
    {
        string testPointName = currentRow[csvJobHeaderData.TestPointNameColumnIndex];

        // Identifier labels from the header become the keys and this row's cells become the
        // values; every test point built from this row shares this one dictionary.
        Dictionary<string, string> identifiers = csvJobHeaderData.IdentifiersColumns.
            ToDictionary(kvp => kvp.Value, kvp => currentRow[kvp.Key]);

        
        for (int lastIndex = csvJobHeaderData.FirstTestTypeColumnIndex;
            lastIndex <= csvJobHeaderData.LastTestTypeColumnIndex; lastIndex++)
        {
            string testType;
            string testSubType = string.Empty;
            // A cell such as "Voltage|AC" gives type "Voltage" and sub-type "AC". Splitting into
            // at most two parts keeps any later bars in the sub-type, so "A|B|C" gives "A" and
            // "B|C". Without a bar the sub-type stays empty.
            if (currentRow[lastIndex].Contains("|"))
            {
                string[] testTypeParts = currentRow[lastIndex].Split(new char[] { '|' }, 2);
                testType = testTypeParts[0];
                testSubType = testTypeParts[1];
            }
            else
            {
                testType = currentRow[lastIndex];
            }
            
            // Empty cells add no test point, and neither do cells like "|AC" whose part before the
            // bar is empty.
            if (!string.IsNullOrEmpty(testType))
            {
                TestPoint testPoint = new TestPoint
                {
                    TestId = Guid.NewGuid(),
                    Name = testPointName,
                    Type = testType,
                    SubType = testSubType,
                    Identifiers = identifiers
                };

                jobToUpdate.TestPointNames.Add(testPoint);
            }
        }
    }

    /// <summary>
    /// Builds the column map from the header row and stops at the first rule broken, setting
    /// ErrorMessage. It expects "name" first, then job property columns, then "testPointName", then
    /// identifier_ columns, then test type columns starting at "testType_01". The steps run in this
    /// order because later ones use indexes found by earlier ones.
    /// </summary>
    private static CsvJobHeaderData ParseHeaders(List<string> currentRow)
    {
        CsvJobHeaderData csvJobHeaderData = new CsvJobHeaderData();

        try
        {
            if (currentRow[0] != "name")
            {
                csvJobHeaderData.ErrorMessage = "Job Name is mandatory";
                return csvJobHeaderData;
            }

            // Each helper returns true when it has set an error, so true means stop here.
            if (ParseTestPointNameColumn(currentRow, csvJobHeaderData))
            {
                return csvJobHeaderData;
            }
            
            // Needs TestPointNameColumnIndex, because job properties are read only from the
            // columns before it.
            ParseJobProperties(currentRow, csvJobHeaderData);
            
            if (ParseFirstTestTypeColumn(currentRow, csvJobHeaderData))
            {
                return csvJobHeaderData;
            }

            // Identifiers lie between the test point name column and testType_01, so both indexes
            // must be known first.
            if (ParseIdentifiers(currentRow, csvJobHeaderData))
            {
                return csvJobHeaderData;
            }

            ParseLastTestTypeColumn(currentRow, csvJobHeaderData);

            return csvJobHeaderData;
        }
        #pragma warning disable CA1031
        catch (Exception ex)
        {
            // Any exception, such as indexing into an empty header row, becomes the error message
            // instead of leaving this method.
            csvJobHeaderData.ErrorMessage = ex.Message;
            return csvJobHeaderData;
        }
        #pragma warning restore CA1031
    }

    /// <summary>
    /// Records the first column headed exactly "testPointName"; the match is case-sensitive.
    /// </summary>
    private static bool ParseTestPointNameColumn(List<string> currentRow, CsvJobHeaderData csvJobHeaderData)
    {
        if (!currentRow.Contains("testPointName"))
        {
            csvJobHeaderData.ErrorMessage = "Test point name is mandatory";
            return true;
        }

        csvJobHeaderData.TestPointNameColumnIndex = currentRow.IndexOf("testPointName");
        return false;
    }

    /// <summary>
    /// testType_01 marks where the test type columns begin, and without it the header fails.
    /// </summary>
    private static bool ParseFirstTestTypeColumn(List<string> currentRow, CsvJobHeaderData csvJobHeaderData)
    {
        if (!currentRow.Contains("testType_01"))
        {
            csvJobHeaderData.ErrorMessage = "At least one test type should be present";
            return true;
        }

        csvJobHeaderData.FirstTestTypeColumnIndex = currentRow.IndexOf("testType_01");
        return false;
    }

    /// <summary>
    /// Scans back from the last column to find the rightmost header starting with "testType_".
    /// Because testType_01 itself matches, the scan always finds one, and every column in that
    /// range is later read as a test type.
    /// </summary>
    private static void ParseLastTestTypeColumn(List<string> currentRow, CsvJobHeaderData csvJobHeaderData)
    {
        for (int lastIndex = currentRow.Count - 1; lastIndex >= csvJobHeaderData.FirstTestTypeColumnIndex; lastIndex--)
        {
            if (currentRow[lastIndex].StartsWith("testType_", StringComparison.Ordinal))
            {
                csvJobHeaderData.LastTestTypeColumnIndex = lastIndex;
                return;
            }
        }
    }

    private static bool ParseIdentifiers(List<string> currentRow, CsvJobHeaderData csvJobHeaderData)
    {
        // Every column between testPointName and testType_01 must start with "identifier_". The
        // label kept is the header with that prefix removed, so "identifier_Serial" gives
        // "Serial".
        for (int nextColumn = csvJobHeaderData.TestPointNameColumnIndex + 1; nextColumn < csvJobHeaderData.FirstTestTypeColumnIndex; nextColumn++)
        {
            if (!currentRow[nextColumn].StartsWith("identifier_", StringComparison.Ordinal))
            {
                csvJobHeaderData.ErrorMessage = "Identifier column header is not in correct format";
                return true;
            }

            csvJobHeaderData.IdentifiersColumns.Add(nextColumn, currentRow[nextColumn].Replace("identifier_", ""));
        }

        return false;
    }

    private static void ParseJobProperties(List<string> currentRow, CsvJobHeaderData csvJobHeaderData)
    {
        // Column 0 holds the job name, so job properties are looked for from column 1 up to the
        // test point name column.
        for (int column = 1; column < csvJobHeaderData.TestPointNameColumnIndex; column++)
        {
            // The listed names become custom properties labelled with the header itself, and
            // "dueDate" sets the due date column. For both, continue skips the prefix check below.
            switch (currentRow[column])
            {
                case ("dueDate"):
                    csvJobHeaderData.DueDateColumnIndex = column;
                    continue;
                case ("company"):
                case ("customer"):
                case ("customerName"):
                case ("companyName"):
                case ("operatorA"):
                case ("operatorB"):
                    csvJobHeaderData.CustomPropertiesColumns.Add(column, currentRow[column]);
                    continue;
            }

            // A header such as "customProperty_Batch" gives the label "Batch"; headers that match
            // nothing are ignored.
            if (currentRow[column].StartsWith("customProperty_", StringComparison.Ordinal))
            {
                csvJobHeaderData.CustomPropertiesColumns.Add(column,
                    currentRow[column].Replace("customProperty_", string.Empty));
            }
        }
    }
}
