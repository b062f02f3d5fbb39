/*
 * Paints a "Length" label and, when a MeterInfo is set, a threshold meter to its right. Everything
 * is drawn once into a bitmap that is kept until the meter changes or the control is resized, and
 * each paint copies that bitmap to the screen. As in other controls of this kind, the cache is
 * discarded and the control invalidated only while it has a parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.WinForms;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Oltsx.UI.WinForms.Properties;

namespace Ralsanex.Oltsx.UI.WinForms;

public class LinkLength : MeterHostControl
{
    // Backing image (for performance)
    private Image bufferImage;

    // Meter to display
    private MeterInfo meterInfo;

    /// <summary>
    /// DPI-scaled width of the label column; the meter starts at this x offset, and
    /// GroupColumnWidth exposes it.
    /// </summary>
    private readonly int labelWidth;

    public LinkLength()
    {
        InitializeComponent();

        labelWidth = DpiHelper.ScaleX(UCResources.LinkLenLblWidth);
    }

    /// <summary>
    /// Meter to display
    /// </summary>
    public MeterInfo MeterInfo
    {
        get => meterInfo;

        set
        {
            // Always rebuilds, even for the same object; with null only the label is drawn.
            meterInfo = value;
            UpdateControl();
        }
    }

    /// <summary>
    /// Width of the group (1st) column in pixels.  This is the width of the 'Length' standalone label
    /// </summary>
    public int GroupColumnWidth => labelWidth;

    protected override void OnPaint(PaintEventArgs e)
    {
        // Hidden controls build no bitmap, so the work waits until the control is shown.
        if (!Visible)
        {
            return;
        }

        if (bufferImage == null)
        {
            ClearMeterClickInfos();
            bufferImage = new Bitmap(Width, Height);
            using (var g = Graphics.FromImage(bufferImage))
            using (var fgBrush = new SolidBrush(Color.Black))
            using (var labFont = RalsanexFonts.CreateDefault())
            {
                g.Clear(BackColor);

                // The label is centered on the meter's vertical position, moved down 2 pixels.
                g.DrawString(Resources.LblLength, labFont, fgBrush, 5, (Height - meterHeight) / 2 + 2);

                if (meterInfo != null)
                {
                    using (var font = RalsanexFonts.CreateDefault(11))
                    {
                        // The meter fills the width from labelWidth to the right edge, with height
                        // meterHeight.
                        DrawThresholdMeter(g, new Rectangle(labelWidth, (Height - meterHeight) / 2, Size.Width - labelWidth, meterHeight), meterInfo, font);
                    }
                }
            }
        }

        if (bufferImage != null)
        {
            e.Graphics.DrawImage(bufferImage, 0, 0, new Rectangle(0, 0, Width, Height), GraphicsUnit.Pixel);
        }

        base.OnPaint(e);
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
        // do nothing
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        UpdateControl();
    }

    private void UpdateControl()
    {
        // Without a parent the existing bitmap is kept and no repaint is requested.
        if (Parent != null)
        {
            if (bufferImage != null)
            {
                bufferImage.Dispose();
                bufferImage = null;
            }

            Invalidate();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        // The cached bitmap is released only when disposing.
        if (disposing && bufferImage != null)
        {
            bufferImage.Dispose();
            bufferImage = null;
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        AutoScaleMode = AutoScaleMode.None;
        Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Margin = new Padding(4, 4, 4, 4);
        Name = "FiberLengthView";
        Size = new Size(520, 43);
        ResumeLayout(false);
    }
    #endregion
}
