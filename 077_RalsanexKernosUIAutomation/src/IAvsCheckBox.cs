namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// A check box seen by automation: a toggle control that registers itself.
    /// </summary>
    public interface IAvsCheckBox : IAvsToggleControl, IAvsControlRegistrationEntry
    {
    }
}
