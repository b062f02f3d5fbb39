/*
 * Shows a page holding only a construction banner image, stretched to fit its picture box, and
 * releases its components container when disposed before the base page cleans up.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    [CoverageExclude]
    public class ConstructionPage : ApplicationPage, IConstructionPage
    {
        private IContainer components;
        private PictureBox pictureBox1;

        public ConstructionPage()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The banner is anchored to nothing, so it is not stretched with the 476 by 119 page when
        /// the page resizes; layout stays suspended until all settings are applied.
        /// </summary>
        private void InitializeComponent()
        {
            pictureBox1 = new PictureBox();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = AnchorStyles.None;
            pictureBox1.Image = Ralsanex.Protocol.Application.UI.Properties.Resources.constructionBanner;
            pictureBox1.Location = new Point(27, -37);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(413, 199);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // ConstructionPage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            Controls.Add(pictureBox1);
            Name = "ConstructionPage";
            Size = new Size(476, 119);
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
    }
}
