using System.Drawing;

namespace Ralsanex.Kernos.UI.Automation
{
    /// <summary>
    /// Represents the LED control
    /// </summary>
   public interface IAvsLed : IAvsControl
    {
        /// <summary>
        /// The colour currently shown by the LED.
        /// </summary>
        Color Color
        {
            get;
        }
    }
}
