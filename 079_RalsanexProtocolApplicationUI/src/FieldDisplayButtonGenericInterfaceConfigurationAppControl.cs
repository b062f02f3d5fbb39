/*
 * A configuration row with a check box, a caption label, a read-only multi-line text box and a
 * button, laid out left to right. The base class drives it: it asks for the caption width, calls
 * the wrap hook to build view items around the three controls through the UI factory, and calls
 * the reposition hook with the left edge for the value controls. The view item properties are null
 * until the controls are wrapped and again after they are unwrapped.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    public sealed class FieldDisplayButtonGenericInterfaceConfigurationAppControl : GenericInterfaceConfigurationAppControl
    {
        private XCheckBox m_checkBox;
        private XTextBox m_txt;
        private XButton m_button;
        private ITextViewItem m_textViewItem;
        private IButtonViewItem m_buttonViewItem;
        private IBooleanViewItem m_checkBoxTextViewItem;

        #region Definition Section
        private void InitializeComponent()
        {
            this.m_button = new XButton();
            this.m_txt = new XTextBox();
            this.m_checkBox = new XCheckBox();
            this.SuspendLayout();
            //
            // m_button
            //
            this.m_button.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_button.AnimationFrameDuration = 100;
            this.m_button.AnimationOnClick = false;
            this.m_button.AvsRegistrationName = null;
            this.m_button.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_button.Location = new System.Drawing.Point(275, 0);
            this.m_button.Name = "m_button";
            this.m_button.NumberOfAnimationFrames = 10;
            this.m_button.RepeatKeyboardClick = false;
            this.m_button.RepeatMouseClick = false;
            this.m_button.Size = new System.Drawing.Size(58, 48);
            this.m_button.TabIndex = 2;
            //
            // m_txt
            //
            this.m_txt.AvsRegistrationName = null;
            this.m_txt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_txt.Location = new System.Drawing.Point(150, 0);
            this.m_txt.MinimumSize = new System.Drawing.Size(95, 48);
            this.m_txt.Multiline = true;
            this.m_txt.Name = "m_txt";
            this.m_txt.ReadOnly = true;
            this.m_txt.Size = new System.Drawing.Size(110, 48);
            this.m_txt.TabIndex = 1;
            this.m_txt.TextInputManager = null;
            //
            // m_checkBox
            //
            this.m_checkBox.AvsRegistrationName = null;
            this.m_checkBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_checkBox.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_checkBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_checkBox.Location = new System.Drawing.Point(0, 0);
            this.m_checkBox.Name = "m_checkBox";
            this.m_checkBox.PaintSelection = false;
            this.m_checkBox.Size = new System.Drawing.Size(24, 24);
            this.m_checkBox.TabIndex = 1;
            this.m_checkBox.UseVisualStyleBackColor = false;
            //
            // FieldDisplayButtonGenericInterfaceConfigurationAppControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoSize = false;
            this.Controls.Add(this.m_txt);
            this.Controls.Add(this.m_button);
            this.Controls.Add(this.m_checkBox);
            this.Name = "FieldDisplayButtonGenericInterfaceConfigurationAppControl";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.Size = new System.Drawing.Size(280, 48);
            this.Controls.SetChildIndex(this.m_checkBox, 0);
            this.Controls.SetChildIndex(this.m_button, 0);
            this.Controls.SetChildIndex(this.m_txt, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Definition Section

        #region Constructor Section
        // Constructor
        public FieldDisplayButtonGenericInterfaceConfigurationAppControl()
            : base()
        {
            InitializeComponent();
            // Moves the base label to start at the check box's right edge, so the check box sits
            // in front of the caption.
            base.Label.Left = m_checkBox.Right;
        }
        #endregion Constructor Section

        #region Public Property Section
        public ITextViewItem TextViewItem
        {
            get
            {
                return m_textViewItem;
            }
        }

        public IBooleanViewItem CheckBoxTextViewItem
        {
            get
            {
                return m_checkBoxTextViewItem;
            }
        }

        public IButtonViewItem ButtonViewItem
        {
            get
            {
                return m_buttonViewItem;
            }
        }

        public string ButtonCaption
        {
            set
            {
                m_button.Text = value;
            }
        }
        #endregion Public Property Section

        #region "GenericInterfaceConfigurationAppControl" Protected Members Section
        /// <summary>
        /// Counts the check box as part of the caption area, because the label starts after it.
        /// </summary>
        protected override int GetCaptionWidth()
        {
            return Label.Width + m_checkBox.Width;
        }

        protected override void OnBaseWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            m_textViewItem = applicationUIFactory.CreateXTextViewItem(m_txt);
            m_buttonViewItem = applicationUIFactory.CreateXButtonButtonViewItem(m_button);
            m_checkBoxTextViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_checkBox);
        }

        protected override void OnBaseUnwrapControlsFromViewItems()
        {
            m_textViewItem = null;
            m_buttonViewItem = null;
            m_checkBoxTextViewItem = null;
        }

        /// <summary>
        /// For example, with leftPosition 150, a 110-wide text box and a right margin of 3, the
        /// button goes to 263 and the returned right edge is 321.
        /// </summary>
        protected override int OnRepositionControl(int leftPosition)
        {
            Label.Left = m_checkBox.Right;

            m_txt.Left = leftPosition;

            m_button.Left = m_txt.Right + m_txt.Margin.Right;

            return m_button.Right;
        }
        #endregion "GenericInterfaceConfigurationAppControl" Protected Members Section
    }
}
