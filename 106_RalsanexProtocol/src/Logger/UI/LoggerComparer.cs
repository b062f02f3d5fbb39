namespace Ralsanex.Protocol.Logger.UI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Design.Presentation;

    /// <summary>
    /// This is the class representing the Logger Compare functionality.
    /// </summary>
    class LoggerComparer : IComparer<TableRowModelelement>
    {
        /// <summary>
        /// The m_iStatus.
        /// </summary>
        public int m_iStatus;

        /// <summary>
        /// The m_ascending.
        /// </summary>
        public readonly bool m_ascending;

        /// <summary>
        /// The column number used for sorting.
        /// </summary>
        private static int s_columnNo;

        /// <summary>
        /// LoggerComparer Sorting Order Enumeration.
        /// </summary>
        public enum SortOrder
        {
            /// <summary>
            /// The None.
            /// </summary>
            None,

            /// <summary>
            /// The Ascending
            /// </summary>
            Ascending,

            /// <summary>
            /// The Descending.
            /// </summary>
            Descending
        }

        /// <summary>
        /// The ColumnNo.
        /// </summary>
        public static int ColumnNo
        {
            get
            {
                return s_columnNo;
            }

            set
            {
                s_columnNo = value;
            }
        }

        /// <summary>
        /// Gets or sets the SortingOrder.
        /// </summary>
        public static SortOrder SortingOrder
        {
            get
            {
                return s_mSortOrder;
            }

            set
            {
                s_mSortOrder = value;
            }
        }

        /// <summary>
        /// The member which is used for sorting order.
        /// </summary>
        private static SortOrder s_mSortOrder = SortOrder.Ascending;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggerComparer"/> class.
        /// Constructor of LoggerComparer.
        /// </summary>
        /// <param name="asc">
        /// SortOrder enumeration value.
        /// </param>
        /// <param name="colNo">
        /// Number of the column to sort.
        /// </param>
        public LoggerComparer(SortOrder asc, int colNo)
        {
            // Any order other than Ascending, including None, sorts descending.
            this.m_ascending = asc == SortOrder.Ascending ? true : false;
            // The column is static, so creating a comparer changes the column used by every other
            // comparer instance.
            ColumnNo = colNo;
        }

        /// <summary>
        /// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
        /// </summary>
        /// <returns>
        /// A signed integer that indicates the relative values of <paramref name="x"/> and <paramref name="y"/>, as shown in the following table.Value
        /// Meaning Less than zero
        /// <paramref name="x"/> is less than <paramref name="y"/>.Zero
        /// <paramref name="x"/> equals <paramref name="y"/>.Greater than zero
        /// <paramref name="x"/> is greater than <paramref name="y"/>.
        /// </returns>
        /// <param name="x">
        /// The first object to compare.
        /// </param>
        /// <param name="y">
        /// The second object to compare.
        /// </param>
        /// <filterpriority>1</filterpriority>
        public int Compare(TableRowModelelement x, TableRowModelelement y)
        {
            try
            {
                // Column numbers other than 0 and 1 leave -1, which treats every pair as less than
                // and does not give a consistent order.
                this.m_iStatus = -1;
                switch (ColumnNo)
                {
                    case 0:
                        // Column 0 sorts by numeric ID, so "10" comes after "9".
                        int intL1x = Int32.Parse(x["ID"]);
                        int intL2x = Int32.Parse(y["ID"]);
                        this.m_iStatus = (intL1x.CompareTo(intL2x)) * (this.m_ascending ? 1 : -1);
                        break;
                    case 1:
                        // Adding 1000 to the ID keeps the appended number the same width for IDs
                        // below 9000, so rows with equal Field text sort by ID, e.g. "Los" + 1003
                        // before "Los" + 1012.
                        string compStr1 = string.Concat(x["Field"], 1000 + Convert.ToInt32(x["ID"]));
                        string compStr2 = string.Concat(y["Field"], 1000 + Convert.ToInt32(y["ID"]));
                        this.m_iStatus = (compStr1.CompareTo(compStr2)) * (this.m_ascending ? 1 : -1);
                        break;
               }

                return this.m_iStatus;
            }
            catch (Exception exception)
            {
                // Only the message is kept; the original exception type and stack trace are lost.
                throw new Exception(exception.Message);
            }
        }
    }
}
