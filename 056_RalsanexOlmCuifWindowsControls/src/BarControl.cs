/*
 * Shows one stretched bitmap resource as a bar image filling a fixed-size user control.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.Windows.Controls.Properties;

namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    public class BarControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pbxBar;

        public BarControl()
        {
            InitializeComponent();

            // The picture box is created inside InitializeComponent, so this has to come after it;
            // StretchImage scales the bitmap to the box's 249 by 50 pixel size whatever its own
            // dimensions are.
            pbxBar.SizeMode = PictureBoxSizeMode.StretchImage;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbxBar = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBar)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxBar
            // 
            this.pbxBar.Image = global::Ralsanex.Olm.Cuif.Windows.Controls.Properties.Resources.FiberBase;
            this.pbxBar.Location = new System.Drawing.Point(0, 0);
            this.pbxBar.Name = "pbxBar";
            this.pbxBar.Size = new System.Drawing.Size(249, 50);
            this.pbxBar.TabIndex = 0;
            this.pbxBar.TabStop = false;
            // 
            // BarControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbxBar);
            this.Name = "BarControl";
            this.Size = new System.Drawing.Size(248, 50);
            ((System.ComponentModel.ISupportInitialize)(this.pbxBar)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
