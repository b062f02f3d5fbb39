/*
 * A small picker for a Corners flag value. Four corner labels sit on a larger background label,
 * and each is drawn orange when its flag is set and dim gray when not. Clicking a corner label
 * flips its color and XORs its flag into m_drawCorners, while clicking the background clears every
 * flag. Setting DrawCorners repaints all four labels from the new value.
 */
namespace Ralsanex.Kernos.Windows.Controls
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  public class CornersEditorControl : System.Windows.Forms.UserControl
  {
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// These colors also hold the selection state, because m_lbl_Click compares a label's BackColor
    /// with ColorLabelSelected, so the two colors must stay different.
    /// </summary>
    private System.Drawing.Color ColorLabelSelected = System.Drawing.Color.Orange;
    private System.Drawing.Color ColorLabelUnSelected = System.Drawing.Color.DimGray;
    private System.Windows.Forms.Label m_lblBack;
    private System.Windows.Forms.Label m_lblTopLeft;
    private System.Windows.Forms.Label m_lblTopRight;
    private System.Windows.Forms.Label m_lblBottomLeft;
    private System.Windows.Forms.Label m_lblBottomRight;
    private Corners m_drawCorners;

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

    private void InitializeComponent()
    {
      this.m_lblBack = new System.Windows.Forms.Label();
      this.m_lblTopLeft = new System.Windows.Forms.Label();
      this.m_lblTopRight = new System.Windows.Forms.Label();
      this.m_lblBottomLeft = new System.Windows.Forms.Label();
      this.m_lblBottomRight = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // m_lblBack
      // 
      this.m_lblBack.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right;
      this.m_lblBack.BackColor = System.Drawing.Color.Maroon;
      this.m_lblBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_lblBack.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.m_lblBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.m_lblBack.ForeColor = System.Drawing.Color.White;
      this.m_lblBack.Location = new System.Drawing.Point(22, 20);
      this.m_lblBack.Name = "m_lblBack";
      this.m_lblBack.Size = new System.Drawing.Size(146, 68);
      this.m_lblBack.TabIndex = 13;
      this.m_lblBack.Text = "None";
      this.m_lblBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.m_lblBack.Click += new System.EventHandler(this.m_lblBack_Click);
      // 
      // m_lblTopLeft
      // 
      this.m_lblTopLeft.BackColor = System.Drawing.Color.DimGray;
      this.m_lblTopLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_lblTopLeft.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.m_lblTopLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.m_lblTopLeft.ForeColor = System.Drawing.Color.White;
      this.m_lblTopLeft.Location = new System.Drawing.Point(3, 9);
      this.m_lblTopLeft.Name = "m_lblTopLeft";
      this.m_lblTopLeft.Size = new System.Drawing.Size(51, 36);
      this.m_lblTopLeft.TabIndex = 14;
      this.m_lblTopLeft.Text = "Top Left ";
      this.m_lblTopLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.m_lblTopLeft.Click += new System.EventHandler(this.m_lbl_Click);
      // 
      // m_lblTopRight
      // 
      this.m_lblTopRight.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_lblTopRight.BackColor = System.Drawing.Color.DimGray;
      this.m_lblTopRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_lblTopRight.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.m_lblTopRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.m_lblTopRight.ForeColor = System.Drawing.Color.White;
      this.m_lblTopRight.Location = new System.Drawing.Point(126, 10);
      this.m_lblTopRight.Name = "m_lblTopRight";
      this.m_lblTopRight.Size = new System.Drawing.Size(51, 36);
      this.m_lblTopRight.TabIndex = 14;
      this.m_lblTopRight.Text = "Top Right";
      this.m_lblTopRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.m_lblTopRight.Click += new System.EventHandler(this.m_lbl_Click);
      // 
      // m_lblBottomLeft
      // 
      this.m_lblBottomLeft.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
      this.m_lblBottomLeft.BackColor = System.Drawing.Color.DimGray;
      this.m_lblBottomLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_lblBottomLeft.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.m_lblBottomLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.m_lblBottomLeft.ForeColor = System.Drawing.Color.White;
      this.m_lblBottomLeft.Location = new System.Drawing.Point(3, 63);
      this.m_lblBottomLeft.Name = "m_lblBottomLeft";
      this.m_lblBottomLeft.Size = new System.Drawing.Size(51, 36);
      this.m_lblBottomLeft.TabIndex = 14;
      this.m_lblBottomLeft.Text = "Bottom Left";
      this.m_lblBottomLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.m_lblBottomLeft.Click += new System.EventHandler(this.m_lbl_Click);
      // 
      // m_lblBottomRight
      // 
      this.m_lblBottomRight.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.m_lblBottomRight.BackColor = System.Drawing.Color.DimGray;
      this.m_lblBottomRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_lblBottomRight.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.m_lblBottomRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.m_lblBottomRight.ForeColor = System.Drawing.Color.White;
      this.m_lblBottomRight.Location = new System.Drawing.Point(126, 63);
      this.m_lblBottomRight.Name = "m_lblBottomRight";
      this.m_lblBottomRight.Size = new System.Drawing.Size(51, 36);
      this.m_lblBottomRight.TabIndex = 14;
      this.m_lblBottomRight.Text = "Bottom Right";
      this.m_lblBottomRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.m_lblBottomRight.Click += new System.EventHandler(this.m_lbl_Click);
      // 
      // CornersEditorControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_lblBottomLeft);
      this.Controls.Add(this.m_lblBottomRight);
      this.Controls.Add(this.m_lblTopRight);
      this.Controls.Add(this.m_lblTopLeft);
      this.Controls.Add(this.m_lblBack);
      this.Name = "CornersEditor";
      this.Size = new System.Drawing.Size(187, 108);
      this.ResumeLayout(false);

    }

    public CornersEditorControl()
    {
      InitializeComponent();

      // Each Tag holds that label's flag so the shared m_lbl_Click handler can XOR it in; a label
      // wired to that handler without a Tag would fail when null is unboxed to Corners.
      m_lblBottomLeft.Tag=Corners.BottomLeft;
      m_lblBottomRight.Tag=Corners.BottomRight;
      m_lblTopLeft.Tag=Corners.TopLeft;
      m_lblTopRight.Tag=Corners.TopRight;

    }

    public Corners DrawCorners { 
      get { return m_drawCorners; }
      set { m_drawCorners = value; UpdateView(); }
    }

    /// <summary>
    /// Each flag is tested on its own, so for TopLeft | BottomRight those two labels turn orange
    /// and the other two dim gray.
    /// </summary>
    private void UpdateView() {
      Color bottomLeftColor = ColorLabelUnSelected;
      if ( (m_drawCorners & Corners.BottomLeft) != 0)
        bottomLeftColor = ColorLabelSelected;
      m_lblBottomLeft.BackColor = bottomLeftColor;

      Color BottomRightColor = ColorLabelUnSelected;
      if ( (m_drawCorners & Corners.BottomRight) != 0)
        BottomRightColor = ColorLabelSelected;
      m_lblBottomRight.BackColor = BottomRightColor;

      Color TopLeftColor = ColorLabelUnSelected;
      if ( (m_drawCorners & Corners.TopLeft) != 0)
        TopLeftColor = ColorLabelSelected;
      m_lblTopLeft.BackColor = TopLeftColor;

      Color TopRightColor = ColorLabelUnSelected;
      if ( (m_drawCorners & Corners.TopRight) != 0)
        TopRightColor = ColorLabelSelected;
      m_lblTopRight.BackColor = TopRightColor;
    }

    private void m_lbl_Click(object sender, System.EventArgs e) {
      Control lbl = (Control) sender;
      if (lbl.BackColor == ColorLabelSelected )
        lbl.BackColor = ColorLabelUnSelected;
      else
        lbl.BackColor = ColorLabelSelected;
      m_drawCorners ^= (Corners) lbl.Tag;
    }

    /// <summary>
    /// Clearing goes through UpdateView so all four labels go back to dim gray together with the
    /// value.
    /// </summary>
    private void m_lblBack_Click(object sender, System.EventArgs e) {
      m_drawCorners = Corners.None;
      UpdateView();
    }
  }
}
