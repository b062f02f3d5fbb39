using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.HostApplication.Project_Control
{
    /// <summary>
    /// Process-wide store of column layouts for the Measurement Details window, keyed by filter
    /// configuration; every caller shares the same dictionary instance.
    /// </summary>
    internal static class MeasurementsWindowSettings
    {
        /// <summary>
        /// The key is a FilterConfiguration object, so lookups depend on that type's equality; a
        /// separately built but equal-looking configuration finds the stored list only if that type
        /// defines value equality.
        /// </summary>
        public static Dictionary<FilterConfiguration, List<ColumnConfiguration>> FilterWiseColumnInfo { get; set; } =
            new Dictionary<FilterConfiguration, List<ColumnConfiguration>>();
    }

    /// <summary>
    /// Class to maintain the configurations for columns in the Measurement Details window based on the type of measurements
    /// </summary>
    [Serializable]
    public class ColumnConfiguration
    {
        /// <summary>
        /// Full constructor that records both the default and the user value for visibility, width
        /// and order, so a column can be reset to its defaults later.
        /// </summary>
        public ColumnConfiguration(String name, Boolean defaultSelected, Boolean selected, Int32 defaultWidth, Int32 width, Int32 defaultOrder, Int32 order)
        {
            this.Name = name;
            this.DefaultSelected = defaultSelected;
            this.Selected = selected;
            this.DefaultWidth = defaultWidth;
            this.Width = width;
            this.DefaultOrder = defaultOrder;
            this.Order = order;
        }

        /// <summary>
        /// Same as the full constructor but also sets IsMultiColumn, which has no setter and can
        /// only be given here.
        /// </summary>
        public ColumnConfiguration(String name, Boolean defaultSelected, Boolean selected, Int32 defaultWidth, Int32 width, Int32 defaultOrder, Int32 order, Boolean isMultiColumn)
        {
            this.Name = name;
            this.DefaultSelected = defaultSelected;
            this.Selected = selected;
            this.DefaultWidth = defaultWidth;
            this.Width = width;
            this.DefaultOrder = defaultOrder;
            this.Order = order;
            this.IsMultiColumn = isMultiColumn;
        }

        /// <summary>
        /// Sets only name, width and visibility; default values and order stay zero or false, and
        /// IsMultiColumn is always false.
        /// </summary>
        public ColumnConfiguration(String name, Int32 width, Boolean selected)
        {
            this.Name = name;
            this.Width = width;
            this.Selected = selected;
        }

        /// <summary>
        /// Leaves Width and DefaultWidth at zero, so callers using this overload must size the
        /// column elsewhere.
        /// </summary>
        public ColumnConfiguration(String name, Boolean defaultSelected, Boolean selected, Int32 defaultOrder, Int32 order)
        {
            Name = name;
            this.DefaultSelected = defaultSelected;
            this.Selected = selected;
            this.DefaultOrder = defaultOrder;
            this.Order = order;
        }
        /// <summary>
        /// Stores the default status whether this column has to be shown or not
        /// </summary>
        public Boolean DefaultSelected { get; set; }

        /// <summary>
        /// Stores the user selected value of whether this column would be shown or not
        /// </summary>
        public Boolean Selected { get; set; }

        /// <summary>
        /// Name of the new field which has to be shown as the column added in the Measurement Details window
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Stores the user selected width of the newly added column
        /// </summary>
        public Int32 Width { get; set; }

        /// <summary>
        /// Stores the value of the default width of the column as stored in the configuration
        /// </summary>
        public Int32 DefaultWidth { get; set; }

        /// <summary>
        /// Stores the order of the column with respect to the existing columns shown in the Measurement Details window
        /// </summary>
        public Int32 Order { get; set; }

        /// <summary>
        /// Stores the order of the column
        /// </summary>
        public Int32 DefaultOrder { get; set; }

        /// <summary>
        /// Returns <see cref="Boolean"/> to specify wether the column has to show multiple columns of data in sub-grid
        /// </summary>
        public Boolean IsMultiColumn { get; }
    }
}
