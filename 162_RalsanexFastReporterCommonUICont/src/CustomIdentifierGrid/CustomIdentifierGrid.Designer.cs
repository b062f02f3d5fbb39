namespace Ralsanex.FastReporter.Common.UI.Controls.CustomIdentifierGrid
{
    /// <summary>
    /// The designer fields that InitializeComponent (CustomIdentifierGrid.EditUndoAndInitializeComponent.cs) fills.
    /// </summary>
    public partial class CustomIdentifierGrid
    {
        private System.ComponentModel.IContainer components = null;

        private ExtendedGrid grdCustomId;
    }
}
