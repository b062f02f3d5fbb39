namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Raised when an element of an XComboButton drop-down is clicked.
    /// </summary>
    public delegate void ComboButtonDropDownElementClickEventHandler(IXComboButtonDropDownElement xComboButtonDropDownElement);
}
