/*
 * Adapters that expose WinForms controls through the view-item interfaces. They cover a text item
 * over any control, a text-box variant that also forwards read-only state and a text input
 * manager, an alarm item that colors a label by status, and a boolean item over a check box. Each
 * adapter takes its control at construction, throws on null through Guard, and forwards Enabled
 * and Visible to the control. The check-box item raises StatusChanged only for state changes made
 * while it is enabled and outside its own Status setter.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    #region TextViewItems

    /// <summary>
    /// Forwards Enabled, Visible and Text to any control. Input-manager support is left to
    /// subclasses through SetTextInputManager.
    /// </summary>
    internal class TextViewItem : ITextViewItem
    {
        protected readonly Control m_textControl;

        public TextViewItem(Control textControl)
        {
            Guard.ThrowIfParamNull(textControl, "textControl");
            m_textControl = textControl;
        }

        #region ITextViewItem Members

        public bool Enabled 
        {
            get { return m_textControl.Enabled; }
            set { m_textControl.Enabled = value; } 
        }

        public bool Visible 
        {
            get { return m_textControl.Visible; }
            set { m_textControl.Visible = value; } 
        }

        public string Text
        {
            get { return m_textControl.Text; }
            set { m_textControl.Text = value;}
        }

        /// <summary>
        /// The public call goes through the protected virtual hook. In this base class the hook
        /// does nothing.
        /// </summary>
        public void SetInputManager(ITextInputManager inputManager)
        {
            SetTextInputManager(inputManager);
        }

        /// <summary>
        /// Here ReadOnly is only a stored flag and does not affect the control.
        /// XTextBoxTextViewItem overrides it to reach the text box.
        /// </summary>
        public virtual bool ReadOnly { get; set; }

        #endregion

        protected virtual void SetTextInputManager(ITextInputManager inputManager)
        {
        }
    }

    class XTextBoxTextViewItem : TextViewItem
    {
        private readonly XTextBox m_xTextBoxControl;

        public XTextBoxTextViewItem(XTextBox xTextBoxControl)
            : base(xTextBoxControl)
        {
            m_xTextBoxControl = xTextBoxControl;
        }

        #region TextViewItem Overrides

        /// <summary>
        /// The manager is assigned to the text box before OnSetTextInputManager runs. Sealing this
        /// method leaves that hook as the only extension point for subclasses.
        /// </summary>
        protected sealed override void SetTextInputManager(ITextInputManager inputManager)
        {
            m_xTextBoxControl.TextInputManager = inputManager;
            OnSetTextInputManager(inputManager);
        }

        protected virtual void OnSetTextInputManager(ITextInputManager manager)
        {
            ;
        }

        /// <summary>
        /// Reads and writes the text box's own ReadOnly, so the auto-property storage in the base
        /// is unused for this type.
        /// </summary>
        public override bool ReadOnly
        {
            get
            {
                return m_xTextBoxControl.ReadOnly;
            }
            set
            {
                m_xTextBoxControl.ReadOnly = value;
            }

        }

        #endregion
    }

    #endregion

    #region Alarm View Items

    /// <summary>
    /// Shows alarm states through the label's colors and restores the colors captured at
    /// construction for Unknown.
    /// </summary>
    internal class XLabelAlarmViewItem : IAlarmViewItem
    {
        private readonly System.Windows.Forms.Label m_label;
        private readonly System.Drawing.Color m_originalBackColor;
        private readonly System.Drawing.Color m_originalForeColor;

        public XLabelAlarmViewItem(System.Windows.Forms.Label label)
        {
            Guard.ThrowIfParamNull(label, "label");

            m_label = label;
            // The colors are captured once here, so later changes to the label's colors are not
            // what Unknown restores.
            m_originalBackColor = m_label.BackColor;
            m_originalForeColor = m_label.ForeColor;
        }

        #region IAlarmViewItem Members

        /// <summary>
        /// Each known status sets both back and fore colors. A value outside the four cases leaves
        /// the label's colors as they are.
        /// </summary>
        public void SetAlarmStatus(AlarmViewItemStatus alarmViewItemStatus)
        {
            switch (alarmViewItemStatus)
            {
                case AlarmViewItemStatus.Unknown:
                    // Unknown restores the colors captured in the constructor.
                    m_label.BackColor = m_originalBackColor;
                    m_label.ForeColor = m_originalForeColor;
                    break;
                case AlarmViewItemStatus.NoAlarm:
                    m_label.BackColor = System.Drawing.Color.FromArgb(0, 255, 0);
                    m_label.ForeColor = System.Drawing.Color.Black;
                    break;
                case AlarmViewItemStatus.Warning:
                    m_label.BackColor = System.Drawing.Color.Yellow;
                    m_label.ForeColor = System.Drawing.Color.Black;
                    break;
                case AlarmViewItemStatus.Alarm:
                    m_label.BackColor = System.Drawing.Color.Red;
                    m_label.ForeColor = System.Drawing.Color.White;
                    break;
            }
        }

        public void SetAlarmStatusText(string alarmStatusText)
        {
            m_label.Text = alarmStatusText;
        }

        /// <summary>
        /// This functionality is not supported for this control
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // Always reports true, and the setter discards any value.
                return true;
            }
            set
            {
                ;
            }
        }

        #endregion

        #region IViewItem Members

        public bool Enabled
        {
            get
            {
                return m_label.Enabled;
            }
            set
            {
                m_label.Enabled = value;
            }
        }

        public bool Visible
        {
            get
            {
                return m_label.Visible;
            }
            set
            {
                m_label.Visible = value;
            }
        }

        #endregion
    }

    #endregion

    #region Boolean View Items

    /// <summary>
    /// Adapts a check box to IBooleanViewItem, with Status mapped to Checked.
    /// </summary>
    internal class XCheckBoxBooleanViewItem : IBooleanViewItem
    {
        private readonly XCheckBox m_checkBox;

        /// <summary>
        /// True only while the Status setter runs, so the change event fired by that assignment is
        /// not passed on as StatusChanged.
        /// </summary>
        private bool m_editingCheckedState;

        public XCheckBoxBooleanViewItem(XCheckBox checkBox)
        {
            Guard.ThrowIfParamNull(checkBox, "checkBox");

            m_checkBox = checkBox;
            // The handler is attached only if the check box is already enabled. From then on the
            // Enabled setter keeps the subscription matched to the enabled state.
            if (m_checkBox.Enabled)
            {                
                m_checkBox.CheckStateChanged += m_checkBox_CheckStateChanged;
            }
        }

        #region IBooleanViewItem Members

        public bool Enabled
        {
            get
            {
                return m_checkBox.Enabled;
            }
            set
            {
                // The value is compared first so the handler is never added twice. Setting true
                // twice on an enabled box leaves one subscription.
                if (m_checkBox.Enabled != value)
                {
                    m_checkBox.Enabled = value;

                    if (value)
                    {                        
                        m_checkBox.CheckStateChanged += m_checkBox_CheckStateChanged;
                    }
                    else
                    {
                        m_checkBox.CheckStateChanged -= m_checkBox_CheckStateChanged;
                    }
                }
            }
        }

        public bool Visible
        {
            get
            {
                return m_checkBox.Visible;
            }
            set
            {
                m_checkBox.Visible = value;
            }
        }

        public bool Status
        {
            get
            {
                return m_checkBox.Checked;
            }
            set
            {
                // For example, with the box unchecked, Status=true makes the check box raise
                // CheckStateChanged during the assignment. The handler sees the flag set and
                // raises no StatusChanged.
                m_editingCheckedState = true;
                m_checkBox.Checked = value;
                m_editingCheckedState = false;
            }
        }

        /// <summary>
        /// Status text is accepted and ignored by this item.
        /// </summary>
        public void SetStatusText(string statusText)
        {
        }

        public event EventHandler StatusChanged;

        #endregion

        private void m_checkBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (!m_editingCheckedState && (StatusChanged != null))
            {
                // The event is passed on with the check box as sender, not this item.
                StatusChanged(sender, e);
            }
        }
    }
    #endregion
}
