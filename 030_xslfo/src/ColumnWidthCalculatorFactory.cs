/*
 * Chooses the column width strategy for a table from property 210 and the widths declared on its
 * table-column elements. The value fixed, or a non-empty column list in which every column
 * specifies property 203, leads to the fixed-width path; anything else gives
 * AutoColumnWidthCalculator.
 */
using torbera.logging;

internal class ColumnWidthCalculatorFactory
{
    /// <summary>
    /// Private constructor, so the factory is used only through its static method.
    /// </summary>
    private ColumnWidthCalculatorFactory()
    {
    }

    public static ColumnWidthCalculator CreateCalculator(TableBlock table)
    {
        xslfo.properties.Property attrTableLayout = table.getProperty(210);
        string s = attrTableLayout.getString(table);
        bool allHaveWidth = false;
        VisitableList columns = table.getColumns();
        if ("fixed".Equals(s))
        {
            allHaveWidth = true;
        }
        else
        {
            if (columns != null && columns.Count > 0)
            {
                allHaveWidth = true;
                foreach (TableColumnArea column in columns)
                {
                    if (!column.isPropertySpecified(203))
                    {
                        allHaveWidth = false;
                        break;
                    }
                }
            }
        }

        if (allHaveWidth)
        {
            // Reached with fixed layout and no table-column elements; widths are then split
            // equally.
            if (columns == null || columns.Count == 0)
            {
                return new EqualColumnWidthCalculator();
            }

            bool allSpecified = true;
            bool someSpecified = false;
            foreach (TableColumnArea column in columns)
            {
                if (column.isPropertySpecified(203))
                {
                    someSpecified = true;
                }
                else
                {
                    allSpecified = false;
                }
            }

            // Every column specifies a width, so widths come from FixedColumnWidthCalculator.
            if (allSpecified)
            {
                return new FixedColumnWidthCalculator();
            }
            else if (someSpecified && !allSpecified)
            {
                Logger.getLogger().info("problem with table from " + table.getSourceLocation() + " some but not all table columns have a width, using automatic layout"
                );
                columns.Clear();
                return new EqualColumnWidthCalculator();
            }
            else
            {
                return new EqualColumnWidthCalculator();
            }
        }
        else
        {
            // This only warns: columns whose width string starts with proportional-column-width
            // are still passed to automatic layout.
            if (columns != null && columns.Count > 0)
            {
                foreach (TableColumnArea column in columns)
                {
                    if (column.isPropertySpecified(203))
                    {
                        string widthString = column.getProperty(203).getString(column);
                        if (widthString != null && widthString.StartsWith("proportional-column-width"))
                        {
                            Logger.getLogger().warning("error on fo:table-column from " + column.getSourceLocation() + " proportional-column-width can only be used if table-layout='fixed'"
                            );
                        }
                    }
                }
            }

            return new AutoColumnWidthCalculator();
        }
    }
}
