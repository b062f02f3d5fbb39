/*
 * A two-valued choice of save target; SourceLocation, 0, is the default.
 */
namespace Ralsanex.FastReporter.Common.UI.Controls.Forms
{
    public enum SaveLocation
    {
        SourceLocation, 
        NewLocation
    }
}
