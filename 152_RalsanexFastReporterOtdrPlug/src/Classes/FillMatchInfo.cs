/*
 * Collects distinct wavelength strings for each match ID in a static hashtable and later writes
 * them as rows into the "WavelengthList" table of a DataSet. AddWavelengthToMatchId is called
 * first to build the lists, then FillWavelengthInMatch copies every list into the table, sorting
 * it and skipping rows already present. The hashtable is static, so all instances share it and it
 * persists between fills. A separate helper turns a FiberCode into a display string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    /// <summary>
    /// Handles match related information tables
    /// </summary>
    class FillMatchInfo
    {
        /// <summary>
        /// Keys are match ID strings and values are List&lt;string&gt; of wavelengths; created
        /// lazily by either public method.
        /// </summary>
        public static Hashtable WavelengthInMatch;
        /// <summary>
        /// Fill wavelength list table
        /// </summary>
        public void FillWavelengthInMatch(DataSet ds)
        {
            if (WavelengthInMatch == null)
            {
                WavelengthInMatch = new Hashtable();
            }
            // On an empty or newly created hashtable the loop adds no rows.
            foreach (string matchId in WavelengthInMatch.Keys)
            {
                // The "as" cast gives null for a non-list value, which AddRowInWavelengthListTable
                // ignores.
                List<string> waveLenghtList = WavelengthInMatch[matchId] as List<string>;
                AddRowInWavelengthListTable(ds, matchId, waveLenghtList);
            }
        }
        /// <summary>
        /// Add rows in wavelength list table
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="matchId"></param>
        /// <param name="wavelengthList"></param>
        private static void AddRowInWavelengthListTable(DataSet ds, string matchId, List<string> wavelengthList)
        {

            if (wavelengthList != null)
            {
                // Wavelengths are sorted by their numeric value, so 850 comes before 1300; the
                // shared list held in the hashtable is reordered.
                wavelengthList.Sort((a, b) => double.TryParse(a, out double x) && double.TryParse(b, out double y)
                    ? x.CompareTo(y) : string.Compare(a, b, StringComparison.Ordinal));
                for (int i = 0; i < wavelengthList.Count; i++)
                {

                    // Rows already matching this wavelength and match ID are skipped, so repeated
                    // fills do not duplicate rows; the table must have ID, MatchID and Wavelength
                    // columns.
                    if (ds.Tables["WavelengthList"].Select("Wavelength='" + EscapeFilterValue(wavelengthList[i]) + "'and MatchID='" + EscapeFilterValue(matchId) + "'").Length == 0)
                    {
                        DataRow dr = ds.Tables["WavelengthList"].NewRow();
                        // ID is the 1-based position in the sorted list, so for ["1550","1310"]
                        // sorted to ["1310","1550"], 1550 gets ID 2 even if the 1310 row was
                        // skipped.
                        dr["ID"] = i + 1;
                        dr["MatchID"] = matchId;
                        dr["Wavelength"] = wavelengthList[i];
                        ds.Tables["WavelengthList"].Rows.Add(dr);
                    }
                }
            }

        }
        private static string EscapeFilterValue(string value)
        {
            // Doubles single quotes for the Select filter, so "a'b" becomes "a''b".
            return value == null ? null : value.Replace("'", "''");
        }
        internal void AddWavelengthToMatchId(string matchId, string wavelength)
        {
            if (WavelengthInMatch == null)
            {
                WavelengthInMatch = new Hashtable();
            }
            if (WavelengthInMatch.ContainsKey(matchId))
            {
                List<string> value = (List<string>)WavelengthInMatch[matchId];//Stored value of hashtable with same individual match id.
                // Comparison is exact text, so "1310" and "1310.0" are kept as separate
                // wavelengths.
                if (!value.Contains(wavelength))
                {
                    value.Add(wavelength);
                    WavelengthInMatch[matchId] = value;
                }
            }
            else
            {
                List<string> waveLengthValue = new List<string>();//Combine wavelength with unique matchid.
                waveLengthValue.Add(wavelength);
                WavelengthInMatch.Add(matchId, waveLengthValue);
            }
        }
        /// <summary>
        /// Get fibercode string from enum
        /// </summary>
        public string FiberCodeString(FiberCode fiberCode)
        {
            switch (fiberCode)
            {
                case FiberCode.FiberB:
                    return "9 micron singlemode";
                case FiberCode.FiberC:
                    return "50 micron multimode";
                case FiberCode.FiberD:
                    return "62.5 micron multimode";
                case FiberCode.Unknown100:
                    return "100 micron multimode";
                case FiberCode.FiberA:
                    return "125 micron multimode";
                case FiberCode.FiberE:
                    return "5 micron singlemode";
            }
            // Codes without a case yield an empty string.
            return "";
        }
    }
}
