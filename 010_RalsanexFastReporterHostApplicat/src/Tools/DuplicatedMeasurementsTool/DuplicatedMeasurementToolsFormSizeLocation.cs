/*
 * Holds the duplicated measurements tool window's location and size, a reference to its
 * C1FlexGrid, and a map from column key to width, all as plain get/set properties with no checks.
 * The helper in the same folder fills it from saved settings when reading, and takes the grid,
 * size and location from it when saving.
 */
using C1.Win.C1FlexGrid;
using System.Drawing;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool
{
        public class DuplicatedMeasurementToolsFormSizeLocation
        {
            #region Members
            private C1FlexGrid grdDuplicateMeasurements;
            private Point location;
            private Size size;
            /// <summary>
            /// Starts empty rather than null, so callers can add to it at once; the setter can
            /// replace it, null included.
            /// </summary>
            private Dictionary<string, int> columnNameAndWidth = new Dictionary<string, int>();
            #endregion

            #region Properties
            public Dictionary<string, int> ColumnNameAndWidth
            {
                get { return columnNameAndWidth; }
                set { columnNameAndWidth = value; }
            }
            public C1FlexGrid GridObject
            {
                get { return grdDuplicateMeasurements; }
                set { grdDuplicateMeasurements = value; }
            }
            public Point Location
            {
                get { return location; }
                set { location = value; }
            }
            public Size Size
            {
                get { return size; }
                set { size = value; }
            }
            #endregion
            #region Constructors
            public DuplicatedMeasurementToolsFormSizeLocation()
            {

            }
            #endregion
        }
}
