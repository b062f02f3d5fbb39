using System.Windows.Forms;
using System.ComponentModel;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    /// <summary>
    /// This control is meant to be displayed in the top area of any text entry boxes
    /// It displays the information of the range, and the normal remote
    /// control keypad usage.
    /// </summary>
    public class RangeInputInformationControl : InputInformationControl
    {
        #region Constructors

        /// <summary>
        /// Initialize a new instance of the RangeInputInformationControl class
        /// </summary>
        public RangeInputInformationControl()
        {
            // InitializeComponent must run first because it creates the labels. The designer's
            // "Max:" and "Min:" texts are then replaced by the localized resource strings.
            InitializeComponent();
            this.m_lblMaximumTitle.Text = Resources.InputRangeMaximum;
            this.m_lblMinimumTitle.Text = Resources.InputRangeMinimum;
        }
        #endregion

        #region Members
        /// <summary>
        /// Required designer variable
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// This is the labe control to show the maximum value
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblMaximumValue;

        /// <summary>
        /// This label shows the minimum value
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblMinimumValue;

        /// <summary>
        /// This label shows the Maximum text. The value is being set by the UI control, ie, We set the resource
        /// since we don't really have access to the label list
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblMaximumTitle;

        /// <summary>
        /// This label shows the Minimum text.  The value is being set by the UI control, ie, We set the resource
        /// since we don't really have access to the label list
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblMinimumTitle;
        #endregion

        #region Methods
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The labels are in Controls and are
            // disposed by the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblMaximumValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblMinimumValue = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblMaximumTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblMinimumTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            // 
            // m_lblMaximumValue
            // 
            this.m_lblMaximumValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_lblMaximumValue.AvsRegistrationName = null;
            this.m_lblMaximumValue.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMaximumValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMaximumValue.ForeColor = System.Drawing.Color.White;
            this.m_lblMaximumValue.Location = new System.Drawing.Point(46, 24);
            this.m_lblMaximumValue.Name = "m_lblMaximumValue";
            this.m_lblMaximumValue.Size = new System.Drawing.Size(339, 23);
            this.m_lblMaximumValue.TabIndex = 7;
            this.m_lblMaximumValue.Text = "--";
            // 
            // m_lblMinimumValue
            // 
            this.m_lblMinimumValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_lblMinimumValue.AvsRegistrationName = null;
            this.m_lblMinimumValue.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMinimumValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMinimumValue.ForeColor = System.Drawing.Color.White;
            this.m_lblMinimumValue.Location = new System.Drawing.Point(46, 5);
            this.m_lblMinimumValue.Name = "m_lblMinimumValue";
            this.m_lblMinimumValue.Size = new System.Drawing.Size(339, 23);
            this.m_lblMinimumValue.TabIndex = 6;
            this.m_lblMinimumValue.Text = "--";
            // 
            // m_lblMaximumTitle
            // 
            this.m_lblMaximumTitle.AvsRegistrationName = null;
            this.m_lblMaximumTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMaximumTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMaximumTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblMaximumTitle.Location = new System.Drawing.Point(3, 24);
            this.m_lblMaximumTitle.Name = "m_lblMaximumTitle";
            this.m_lblMaximumTitle.Size = new System.Drawing.Size(37, 23);
            this.m_lblMaximumTitle.TabIndex = 5;
            this.m_lblMaximumTitle.Text = "Max:";
            // 
            // m_lblMinimumTitle
            // 
            this.m_lblMinimumTitle.AvsRegistrationName = null;
            this.m_lblMinimumTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMinimumTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMinimumTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblMinimumTitle.Location = new System.Drawing.Point(3, 5);
            this.m_lblMinimumTitle.Name = "m_lblMinimumTitle";
            this.m_lblMinimumTitle.Size = new System.Drawing.Size(37, 23);
            this.m_lblMinimumTitle.TabIndex = 4;
            this.m_lblMinimumTitle.Text = "Min:";
            // 
            // RangeInputInformationControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_lblMaximumValue);
            this.Controls.Add(this.m_lblMinimumValue);
            this.Controls.Add(this.m_lblMaximumTitle);
            this.Controls.Add(this.m_lblMinimumTitle);
            this.Name = "RangeInputInformationControl";
            this.Size = new System.Drawing.Size(388, 84);
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// This property is used to set the maximum value text in the range
        /// </summary>
        public string MaxValue
        {
            // Write-only: the shown text cannot be read back through this control. The label shows
            // "--" until this is set.
            set
            {
                // Shown as given, so number formatting and units are up to the caller. Maximum is
                // the lower row at y 24, below the minimum at y 5.
                this.m_lblMaximumValue.Text = value;
            }
        }

        /// <summary>
        /// This property is used to set the Minimum value text in the range
        /// </summary>
        public string MinValue
        {
            set
            {
                // The value label stretches with the control's width because it is anchored left
                // and right, while the title label keeps its fixed width of 37.
                this.m_lblMinimumValue.Text = value;
            }
        }
        #endregion
    }
}
