/*
 * Adapters that put WinForms controls behind the framework's view-item interfaces: one exposes a
 * PictureBox's image, the other drives a gradient label that shows a MAC destination-address
 * resolution state by colour and text. Each adapter keeps the control it was built with and
 * forwards reads and writes straight to it, holding no copy of its own state.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

using System.Drawing;
using Ralsanex.Protocol.Instrument.TFTestTrafficGeneratorTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// The ControlViewItem base receives the same PictureBox, so this class only needs to add the
    /// Image passthrough.
    /// </summary>
    internal class PictureBoxImageViewItem : ControlViewItem, IImageViewItem
    {
        private readonly PictureBox m_pictureBox;
        public PictureBoxImageViewItem(PictureBox pictureBox)
            : base(pictureBox)
        {
            Guard.ThrowIfParamNull(pictureBox, "pictureBox");

            m_pictureBox = pictureBox;
        }

        /// <summary>
        /// Setting Image replaces the picture shown at once, because it writes straight to the
        /// wrapped PictureBox.
        /// </summary>
        public Image Image
        {
            get { return m_pictureBox.Image; }
            set { m_pictureBox.Image = value; }
        }
    }

    internal class XGradientLabelMacResolutionViewItem : IMacResolutionViewItem
    {
        private readonly GradientLabel m_gradientLabel;

        public XGradientLabelMacResolutionViewItem(GradientLabel gradientLlabel)
        {
            Guard.ThrowIfParamNull(gradientLlabel, "label");

            m_gradientLabel = gradientLlabel;
        }

        public bool Enabled
        {
            get { return m_gradientLabel.Enabled; }
            set { m_gradientLabel.Enabled = value; }
        }

        public bool Visible
        {
            get { return m_gradientLabel.Visible; }
            set { m_gradientLabel.Visible = value; }
        }

        /// <summary>
        /// Maps each resolution state to a background and text colour pair: green for resolved,
        /// gray for idle, yellow with black text while resolving, and red for unresolved or
        /// suspended.
        /// </summary>
        public void SetBackground(StreamGenerator.MacResolvedDestAddrState macAddressState)
        {
            switch (macAddressState)
            {
                case StreamGenerator.MacResolvedDestAddrState.Resolved:
                    // Mac was already found.
                    m_gradientLabel.BackColor = Color.Green;
                    m_gradientLabel.ForeColor = Color.White;
                    break;
                case StreamGenerator.MacResolvedDestAddrState.Idle:
                    // Mac requests were idle.
                    m_gradientLabel.BackColor = Color.Gray;
                    m_gradientLabel.ForeColor = Color.White;
                    break;
                case StreamGenerator.MacResolvedDestAddrState.Resolving:
                    // In progress.
                    m_gradientLabel.BackColor = Color.Yellow;
                    m_gradientLabel.ForeColor = Color.Black;
                    break;
                // Suspended resolving falls through to Unresolved, so a paused lookup shows the
                // same red as one that found nothing.
                case StreamGenerator.MacResolvedDestAddrState.ResolvingSuspended:
                case StreamGenerator.MacResolvedDestAddrState.Unresolved:
                    // None was found.
                    m_gradientLabel.BackColor = Color.Red;
                    m_gradientLabel.ForeColor = Color.White;
                    break;
                // Any state not listed above goes to Guard.Throw instead of leaving the label's
                // colours unchanged.
                default:
                    Guard.Throw(new Exception("Unknown MacResolvedDestAddrState value."));
                    break;
            }
        }

        public void SetText(string degradableLabelText)
        {
            m_gradientLabel.Text = degradableLabelText;
        }

        public string Text
        {
            get
            {
                return m_gradientLabel.Text;
            }
            set
            {
                m_gradientLabel.Text = value;
            }
        }

        /// <summary>
        /// Forwards to the protected virtual hook so that a subclass can take over input handling;
        /// here the hook does nothing.
        /// </summary>
        public void SetInputManager(ITextInputManager inputManager)
        {
            SetTextInputManager(inputManager);
        }

        /// <summary>
        /// Reads always return true and writes are ignored, so the label can never be made editable
        /// through this interface.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return true;
            }
            set
            {
                // Nothing to do...
            }
        }

        protected virtual void SetTextInputManager(ITextInputManager inputManager)
        {
           // Nothing to do...
        }
    }


    
}
