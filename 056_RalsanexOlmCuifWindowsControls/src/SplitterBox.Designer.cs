namespace Ralsanex.Olm.Cuif.Windows.Controls
{
  using System.ComponentModel;
  using System.Windows.Forms;

  partial class SplitterBox
  {
    #region " Private Instance Fields "

    private IContainer components = null;

    private PictureBox pbxSplitterBox;

    private Label lblSplitterValue;

    #endregion

    #region " Protected Instance Methods "

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion

    #region " Windows Form Designer Generated Code "

    private void InitializeComponent()
    {
      this.pbxSplitterBox = new System.Windows.Forms.PictureBox();
      this.lblSplitterValue = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pbxSplitterBox)).BeginInit();
      this.SuspendLayout();
      // 
      // pbxSplitterBox
      // 
      this.pbxSplitterBox.Location = new System.Drawing.Point(0, 25);
      this.pbxSplitterBox.Name = "pbxSplitterBox";
      this.pbxSplitterBox.Size = new System.Drawing.Size(56, 56);
      this.pbxSplitterBox.TabIndex = 0;
      this.pbxSplitterBox.TabStop = false;
      // 
      // lblSplitterValue
      // 
      this.lblSplitterValue.AutoSize = true;
      this.lblSplitterValue.Location = new System.Drawing.Point(13, 5);
      this.lblSplitterValue.Name = "lblSplitterValue";
      this.lblSplitterValue.Size = new System.Drawing.Size(0, 13);
      this.lblSplitterValue.TabIndex = 2;
      this.lblSplitterValue.Visible = false;
      // 
      // SplitterBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblSplitterValue);
      this.Controls.Add(this.pbxSplitterBox);
      this.Name = "SplitterBox";
      this.Size = new System.Drawing.Size(56, 86);
      ((System.ComponentModel.ISupportInitialize)(this.pbxSplitterBox)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
