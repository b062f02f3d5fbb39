using DevExpress.XtraPrinting;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>The LabelBrickTextViewItem class provides a DevExpress LabelBrick implementation for the ITextViewItem interface, which implies a read only implementation.</summary>
    internal class LabelBrickTextViewItem : ITextViewItem
    {
        /// <summary>The DevExpress component that this class encapsulates.</summary>
        private readonly LabelBrick m_label;

        /// <summary>Indicates whether the application specific view item is enabled or not</summary>
        private bool m_isEnabled = true;

        /// <summary>Indicates whether the application specific view item is visible or not.</summary>
        private bool m_visible = true;

        /// <summary>The constructor of the LabelBrickTextViewItem class wraps the received DevExpress LabelBrick element to support the ITextViewItem interface</summary>
        /// <param name="label">The DevExpress LabelBrick element containing the read only text in the first place.</param>
        /// <exception cref="Ralsanex.Kernos.Framework.Core.GuardException">Thrown when the supplied label is null.</exception>
        public LabelBrickTextViewItem(LabelBrick label)
        {
            // A null brick is rejected here, so Text can use m_label without a check.
            Guard.ThrowIfParamNull(label, "label");
            m_label = label;
        }

        #region ITextViewItem Members

        /// <summary>Gets or sets the availability state of this ITextViewItem. If disabled, the state should reflect this appropriately.</summary>
        /// <remarks>A label has no concept of an enabled state. Therefore the value is just stored in this class. Nothing further is done with it.</remarks>
        public bool Enabled
        {
            // This flag is only stored in the wrapper and has no effect on the LabelBrick.
            get
            {
                return m_isEnabled;
            }
            set
            {
                m_isEnabled = value;
            }
        }

        /// <summary>Gets or sets the visibility state of this ITextViewItem. If toggled, the Enabled state follows this one but can be disabled explicitly.</summary>
        public bool Visible
        {
            // Unlike the XRLabel adapter, visibility is kept only in this wrapper and is not
            // passed to the brick, so setting it does not hide the printed text.
            get
            {
                return m_visible;
            }
            set
            {
                m_visible = value;
            }
        }

        /// <summary>Gets or sets the read-only state of this ITextViewItem. If toggled, the Enabled and Visible state of this view item can still be changed independantly.</summary>
        /// <remarks>A label is already in its READ-ONLY state by nature. The getter of this property is implemented to always return true. The setter is not implemented as it would have no meaning.</remarks>
        public bool ReadOnly
        {
            // A brick label cannot be edited, so this getter always returns true and the setter
            // discards the value.
            get
            {
                return true;
            }
            set
            {
                //dummy no-op implementation.
            }
        }

        /// <summary>This method allows an application to enhance the text view item control with extra text specific functionality.</summary>
        /// <param name="inputManager">An implementation of the ITextInputManager interface.</param>
        /// <remarks>As the LabelBrickTextViewItem class does not have an inlined textbox it also doesn't need a text input manager.</remarks>
        public void SetInputManager(ITextInputManager inputManager)
        {
            //dummy no-op implementation
        }

        /// <summary>Gets or sets the text to be inlined in the view item.</summary>
        public string Text
        {
            get
            {
                // The text is forwarded to the LabelBrick unchanged, in both directions.
                return m_label.Text;
            }
            set
            {
                m_label.Text = value;
            }
        }

        #endregion
    }
}
