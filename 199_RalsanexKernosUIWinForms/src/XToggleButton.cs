using System;
using System.ComponentModel;
using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Custom toggle button.
    /// </summary>
    public class XToggleButton : XButton
    {

        /// <summary>
        /// Whether the button is toggled.
        /// </summary>
        private bool isToggled;
        /// <summary>
        /// color of the toggled background.
        /// </summary>
        private Color activatedBackgroundColor = RalsanexColors.CompactLightSelectedBack;
        /// <summary>
        /// color of the disabled background.
        /// </summary>
        private Color disabledBackgroundColor = RalsanexColors.WindowBack;
        /// <summary>
        /// component property
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="XToggleButton"/> class.
        /// </summary>
        public XToggleButton()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is toggled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is toggled; otherwise, <c>false</c>.
        /// </value>
        public bool IsToggled
        {
            get
            {
                return isToggled;
            }
            set
            {
                if (isToggled != value)
                {
                    isToggled = value;
                    // Recolours only on an actual change.
                    ChangeButtonColor();
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the toggled background.
        /// </summary>
        /// <value>
        /// The color of the toggled background.
        /// </value>
        public Color ActivatedBackgroundColor
        {
            get { return activatedBackgroundColor; }
            set 
            { 
                activatedBackgroundColor = value;
                // Recolours at once, whatever the toggle state.
                ChangeButtonColor();
            }
        }

        /// <summary>
        /// Gets or sets the color of the not toggled background.
        /// </summary>
        /// <value>
        /// The color of the not toggled background.
        /// </value>
        public Color DisabledBackgroundColor
        {
            get { return disabledBackgroundColor; }
            set 
            { 
                disabledBackgroundColor = value;
                ChangeButtonColor();
            }
        }

        /// <summary>
        /// Raises the <see cref="E:Click" /> event.
        /// Sets the toggle color.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnClick(EventArgs e)
        {
            // Toggles before base so Click handlers see the new state.
            IsToggled = !IsToggled;
            base.OnClick(e);
        }

        /// <summary>
        /// Sets the background color of the button to correct value depending on the IsToggled flag.
        /// </summary>
        private void ChangeButtonColor()
        {
            if (isToggled)
            {
                this.BackColor = activatedBackgroundColor;
            }
            else
            {
                // The "disabled" colour is the untoggled colour and is unrelated to Enabled.
                this.BackColor = disabledBackgroundColor;
            }
            // Refresh repaints right away rather than waiting for the next paint.
            this.Refresh();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Method created by the windows form designer. Creates the components container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
