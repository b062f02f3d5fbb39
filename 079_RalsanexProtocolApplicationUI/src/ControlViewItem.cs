using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Base implementation of the <see cref="IViewItem"/> interface for controls held by a Form or UserControl.
    /// </summary>
    internal class ControlViewItem : IViewItem
    {
        #region --Fields--

        /// <summary>
        ///  Control stored as the visual representative.
        /// </summary>
        private readonly Control m_control;

        #endregion --Fields--

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="ControlViewItem"/> class with the control specified
        /// </summary>
        /// <exception cref="System.ArgumentNullException">if the control object passed in is null.</exception>
        public ControlViewItem(Control control)
        {
            Guard.ThrowIfParamNull(control, "control");

            m_control = control;
        }

        #endregion Constructors

        #region IViewItem Implementation

        /// <summary>
        /// Returns/sets whether the view item (and its associated control) should appear enabled or disabled (grayed out) to the user.
        /// </summary>
        bool IViewItem.Enabled
        {
            get
            {
                return m_control.Enabled;
            }
            set
            {
                if (m_control.Enabled != value)
                {
                    m_control.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Returns/sets whether the view item (and its associated control) should be visible to the user.
        /// </summary>
        bool IViewItem.Visible
        {
            get
            {
                return m_control.Visible;
            }
            set
            {
                if (m_control.Visible != value)
                {
                    m_control.Visible = value;
                }
            }
        }

        #endregion IViewItem Implementation
    }
}
