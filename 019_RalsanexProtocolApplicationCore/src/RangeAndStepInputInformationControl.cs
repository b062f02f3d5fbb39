/*
 * Displays the allowed range and step for a text input as a grid of white-on-black labels. Titles
 * are filled from localized resources after the designer layout is built, and the min, max and
 * step values are pushed in as preformatted strings through write-only properties. The step row
 * starts hidden and shows only when a caller sets StepIsVisible to true.
 */
using System;
using System.ComponentModel;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core.Properties;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides a input Information user control to select item in VKB
    /// </summary>
    public class RangeAndStepInputInformationControl : InputInformationControl, IRangeAndStepInputInformationControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;


        /// <summary>
        /// Contains the string as value of step
        /// </summary>
        private Kernos.Windows.Controls.XLabel m_lblStepValue;

        /// <summary>
        /// Hidden and shown together with m_lblStepValue, so the step title never appears without
        /// its value.
        /// </summary>
        private Kernos.Windows.Controls.XLabel m_lblStepTitle;

        private Kernos.Windows.Controls.XLabel m_lblMaximumValue;

        private Kernos.Windows.Controls.XLabel m_lblMinimumValue;

        private Kernos.Windows.Controls.XLabel m_lblMaximumTitle;

        private Kernos.Windows.Controls.XLabel m_lblMinimumTitle;


        /// <summary>
        /// Gets or sets a value indicating whether step field is visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if [step is visible]; otherwise, <c>false</c>.
        /// </value>
        public bool StepIsVisible
        {
            // Write-only, so the current visibility cannot be read back through this property.
            set
            {
                m_lblStepTitle.Visible = value;
                m_lblStepValue.Visible = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeAndStepInputInformationControl" /> class.
        /// </summary>
        public RangeAndStepInputInformationControl()
        {
            // Must run first, because the labels used below are created inside
            // InitializeComponent.
            InitializeComponent();
            // The resource text replaces the designer's "Max:", "Min:" and "Step:" text shown in
            // the designer.
            m_lblMaximumTitle.Text = LanguageResources.VkbRangeTitleMax;
            m_lblMinimumTitle.Text = LanguageResources.VkbRangeTitleMin;
            m_lblStepTitle.Text = LanguageResources.VkbRangeTitleStep;
            // The step row stays hidden until a caller sets StepIsVisible to true.
            StepIsVisible = false;
        }

        #region Implements IRangeAndStepInputInformationControl

        /// <summary>
        /// Sets the maximum value
        /// </summary>
        public string MaxValue
        {
            // The string is shown as given, with no formatting or check; until it is set, the
            // label shows "--".
            set { m_lblMaximumValue.Text = value; }
        }

        /// <summary>
        /// Sets the minimum value
        /// </summary>
        public string MinValue
        {
            set { m_lblMinimumValue.Text = value; }
        }

        /// <summary>
        /// Sets the step value
        /// </summary>
        public string StepValue
        {
            set { m_lblStepValue.Text = value; }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_lblStepValue = new Kernos.Windows.Controls.XLabel();
            m_lblStepTitle = new Kernos.Windows.Controls.XLabel();
            m_lblMaximumValue = new Kernos.Windows.Controls.XLabel();
            m_lblMinimumValue = new Kernos.Windows.Controls.XLabel();
            m_lblMaximumTitle = new Kernos.Windows.Controls.XLabel();
            m_lblMinimumTitle = new Kernos.Windows.Controls.XLabel();
            SuspendLayout();
            // 
            // m_lblStepValue
            // 
            m_lblStepValue.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                     | System.Windows.Forms.AnchorStyles.Right);
            m_lblStepValue.AvsRegistrationName = null;
            m_lblStepValue.BackColor = System.Drawing.Color.Transparent;
            m_lblStepValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                          ((Byte)(0)));
            m_lblStepValue.ForeColor = System.Drawing.Color.White;
            m_lblStepValue.Location = new System.Drawing.Point(155, 5);
            m_lblStepValue.Name = "m_lblStepValue";
            m_lblStepValue.Size = new System.Drawing.Size(60, 23);
            m_lblStepValue.TabIndex = 15;
            m_lblStepValue.Text = "--";
            // 
            // m_lblStepTitle
            // 
            m_lblStepTitle.AvsRegistrationName = null;
            m_lblStepTitle.BackColor = System.Drawing.Color.Transparent;
            m_lblStepTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                          ((Byte)(0)));
            m_lblStepTitle.ForeColor = System.Drawing.Color.White;
            m_lblStepTitle.Location = new System.Drawing.Point(97, 5);
            m_lblStepTitle.Name = "m_lblStepTitle";
            m_lblStepTitle.Size = new System.Drawing.Size(54, 23);
            m_lblStepTitle.TabIndex = 14;
            m_lblStepTitle.Text = "Step:";
            // 
            // m_lblMaximumValue
            // 
            m_lblMaximumValue.AvsRegistrationName = null;
            m_lblMaximumValue.BackColor = System.Drawing.Color.Transparent;
            m_lblMaximumValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                             ((Byte)(0)));
            m_lblMaximumValue.ForeColor = System.Drawing.Color.White;
            m_lblMaximumValue.Location = new System.Drawing.Point(56, 24);
            m_lblMaximumValue.Name = "m_lblMaximumValue";
            m_lblMaximumValue.Size = new System.Drawing.Size(82, 23);
            m_lblMaximumValue.TabIndex = 13;
            m_lblMaximumValue.Text = "--";
            // 
            // m_lblMinimumValue
            // 
            m_lblMinimumValue.AvsRegistrationName = null;
            m_lblMinimumValue.BackColor = System.Drawing.Color.Transparent;
            m_lblMinimumValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                             ((Byte)(0)));
            m_lblMinimumValue.ForeColor = System.Drawing.Color.White;
            m_lblMinimumValue.Location = new System.Drawing.Point(56, 5);
            m_lblMinimumValue.Name = "m_lblMinimumValue";
            m_lblMinimumValue.Size = new System.Drawing.Size(82, 23);
            m_lblMinimumValue.TabIndex = 12;
            m_lblMinimumValue.Text = "--";
            // 
            // m_lblMaximumTitle
            // 
            m_lblMaximumTitle.AvsRegistrationName = null;
            m_lblMaximumTitle.BackColor = System.Drawing.Color.Transparent;
            m_lblMaximumTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                             ((Byte)(0)));
            m_lblMaximumTitle.ForeColor = System.Drawing.Color.White;
            m_lblMaximumTitle.Location = new System.Drawing.Point(3, 24);
            m_lblMaximumTitle.Name = "m_lblMaximumTitle";
            m_lblMaximumTitle.Size = new System.Drawing.Size(47, 23);
            m_lblMaximumTitle.TabIndex = 11;
            m_lblMaximumTitle.Text = "Max:";
            // 
            // m_lblMinimumTitle
            // 
            m_lblMinimumTitle.AvsRegistrationName = null;
            m_lblMinimumTitle.BackColor = System.Drawing.Color.Transparent;
            m_lblMinimumTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                                                             ((Byte)(0)));
            m_lblMinimumTitle.ForeColor = System.Drawing.Color.White;
            m_lblMinimumTitle.Location = new System.Drawing.Point(3, 5);
            m_lblMinimumTitle.Name = "m_lblMinimumTitle";
            m_lblMinimumTitle.Size = new System.Drawing.Size(47, 23);
            m_lblMinimumTitle.TabIndex = 10;
            m_lblMinimumTitle.Text = "Min:";
            // 
            // RangeAndStepInputInformationControl
            // 
            BackColor = System.Drawing.Color.Black;
            Controls.Add(m_lblStepValue);
            Controls.Add(m_lblStepTitle);
            Controls.Add(m_lblMaximumValue);
            Controls.Add(m_lblMinimumValue);
            Controls.Add(m_lblMaximumTitle);
            Controls.Add(m_lblMinimumTitle);
            Name = "RangeAndStepInputInformationControl";
            Size = new System.Drawing.Size(388, 67);
            ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base dispose also releases the labels, since they were added to Controls.
            base.Dispose(disposing);
        }

        #endregion

    }
}
