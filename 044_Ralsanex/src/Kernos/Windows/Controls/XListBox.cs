using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// List box seen by automation under the ID given through ControlID; when owner drawn it draws its items
    /// itself, trimmed as TextTrimMode says.
    /// </summary>
    [ToolboxItem(true)]
    public class XListBox : ListBox, IAvsControl, IAvsBlockingControl
    {
        private readonly AvsBlockingControl m_avsBlockingControl = new AvsBlockingControl();
        private AvsControlID m_avsControlID;
        private StringTrimming m_textTrimMode = StringTrimming.None;

        /// <summary>
        /// Name under which automation registers the list box.
        /// </summary>
        public string AvsRegistrationName { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAvsControlID ControlID
        {
            get { return m_avsControlID; }
            // The cast throws InvalidCastException for another IAvsControlID type.
            set { m_avsControlID = (AvsControlID)value; }
        }

        public StringTrimming TextTrimMode
        {
            get { return m_textTrimMode; }
            set { m_textTrimMode = value; Invalidate(); }
        }

        public bool WaitForUpdate
        {
            get { return m_avsBlockingControl.WaitForUpdate; }
            set { m_avsBlockingControl.WaitForUpdate = value; }
        }

        public int WaitForUpdateTimeout
        {
            get { return m_avsBlockingControl.WaitForUpdateTimeout; }
            set { m_avsBlockingControl.WaitForUpdateTimeout = value; }
        }

        /// <summary>
        /// Raised when the user changes the selection with the mouse or the keys; a selection
        /// set by code does not raise it.
        /// </summary>
        public event System.EventHandler SelectionChangeCommitted;

        private int m_indexBeforeUserAction = -1;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_indexBeforeUserAction = SelectedIndex;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            CommitUserSelection();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            m_indexBeforeUserAction = SelectedIndex;
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            CommitUserSelection();
        }

        private void CommitUserSelection()
        {
            if (SelectedIndex != m_indexBeforeUserAction)
            {
                m_indexBeforeUserAction = SelectedIndex;
                if (SelectionChangeCommitted != null)
                {
                    SelectionChangeCommitted(this, System.EventArgs.Empty);
                }
            }
        }

        public void Release()
        {
            m_avsBlockingControl.Release();
        }

        public void Flash()
        {
            throw new System.NotSupportedException();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                using (Brush brush = new SolidBrush(e.ForeColor))
                {
                    format.Trimming = m_textTrimMode;
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(GetItemText(Items[e.Index]), e.Font, brush, e.Bounds, format);
                }
            }

            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
