namespace Ralsanex.Kernos.ControlPanels.OptionsActivation
{
    /// <summary>
    /// The owner-drawn list box of the control panel; the form draws its items (DrawItem).
    /// </summary>
    public class ControlPanelListbox : System.Windows.Forms.ListBox
    {
    }
}
