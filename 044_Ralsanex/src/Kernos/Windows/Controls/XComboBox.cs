using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Combo box that, unless built with false, is a keypad navigation stop through a
    /// ComboBoxKeypadManager; when owner drawn it draws its items (and the selected one in its box) itself.
    /// </summary>
    [ToolboxItem(true)]
    public class XComboBox : ComboBox, IAvsControl, IAvsBlockingControl
    {
        private ComboBoxKeypadManager m_keypadManager;
        private AvsControlID m_avsControlID;
        private readonly AvsBlockingControl m_avsBlockingControl = new AvsBlockingControl();
        private bool m_selectedIndexNoEvent;

        public XComboBox()
            : this(true)
        {
        }

        public XComboBox(bool useKeypadManager)
        {
            if (useKeypadManager)
            {
                m_keypadManager = new ComboBoxKeypadManager(this);
            }
        }

        /// <summary>
        /// Name under which automation registers the combo box.
        /// </summary>
        public string AvsRegistrationName { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAvsControlID ControlID
        {
            get { return m_avsControlID; }
            // The cast throws InvalidCastException for another IAvsControlID type.
            set { m_avsControlID = (AvsControlID)value; }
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
        /// Trimming of the items' text, when the combo box is owner drawn.
        /// </summary>
        public StringTrimming TextTrimMode { get; set; }

        /// <summary>
        /// Height of the items of the drop-down list; zero or less is ignored.
        /// </summary>
        public int ListItemHeight
        {
            get { return ItemHeight; }
            set
            {
                if (value > 0)
                {
                    ItemHeight = value;
                }
            }
        }

        /// <summary>
        /// Selects an index (-1 clears the selection) without raising SelectedIndexChanged.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndexNoEvent
        {
            get { return SelectedIndex; }
            set
            {
                if (value < -1 || value >= Items.Count)
                {
                    throw new ArgumentOutOfRangeException("SelectedIndexNoEvent");
                }

                m_selectedIndexNoEvent = true;
                try
                {
                    SelectedIndex = value;
                }
                finally
                {
                    m_selectedIndexNoEvent = false;
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!m_selectedIndexNoEvent)
            {
                base.OnSelectedIndexChanged(e);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                using (Brush brush = new SolidBrush(e.ForeColor))
                {
                    format.Trimming = TextTrimMode;
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(GetItemText(Items[e.Index]), e.Font, brush, e.Bounds, format);
                }
            }

            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        public void Release()
        {
            m_avsBlockingControl.Release();
        }

        public void Flash()
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_keypadManager != null)
            {
                m_keypadManager.Dispose();
                m_keypadManager = null;
            }
            base.Dispose(disposing);
        }
    }
}
