using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Which application button is enabled: virtual keyboard or information.
    /// </summary>
    public enum ApplicationButtonsMode
    {
        VirtualKeyboardButtonEnabled,
        InformationButtonEnabled,
        // Both the application's information button and the virtual keyboard button.
        ApplicationAndKeyboardIcons,
    }
}
