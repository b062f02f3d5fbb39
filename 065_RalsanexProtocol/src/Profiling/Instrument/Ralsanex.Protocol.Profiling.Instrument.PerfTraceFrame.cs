/*
 * Collects named timing samples for one profiling frame and renders them as a semicolon-separated
 * table. AddEntry groups samples by name into PerfTimerResultItem accumulators. Clear empties
 * those accumulators but keeps the frame number and length. ToString writes a header line, a
 * column line, one row per name with count, total, max and average, and then a Total row that sums
 * every item's total time.
 */
namespace Ralsanex.Protocol.Profiling.Instrument
{
    using System;
    using System.Text;
    using System.Diagnostics.CodeAnalysis;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;
    using System.Collections.Generic;

    public class PerfTraceFrame
    {
        #region Fields

        /// <summary>
        /// Keyed by item name. AddEntry creates each entry the first time a name is seen.
        /// </summary>
        private Dictionary<string, PerfTimerResultItem> m_resultDb;
        private double m_frameTime;
        private int m_frameNumber;

        #endregion //Fields

        #region Constructors

        public PerfTraceFrame(double frameTime, int frameNumber)
        {
            m_resultDb = new Dictionary<string, PerfTimerResultItem>();
            m_frameTime = frameTime;
            m_frameNumber = frameNumber;
        }

        #endregion //Constructors

        #region Methods

        /// <summary>
        /// Adds a timing value to the frame trace.
        /// </summary>
        /// <param name="itemName">The label associated to the timing value</param>
        /// <param name="newTiming">The timing value to add</param>
        public void AddEntry(string itemName, double newTiming)
        {
            // The first sample for a name creates its accumulator. Later samples with the same
            // name are added to it, so duplicate names accumulate rather than replace.
            if (!m_resultDb.ContainsKey(itemName))
            {
                m_resultDb.Add(itemName, new PerfTimerResultItem(itemName));
            }

            m_resultDb[itemName].AddResult(newTiming);
        }

        /// <summary>
        /// Clears the current frame
        /// </summary>
        public void Clear()
        {
            m_resultDb.Clear();
        }

        /// <summary>
        /// String representation of the frame. Formatted to be an excel compatible string.
        /// </summary>
        /// <returns>String representation of the frame</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Frame #");
            sb.Append(m_frameNumber.ToString());
            sb.Append(", Frame length: ");
            // The format ##0.###### prints at least one integer digit and up to six decimals,
            // without trailing zeros. For example, 1.5 prints as 1.5 and 0.0000004 prints as 0.
            sb.Append(m_frameTime.ToString("##0.######"));
            sb.Append("\r\n");

            sb.Append("Name;Count;Total;Max;Avg;\r\n");

            double totalTime = 0;
            // A Dictionary does not guarantee any enumeration order, so rows need not follow the
            // order in which names were added.
            foreach (KeyValuePair<string, PerfTimerResultItem> entry in m_resultDb)
            {
                sb.Append(entry.Value.Name);
                sb.Append(";");
                sb.Append(entry.Value.Count);
                sb.Append(";");
                sb.Append(entry.Value.TotalTime.ToString("##0.######"));
                sb.Append(";");
                sb.Append(entry.Value.MaxTime.ToString("##0.######"));
                sb.Append(";");
                sb.Append(entry.Value.AverageTime.ToString("##0.######"));
                sb.Append(";\r\n");

                // For example, item totals of 2.5 and 1.25 give a Total row of 3.75. With no
                // entries, the Total row prints 0.
                totalTime += entry.Value.TotalTime;
            }

            sb.Append("Total; ;");
            sb.Append(totalTime.ToString("##0.######"));
            sb.Append("; ;\r\n");
            sb.Append(";\r\n");//Skips a line

            return sb.ToString();
        }
        #endregion
    }
}
