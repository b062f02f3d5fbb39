using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>The XRLabelTextViewItem class provides a DevExpress XRLabel implementation for the ITextViewItem interface, which implies a read only implementation.</summary>
    /// <remarks>The static Report geometry information (e.g. size and location of control) cannot be changed/restored by this class (although of course the caller itself still has access to the base DevExpress control to execute e.g. common operations like hide/show).</remarks>
    internal class XRLabelTextViewItem : ITextViewItem
    {
        /// <summary>The DevExpress component that this class encapsulates.</summary>
        private readonly XRLabel m_label;

        /// <summary>Indicates whether the application specific view item is enabled or not</summary>
        private bool m_isEnabled = true;

        /// <summary>The constructor of the XRLabelTextViewItem class wraps the received DevExpress XRLabel element to support the ITextViewItem interface</summary>
        /// <param name="label">The DevExpress XRLabel element containing the read only text in the first place.</param>
        /// <exception cref="Ralsanex.Kernos.Framework.Core.GuardException">Thrown when the supplied label is null.</exception>
        public XRLabelTextViewItem(XRLabel label)
        {
            // A null label is rejected here, so every member below can use m_label without a null
            // check.
            Guard.ThrowIfParamNull(label, "label");
            m_label = label;
        }

        #region ITextViewItem Members

        /// <summary>Gets or sets the availability state of this ITextViewItem. If disabled, the state should reflect this appropriately.</summary>
        /// <remarks>A label has no concept of an enabled state. Therefore the value is just stored in this class. Nothing further is done with it.</remarks>
        public bool Enabled
        {
            // This flag is kept only in this wrapper and is never passed on to the XRLabel, so
            // toggling it does not change the printed output.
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
            // Visibility is read from and written to the wrapped XRLabel directly, so a change
            // made on the DevExpress control itself shows up here as well.
            get
            {
                return m_label.Visible;
            }
            set
            {
                m_label.Visible = value;
            }
        }

        /// <summary>Gets or sets the read-only state of this ITextViewItem. If toggled, the Enabled and Visible state of this view item can still be changed independantly.</summary>
        /// <remarks>A label is already in its READ-ONLY state by nature. The getter of this property is implemented to always return true. The setter is not implemented as it would have no meaning.</remarks>
        public bool ReadOnly
        {
            // A report label cannot be edited, so this getter always returns true.
            get
            {
                return true;
            }
            // Assignments are ignored on purpose; a caller that sets false will still read true.
            set
            {
            }
        }

        /// <summary>This method allows an application to enhance the text view item control with extra text specific functionality.</summary>
        /// <param name="inputManager">An implementation of the ITextInputManager interface.</param>
        /// <remarks>As the XRLabelTextViewItem class does not have an inlined textbox it also doesn't need a text input manager.</remarks>
        public void SetInputManager(ITextInputManager inputManager)
        {
        }

        /// <summary>Gets or sets the text to be inlined in the view item.</summary>
        public string Text
        {
            // The text is forwarded to the XRLabel without any conversion, so whatever the label
            // holds is what the caller sees.
            get
            {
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
