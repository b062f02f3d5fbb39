/*
 * Maps each RowGroup value to its localized display label taken from the project resources.
 * Several groups share one label, and any group without a case returns an empty string instead of
 * throwing.
 */
namespace Ralsanex.Oltsx.Thresholds
{
    #region public static class RowGroupExtensions

    /// <summary>
    /// RowGroup extensions.
    /// </summary>
    public static class RowGroupExtensions
    {
        /// <summary>
        /// Gets display text for the specified group.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns>Text.</returns>
        public static string GetText(this RowGroup group)
        {
            switch (group)
            {
                case RowGroup.AvgLinkLoss:
                    return Properties.Resources.AvgLoss;
                case RowGroup.WorstLinkLoss:
                    return Properties.Resources.WorstLoss;
                case RowGroup.UnidirLinkLoss:
                // Unidirectional and normal link loss share the Loss label, and ManualLoss below
                // returns the same text.
                case RowGroup.LinkLoss:
                    return Properties.Resources.Loss;
                case RowGroup.LinkORL:
                // Link and manual ORL both show the ORL label, while the ORL reference and ORL
                // sensitivity groups have labels of their own.
                case RowGroup.ManualORL:
                    return Properties.Resources.ORL;
                case RowGroup.Reference:
                    return Properties.Resources.Reference;
                case RowGroup.TcVerif:
                    return Properties.Resources.TcVerif;
                case RowGroup.ManualLoss:
                    return Properties.Resources.Loss;
                case RowGroup.ManualPower:
                    return Properties.Resources.Power;
                case RowGroup.ManualReferencePower:
                    // Manual reference power reuses the general Reference label rather than a
                    // power-specific one.
                    return Properties.Resources.Reference;
                case RowGroup.LinkORLReference:
                    return Properties.Resources.ORLReference;
                case RowGroup.ManualORLSensitivity:
                    return Properties.Resources.OrlSensitivity;
                default:
                    // Callers get an empty string for groups not listed above.
                    return string.Empty;
            }
        }
    }

    #endregion public static class RowGroupExtensions
}
