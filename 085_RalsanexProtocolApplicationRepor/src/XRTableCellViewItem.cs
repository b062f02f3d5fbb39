/*
 * Exposes one XRTableCell as a table column view item. Text, visibility and colours pass straight
 * through to the cell, while Enabled throws NotSupportedException. The icon is not a cell property
 * but an XRPictureBox among the cell's child controls. TryGetPictureBox finds that box, and the
 * Icon setter creates one when a non-null image is set.
 */
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Report
{
    internal sealed class XRTableCellViewItem : ITableRowColumnViewItem
    {
        private readonly XRTableCell m_tableColumn;

        public XRTableCellViewItem(XRTableCell tableColumn)
        {
            // The cell is required, since every member reads or writes it directly and the item
            // keeps no state of its own.
            Guard.ThrowIfParamNull(tableColumn, "tableColumn");

            m_tableColumn = tableColumn;
        }

        #region ITableRowColumnViewItem Members

        /// <summary>Throws NotSupportedException</summary>
        public bool Enabled
        {
            // Both reading and writing Enabled throw, so callers must not use it on table cells.
            get
            {
                throw new System.NotSupportedException();
            }

            set
            {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>Gets or sets the visibility state of this view item. If toggled, the Enabled state follows this one but can be disabled explicitly.</summary>
        public bool Visible
        {
            get
            {
                return m_tableColumn.Visible;
            }
            set
            {
                m_tableColumn.Visible = value;
            }
        }

        /// <summary>Gets or sets the text to be inlined in the view item.</summary>
        public string Text
        {
            get
            {
                return m_tableColumn.Text;
            }
            set
            {
                m_tableColumn.Text = value;
            }
        }

        /// <summary>Gets the icon to be shown in this IColumnedViewItem.</summary>
        public System.Drawing.Image Icon
        {
            get
            {
                XRPictureBox result;
                // A cell without a picture box has no icon, so null comes back instead of an
                // exception.
                if (!TryGetPictureBox(out result)) return null;

                return result.Image;
            }

            set
            {
                XRPictureBox result;
                // An existing picture box is reused, even to set a null image, so the box stays in
                // the cell. A new box is added only for a non-null image, so clearing the icon of
                // an empty cell adds no control.
                var pictureBoxHasBeenFound = TryGetPictureBox(out result);
                if (pictureBoxHasBeenFound)
                {
                    result.Image = value;
                    return;
                }

                if (value != null)
                {
                    result = new XRPictureBox {Image = value};
                    m_tableColumn.Controls.Add(result);
                }
            }
        }

        /// <summary>
        /// Finds the first XRPictureBox among the cell's direct child controls and ignores any
        /// later ones. The out parameter is assigned on every path and is null when none is found.
        /// </summary>
        private bool TryGetPictureBox(out XRPictureBox pictureBox)
        {
            foreach (var control in m_tableColumn.Controls)
            {
                if ((pictureBox = control as XRPictureBox) != null) return true;
            }
            pictureBox = null;
            return false;
        }

        public Color BackColor
        {
            get
            {
                return m_tableColumn.BackColor;
            }
            set
            {
                m_tableColumn.BackColor = value;
            }
        }

        public Color ForeColor
        {
            get
            {
                return m_tableColumn.ForeColor;
            }
            set
            {
                m_tableColumn.ForeColor = value;
            }
        }

        /// <summary>
        /// Read only: the font comes from the cell and cannot be changed through this item.
        /// </summary>
        public System.Drawing.Font Font
        {
            get
            {
                return m_tableColumn.Font;
            }    
        }
        #endregion
    }
}
