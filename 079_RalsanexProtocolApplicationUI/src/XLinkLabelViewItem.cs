using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Implementation of the <see cref="IClickableTextViewItem" /> interface for a <see cref="System.Windows.Forms.Label" />
    /// </summary>
    internal class XLinkLabelViewItem : ControlViewItem, IClickableTextViewItem
    {
        #region Fields

        /// <summary>
        ///  Control stored as the visual representative.
        /// </summary>
        private readonly XLinkLabel m_xLinkLabel;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="XLinkLabelViewItem"/> class with the control specified
        /// </summary>
        /// <exception cref="System.ArgumentNullException">if the control object passed in is null.</exception>
        public XLinkLabelViewItem(XLinkLabel xLinkLabel)
            : base(xLinkLabel)
        {
            Guard.ThrowIfParamNull(xLinkLabel, "xLinkLabel");

            m_xLinkLabel = xLinkLabel;
        }

        #endregion Constructors

        #region IClickableTextViewItem Implemtation

        /// <summary>
        /// Gets/sets the text of the View Item.
        /// </summary>
        public string Text
        {
            get
            {
                return m_xLinkLabel.Text;
            }
            set
            {
                m_xLinkLabel.Text = value;
            }
        }

        /// <summary>
        /// Gets/sets a value indicating whether the user input is read-only.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return m_xLinkLabel.Enabled;
            }
            set
            {
                m_xLinkLabel.Enabled = value;
            }
        }

        /// <summary>
        /// Gets/sets the click state of the text(Visited or not Visited).
        /// </summary>
        public bool TextClickState
        {
            get
            {
                return m_xLinkLabel.LinkVisited;
            }
            set
            {
                m_xLinkLabel.LinkVisited = value;
            }
        }

        /// <summary>
        /// Used for Event registering in the Derived Classes.
        /// </summary>
        public event EventHandler Click
        {
            add
            {
                m_xLinkLabel.Click += value;
            }
            remove
            {
                m_xLinkLabel.Click -= value;
            }
        }

        public void SetInputManager(ITextInputManager inputManager)
        {
            
        }

        #endregion IClickableTextViewItem Implemtation

    }
}
