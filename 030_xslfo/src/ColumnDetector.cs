/*
 * Visits formatting objects and sets a flag, never cleared, once one reads property 138 as
 * "column"; HasColumns returns that flag.
 */
using torbera.logging;

/// <summary> This Visitor searches for a multi-column element.</summary>
class ColumnDetector : IVisitor
{
    public void visit(FormattingObject target)
    {
        if (target == null)
        {
            return ;
        }
        // Split objects with no continuation are ignored entirely.
        if (target.hasBeenSplit() && !target.hasContinuation())
        {
            return ;
        }
        string element = target.getProperty(138).getString(target);
        if ("column".Equals(element))
        {
            hasMultiColumn = true;
        }
    }
    public bool HasColumns()
    {
        return hasMultiColumn;
    }
    private bool hasMultiColumn;
}
