/*
 * Shows a read-only rich text page whose message depends on the licensing result that
 * LicensingWrapper already holds when the page is built. On success it shows a waiting message;
 * otherwise it shows a resource error text followed by the wrapper's own error message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using LicenseInstrument.FTB500;
using Ralsanex.Platform.MCM.FTB500.Properties;
namespace Ralsanex.Platform.MCM.FTB500
{
    public class ActivationConfirmationView : Page
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.RichTextBox m_tbAction;


        public ActivationConfirmationView()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // The text is chosen once, in the constructor. A licensing result that changes later
            // is not shown unless a new page is built.
            if(LicensingWrapper.LicenseSuccess)
                m_tbAction.Text=Resources.WaitMessage2;
            else
                m_tbAction.Text = Environment.NewLine + Resources.ConfirmationView_ErrorMessage + "\n" + LicensingWrapper.ErrorMessage;
            
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only on explicit disposal is the designer container released; on the finalizer path
            // only the base class runs.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbAction = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // m_tbAction
            // 
            this.m_tbAction.AcceptsTab = true;
            this.m_tbAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.m_tbAction.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_tbAction.Location = new System.Drawing.Point(11, 14);
            this.m_tbAction.Name = "m_tbAction";
            this.m_tbAction.ReadOnly = true;
            this.m_tbAction.Size = new System.Drawing.Size(434, 221);
            this.m_tbAction.TabIndex = 0;
            // 
            // ActivationConfirmationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tbAction);
            this.Name = "ActivationConfirmationView";
            this.Size = new System.Drawing.Size(528, 265);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
