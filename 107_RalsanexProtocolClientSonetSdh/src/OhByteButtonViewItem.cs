using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.SonetSdhTypes;
using Ralsanex.Protocol.Application.ModelServices;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// OH Byte Button View item class
    /// This is a common component of all button views.
    /// </summary>
    internal class OhByteButtonViewItem : IOhByteButtonViewItem
    {
        #region properties
        GridValueButton GridValueButton
        {
            get;
            set;
        }
        #endregion

        #region "Constructor"


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">GridValueButton</param>
        public OhByteButtonViewItem(GridValueButton control)
        {
            Guard.ThrowIfParamNull(control, "control");

            GridValueButton = control;
            // The item subscribes once per construction and never unsubscribes, so its lifetime
            // follows the button's.
            GridValueButton.Click += OHByteButton_Click;
        }
        #endregion

        #region IOhByteButtonViewItem interface

        /// <summary>
        /// Returns and sets whether the control is enabled or not
        /// </summary>
        public bool Enabled
        {
            get { return GridValueButton.Enabled; }
            set { GridValueButton.Enabled = value; }
        }

        /// <summary>
        /// Returns and sets the visibility of the control
        /// </summary>
        public bool Visible
        {
            get { return GridValueButton.Visible; }
            set { GridValueButton.Visible = value; }
        }

        /// <summary>
        /// Returns and sets the top text showing the OH bytes in the UI.
        /// </summary>
        public string ByteName
        {
            get
            {
                // The button's top text doubles as the byte name, which the presenters read back
                // as the detail title and keypad caption.
                return GridValueButton.TopText;
            }
            set
            {
                GridValueButton.TopText = value;
            }
        }

        /// <summary>
        /// Sets the value of the OH byte
        /// </summary>
        public string ByteValue
        {
            set
            {
                GridValueButton.BottomText = value;
            }
        }

        /// <summary>
        /// Event encapsulating our OH Byte button click event
        /// </summary>
        public event EventHandler Click;
        #endregion

        #region EventHandler - virtual function
        
        /// <summary>
        /// Sets the text input manager to this contrl
        /// </summary>
        /// <param name="textInputManager">Text input manager</param>
        public void SetTextInputManager(ITextInputManager textInputManager)
        {
            GridValueButton.TextInputManager = textInputManager;
        }

        /// <summary>
        /// OHByteButton Click Event Handler
        /// 
        /// Forwards the click of the button to the subscribers of Click
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgument</param>
        private void OHByteButton_Click(object sender, EventArgs e)
        {
            // Raises nothing when there are no subscribers; the original sender is passed through,
            // not this item.
            if (Click != null)
            {
                Click(sender, e);
            }
        }
        #endregion
    }
}
