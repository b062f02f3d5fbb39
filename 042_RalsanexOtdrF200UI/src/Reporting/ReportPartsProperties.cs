/*
 * Holds the settings of one report table cell and copies them on request. The settings are
 * alignment, header, width, two values, a status-color flag and a line type. Clone first makes a
 * shallow MemberwiseClone, which carries the bool and the line type over as they are. It then
 * calls the virtual CloneReferenceMembers on the new copy to give that copy cloned strings. A
 * subclass that adds reference fields extends the copy by overriding CloneReferenceMembers.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Properties;

namespace Ralsanex.Otdr.F200.UI.Reporting
{
    public class ReportPartsProperties : ICloneable
    {
        /// <summary>
        /// Alignment, width, header and both values are stored as strings exactly as given; no
        /// parsing or range check happens on set.
        /// </summary>
        private string tableCellAlignment;
        private string tableCellValue;
        private string tableCellValueTwo;
        private string tableCellHeader;
        private string tableCellWidth;
        private bool statusColor;
        private DetailedSectionLineType tableCellType;

        /// <summary>
        /// A new cell starts as an OtherLine with status color off, and every string field starts
        /// null.
        /// </summary>
        public ReportPartsProperties()
        {
            tableCellType = DetailedSectionLineType.OtherLine;
            statusColor = false;
        }

        /// <summary>
        /// MarshalAs with IDispatch makes a COM caller receive the copy as an IDispatch interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual object Clone()
        {
            ReportPartsProperties result = (ReportPartsProperties)MemberwiseClone();
            // This runs on the new copy, so the fields of the object being cloned are left alone.
            result.CloneReferenceMembers();
            return result;
        }

        protected virtual void CloneReferenceMembers()
        {
            // Each string is reached through ICloneable so the same null check and Clone call
            // apply to all five fields; a null field stays null on the copy.
            ICloneable clone = tableCellAlignment;
            if (clone != null)
            {
                tableCellAlignment = (string)clone.Clone();
            }

            clone = tableCellValue;
            if (clone != null)
            {
                tableCellValue = (string)clone.Clone();
            }

            clone = tableCellValueTwo;
            if (clone != null)
            {
                tableCellValueTwo = (string)clone.Clone();
            }

            clone = tableCellHeader;
            if (clone != null)
            {
                tableCellHeader = (string)clone.Clone();
            }

            clone = tableCellWidth;
            if (clone != null)
            {
                tableCellWidth = (string)clone.Clone();
            }
        }

        public string TableCellWidth
        {
            get
            {
                return tableCellWidth;
            }

            set
            {
                tableCellWidth = value;
            }
        }

        public string TableCellAlignment
        {
            get
            {
                return tableCellAlignment;
            }

            set
            {
                tableCellAlignment = value;
            }
        }

        public string TableCellHeader
        {
            get
            {
                return tableCellHeader;
            }

            set
            {
                tableCellHeader = value;
            }
        }

        public string TableCellValue
        {
            get
            {
                return tableCellValue;
            }

            set
            {
                tableCellValue = value;
            }
        }

        /// <summary>
        /// TableCellValueDeux reads and writes the field tableCellValueTwo.
        /// </summary>
        public string TableCellValueDeux
        {
            get
            {
                return tableCellValueTwo;
            }

            set
            {
                tableCellValueTwo = value;
            }
        }

        public DetailedSectionLineType TableCellType
        {
            get
            {
                return tableCellType;
            }

            set
            {
                tableCellType = value;
            }
        }

        public bool StatusColor
        {
            get
            {
                return statusColor;
            }

            set
            {
                statusColor = value;
            }
        }
    }
}
