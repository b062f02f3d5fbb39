namespace Ralsanex.Olm.Cuif.Windows.Controls
{
  using System.ComponentModel;
  using System.Windows.Forms;

  partial class SplitterControl
  {
    #region " Private Instance Fields "

    private IContainer components = null;

    private BarControl usrBar;

    private SplitterBox usrSplitterBox1;

    private SplitterBox usrSplitterBox2;

    private SplitterBox usrSplitterBox3;

    private SplitterBox usrOLMUnit;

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
      this.usrBar = new Ralsanex.Olm.Cuif.Windows.Controls.BarControl();
      this.usrSplitterBox1 = new Ralsanex.Olm.Cuif.Windows.Controls.SplitterBox();
      this.usrSplitterBox2 = new Ralsanex.Olm.Cuif.Windows.Controls.SplitterBox();
      this.usrSplitterBox3 = new Ralsanex.Olm.Cuif.Windows.Controls.SplitterBox();
      this.usrOLMUnit = new Ralsanex.Olm.Cuif.Windows.Controls.SplitterBox();
      this.SuspendLayout();
      // 
      // usrBar
      // 
      this.usrBar.Location = new System.Drawing.Point(5, 33);
      this.usrBar.Name = "usrBar";
      this.usrBar.Size = new System.Drawing.Size(238, 50);
      this.usrBar.TabIndex = 4;
      // 
      // usrSplitterBox1
      // 
      this.usrSplitterBox1.Location = new System.Drawing.Point(183, 5);
      this.usrSplitterBox1.Name = "usrSplitterBox1";
      this.usrSplitterBox1.Size = new System.Drawing.Size(56, 86);
      this.usrSplitterBox1.SplitterBoxImage = global::Ralsanex.Olm.Cuif.Windows.Controls.Properties.Resources.Splitter;
      this.usrSplitterBox1.SplitterBoxSize = new System.Drawing.Size(56, 86);
      this.usrSplitterBox1.TabIndex = 5;
      // 
      // usrSplitterBox2
      // 
      this.usrSplitterBox2.Location = new System.Drawing.Point(122, 5);
      this.usrSplitterBox2.Name = "usrSplitterBox2";
      this.usrSplitterBox2.Size = new System.Drawing.Size(56, 86);
      this.usrSplitterBox2.SplitterBoxImage = global::Ralsanex.Olm.Cuif.Windows.Controls.Properties.Resources.Splitter;
      this.usrSplitterBox2.SplitterBoxSize = new System.Drawing.Size(56, 86);
      this.usrSplitterBox2.TabIndex = 6;
      // 
      // usrSplitterBox3
      // 
      this.usrSplitterBox3.Location = new System.Drawing.Point(61, 5);
      this.usrSplitterBox3.Name = "usrSplitterBox3";
      this.usrSplitterBox3.Size = new System.Drawing.Size(56, 86);
      this.usrSplitterBox3.SplitterBoxImage = global::Ralsanex.Olm.Cuif.Windows.Controls.Properties.Resources.Splitter;
      this.usrSplitterBox3.SplitterBoxSize = new System.Drawing.Size(56, 86);
      this.usrSplitterBox3.TabIndex = 7;
      // 
      // usrOLMUnit
      // 
      this.usrOLMUnit.Location = new System.Drawing.Point(0, 5);
      this.usrOLMUnit.Name = "usrOLMUnit";
      this.usrOLMUnit.Size = new System.Drawing.Size(56, 86);
      this.usrOLMUnit.SplitterBoxImage = global::Ralsanex.Olm.Cuif.Windows.Controls.Properties.Resources.First_Conntector;
      this.usrOLMUnit.SplitterBoxSize = new System.Drawing.Size(56, 86);
      this.usrOLMUnit.TabIndex = 8;
      // 
      // SplitterControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.usrOLMUnit);
      this.Controls.Add(this.usrSplitterBox3);
      this.Controls.Add(this.usrSplitterBox2);
      this.Controls.Add(this.usrSplitterBox1);
      this.Controls.Add(this.usrBar);
      this.Name = "SplitterControl";
      this.Size = new System.Drawing.Size(244, 90);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
