using Ralsanex.Kernos.UI.Framework;
using System.Drawing;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A start stop sidebar item configuration object..
    /// </summary>
    public class StartStopButtonSideBarItemConfiguration : SideBarItemConfiguration
    {
        /// <summary>
        /// Gets or sets the size of the button.
        /// </summary>
        /// <value>The size of the button.</value>
        public StartButtonSize ButtonSize { get; set; }

        /// <summary>
        /// Gets or sets the button style.
        /// </summary>
        /// <value>The button style.</value>
        public StartButtonStyle ButtonStyle { get; set; }


        /// <summary>
        /// Gets or sets the button transition mode.
        /// </summary>
        /// <value>The button transition mode.</value>
        public StartButtonTransitionMode ButtonTransitionMode { get; set; }


        /// <summary>
        /// Gets or sets the color of the start button back.
        /// </summary>
        /// <value>The color of the start button back.</value>
        public Color StartButtonBackColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the start button fore.
        /// </summary>
        /// <value>The color of the start button fore.</value>
        public Color StartButtonForeColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the stop button back.
        /// </summary>
        /// <value>The color of the stop button back.</value>
        public Color StopButtonBackColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the stop button fore.
        /// </summary>
        /// <value>The color of the stop button fore.</value>
        public Color StopButtonForeColor { get; set; }



    }
}
