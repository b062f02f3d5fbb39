namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// How many measurements a grid lets the user edit together (BaseGrid.AllowedMeasurementEdit), for grids that edit
    /// no measurement column at all, such as the FIP plug-in's (158) read-only summary grids.
    /// </summary>
    public static class EditGridColumns
    {
        public const int None = 0;
    }
}
