using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Implementation of the ITableRowColumnViewItem to access the XListViewSubItem from Ralsanex Kernos base class library.
    /// </summary>
    internal sealed class XListViewSubItemViewITem : ITableRowColumnViewItem
    {
        /// <summary>
        /// The private instance of XListViewSubItem.
        /// </summary>
        private readonly XListViewSubItem m_listViewSubItem;

        #region Constructor

        /// <summary>
        /// Instance constructor
        /// </summary>
        /// <remarks>
        /// Validates the parameter and assigns to the private instance variable
        /// </remarks>
        public XListViewSubItemViewITem(XListViewSubItem listViewSubItem)
        {
            // Type validation for listViewSubItem
            Guard.ThrowIfParamNull(listViewSubItem, "listViewSubItem");

            //Assign to the private variable
            this.m_listViewSubItem = listViewSubItem;
        }
        #endregion

        #region IViewItem interface memebrs

        /// <summary>
        /// Member from IViewItem.
        /// </summary>
        /// <remarks>This property must be set the same as the parent XListViewItem</remarks>
        public bool Enabled
        {
            // Reading or writing Enabled always throws NotSupportedException; set it on the parent
            // XListViewItem instead.
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Member from IViewItem.
        /// </summary>
        /// <remarks>This property must be set the same as the parent XListViewItem</remarks>
        public bool Visible
        {
            // Reading or writing Visible always throws NotSupportedException; set it on the parent
            // XListViewItem instead.
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        #endregion

        #region ITableRowColumnViewItem interface members

        /// <summary>
        /// Member from ITableRowColumnViewItem.
        /// </summary>
        public string Text
        {
            get { return this.m_listViewSubItem.Text; }
            set { this.m_listViewSubItem.Text = value; }
        }

        /// <summary>
        /// Member from ITableRowColumnViewItem.
        /// </summary>
        public Image Icon
        {
            get { return this.m_listViewSubItem.Icon; }
            set {
                // Every icon assignment also forces left alignment, so any alignment set earlier
                // on the sub item is overwritten.
                this.m_listViewSubItem.Icon = value;
                this.m_listViewSubItem.IconHorizontalAlignment = HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Member from ITableRowColumnViewItem.
        /// </summary>
        public Color BackColor
        {
            get { return this.m_listViewSubItem.BackColor; }
            set { this.m_listViewSubItem.BackColor = value; }
        }

        /// <summary>
        /// Member from ITableRowColumnViewItem.
        /// </summary>
        public Color ForeColor
        {
            get { return this.m_listViewSubItem.ForeColor; }
            set { this.m_listViewSubItem.ForeColor = value; }
        }

        /// <summary>
        /// Member from ITableRowColumnViewItem.
        /// </summary>
        /// <remarks>Font property cannot be changed for the seubitem</remarks>
        public Font Font
        {
            // Read only: this wrapper offers no way to change the sub item font.
            get { return this.m_listViewSubItem.Font; }
        }
        #endregion
    }
}
