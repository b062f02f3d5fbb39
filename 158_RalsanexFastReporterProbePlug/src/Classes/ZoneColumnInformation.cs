using C1.Win.C1FlexGrid;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// Class that holds all the information related to a zone column in the alarms grid.
    /// </summary>
    internal sealed class ZoneColumnInformation
    {
        /// <summary>
        /// The grid that contains the columns.
        /// </summary>
        private readonly C1FlexGrid grid;

        /// <summary>
        /// The column start index (in the main alarm grid).
        /// </summary>
        private readonly int    zoneColumnStartIndex;

        /// <summary>
        /// The column end index (in the main alarm grid).
        /// </summary>
        private readonly int    zoneColumnEndIndex;

        /// <summary>
        /// Indicates if the columns should be display or not.
        /// </summary>
        private bool            zoneVisibility;

        /// <summary>
        /// Indicates if the zone status column should be displayed or not.
        /// </summary>
        private bool            zoneStatusVisibility;

        /// <summary>
        /// Indicates if the zone status column is present or not.
        /// </summary>
        private readonly bool   zoneStatusColumnPresent;

        /// <summary>
        /// Initializes a new instance of the <see cref="ZoneColumnInformation"/> class.
        /// </summary>
        /// <param name="grid">The alarm grid.</param>
        /// <param name="pZoneName">The zone name.</param>
        /// <param name="pZoneColumnStartIndex">The zone column start index.</param>
        /// <param name="pZoneColumnEndIndex">The zone column end index.</param>
        /// <param name="pZoneVisibility">The zone visibility flag.</param>
        /// <param name="pZoneStatusColumnPresent">The zone status column presence flag.</param>
        internal ZoneColumnInformation(C1FlexGrid grid, string pZoneName, int pZoneColumnStartIndex, int pZoneColumnEndIndex,
                                       bool pZoneVisibility, bool pZoneStatusColumnPresent)
        {
            this.grid                 = grid;
            ZoneName                  = pZoneName;
            zoneColumnStartIndex      = pZoneColumnStartIndex;
            zoneColumnEndIndex        = pZoneColumnEndIndex;
            zoneStatusColumnPresent   = pZoneStatusColumnPresent;
            
            // Goes through the setter, not the field, so the grid columns are hidden or shown as
            // soon as the object is built. zoneStatusVisibility is still false here, so a present
            // status column starts hidden.
            ZoneVisibility             = pZoneVisibility;
        }     

        /// <summary>
        /// Updates the zone column visibility to the specified state.
        /// </summary>
        internal bool ZoneVisibility
        {
            set
            {
                zoneVisibility = value;
                ManageColumn();
            }
        }

        /// <summary>
        /// Manages the zone alarm grid column visibility.
        /// </summary>
        private void ManageColumn()
        {
            // The range is inclusive of both ends. Indexes outside 0..Cols.Count-1 are skipped,
            // and nothing happens if start exceeds end.
            for (int current_column_index = zoneColumnStartIndex; current_column_index <= zoneColumnEndIndex; current_column_index++)
            {
                if (current_column_index >= 0)
                {
                    if (current_column_index < grid.Cols.Count)
                    {
                        grid.Cols[current_column_index].Visible = zoneVisibility;

                        // The end column doubles as the status column, so it is first set with the
                        // zone and then overridden by the status flag. It is only reached when the
                        // end index lies inside the grid.
                        if (current_column_index == zoneColumnEndIndex)
                        {
                            ManageStatusColumn();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the zone name.
        /// </summary>
        internal string ZoneName { get; }

        /// <summary>
        /// Updates the status column visibility to the specified state.
        /// </summary>
        internal bool ZoneStatusVisibility
        {
            set
            {
                zoneStatusVisibility = value;
                // Setting this while the zone is hidden only stores the value.
                ManageStatusColumn();
            }
        }

        /// <summary>
        /// Manages the status column visibility as per member zoneStatusVisibility.
        /// </summary>
        private void ManageStatusColumn()
        {
            // When the zone is hidden, the end column stays hidden whatever the status flag says.
            // The status flag is kept and applied the next time the zone is shown.
            if (zoneVisibility == true && zoneStatusColumnPresent == true)
            {
                // There is no lower bound check here, so a negative end index would reach the
                // indexer.
                if (zoneColumnEndIndex < grid.Cols.Count)
                {
                    grid.Cols[zoneColumnEndIndex].Visible = zoneStatusVisibility;
                }
            }
        }
    }
}
