using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Check box registered with automation under AvsRegistrationName. Unless built with false,
    /// a CheckBoxKeypadManager makes it a keypad navigation stop. With PaintSelection it draws a
    /// selection frame while it has the focus.
    /// </summary>
    [ToolboxItem(true)]
    public class XCheckBox : CheckBox, IAvsControl, ISelectionPainter
    {
        private CheckBoxKeypadManager m_keypadManager;
        private string m_avsRegistrationName;
        private bool m_paintSelection;

        public XCheckBox()
            : this(true)
        {
        }

        public XCheckBox(bool useKeypadManager)
        {
            if (useKeypadManager)
            {
                m_keypadManager = new CheckBoxKeypadManager(this);
            }
        }

        private AvsControlID m_avsControlID;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAvsControlID ControlID
        {
            get { return m_avsControlID; }
            // The cast throws InvalidCastException for another IAvsControlID type.
            set { m_avsControlID = (AvsControlID)value; }
        }

        public void Flash()
        {
            throw new NotSupportedException();
        }

        public string AvsRegistrationName
        {
            get { return m_avsRegistrationName; }
            set { m_avsRegistrationName = value; }
        }

        public bool PaintSelection
        {
            get { return m_paintSelection; }
            set { m_paintSelection = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_paintSelection && Focused)
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle);
            }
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
