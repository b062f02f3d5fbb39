/*
 * Static helpers for DSn/PDH GUI code. One builds a bracketed title from the editable time-slot
 * positions of a position container. The others report whether a DsnPdhMapping value includes a
 * given E or DS level by listing the mappings that do.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Ralsanex.Kernos.UI.Framework;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public static class GuiDsnPdhUtil
    {
        /// <summary>
        /// Reads the E3-in-E4, E2-in-E3 and E1-in-E2 slots in that order and appends each editable
        /// value with a trailing comma. Example: E3 slot 2 and E2 slot 3 editable, E1 not, gives
        /// "[2,3," and then "[2,3]".
        /// </summary>
        public static string GetZoomInPageTitle(ITFDsnPdhPositionContainer dsnPdhPositionContainer)
        {
            StringBuilder sbCore = new StringBuilder();

            sbCore.Append("[");        //Pre-Pad

            if (DataState.Editable == dsnPdhPositionContainer.E3TimeSlotInE4.State)
            {
                sbCore.Append(dsnPdhPositionContainer.E3TimeSlotInE4.Value.ToString() + ",");
            }

            if (DataState.Editable == dsnPdhPositionContainer.E2TimeSlotInE3.State)
            {
                sbCore.Append(dsnPdhPositionContainer.E2TimeSlotInE3.Value.ToString() + ",");
            }

            if (DataState.Editable == dsnPdhPositionContainer.E1TimeSlotInE2.State)
            {
                sbCore.Append(dsnPdhPositionContainer.E1TimeSlotInE2.Value.ToString() + ",");
            }

            // A length of 1 means only "[" is present, so with no editable slot nothing is removed
            // and the result is "[]".
            if (sbCore.Length > 1)
            {
                sbCore.Remove(sbCore.Length - 1, 1);
            }
            sbCore.Append("]");       //Post pad

            return sbCore.ToString();
        }

        /// <summary>
        /// Each Contains method returns true only for the mappings it lists. A mixed mapping such
        /// as Ds3E1 is true both here and in ContainsDs3, while E4E3E2 is false here but true for
        /// E2, E3 and E4.
        /// </summary>
        public static bool ContainsE1(DsnPdhMapping mapping)
        {
            return (mapping == DsnPdhMapping.E3E2E1
                    || mapping == DsnPdhMapping.E4E3E2E1
                    || mapping == DsnPdhMapping.E2E1
                    || mapping == DsnPdhMapping.E1
                    || mapping == DsnPdhMapping.Ds3E1
                    );
        }

        public static bool ContainsE2(DsnPdhMapping mapping)
        {
            return (mapping == DsnPdhMapping.E3E2E1
                    || mapping == DsnPdhMapping.E4E3E2E1
                    || mapping == DsnPdhMapping.E4E3E2
                    || mapping == DsnPdhMapping.E2E1
                    || mapping == DsnPdhMapping.E2
                    || mapping == DsnPdhMapping.E3E2
                    );
        }

        public static bool ContainsE3(DsnPdhMapping mapping)
        {
            return (mapping == DsnPdhMapping.E3
                    || mapping == DsnPdhMapping.E3E2
                    || mapping == DsnPdhMapping.E3E2E1
                    || mapping == DsnPdhMapping.E4E3
                    || mapping == DsnPdhMapping.E4E3E2
                    || mapping == DsnPdhMapping.E4E3E2E1
                    );
        }

        public static bool ContainsE4(DsnPdhMapping mapping)
        {
            return (mapping == DsnPdhMapping.E4
                    || mapping == DsnPdhMapping.E4E3
                    || mapping == DsnPdhMapping.E4E3E2
                    || mapping == DsnPdhMapping.E4E3E2E1
                    );
        }

        /// <summary>
        /// Ds3Ds1 is true both here and in ContainsDs3.
        /// </summary>
        public static bool ContainsDs1(DsnPdhMapping mapping)
        {
            return (mapping == DsnPdhMapping.Ds1
                    || mapping == DsnPdhMapping.Ds3Ds1
                    );
        }

        public static bool ContainsDs3(DsnPdhMapping mapping)
        {
            return (mapping == DsnPdhMapping.Ds3
                    || mapping == DsnPdhMapping.Ds3E1
                    || mapping == DsnPdhMapping.Ds3Ds1
                    );
            
        }
    }
}
