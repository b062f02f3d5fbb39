/*
 * Shows one or two FiberDetails panels with a link schematic drawn between them, all painted from
 * one cached bitmap. Property setters store their value, forward it to the panels where relevant,
 * and call UpdateControl. UpdateControl recomputes the panel heights in SetLayout, drops the
 * bitmap and invalidates. OnPaint then rebuilds the bitmap once and copies from it until the next
 * UpdateControl. UpdateControl does nothing while the control has no parent, so the first real
 * layout happens in OnParentChanged. Whether the second panel is used depends on the display mode
 * and on Results2 being non-null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.WinForms;
using Ralsanex.Oltsx.Thresholds;

namespace Ralsanex.Oltsx.UI.WinForms;

public class FiberLinkView : MeterHostControl
{
    // Minimum height of the details panels (used when the available space is not enough)
    private int minDetailsHeight;

    // Height of the part including the link representation in the middle, between
    // the 2 details parts (also including the margins).
    private int linkViewHeight;

    // UnitRole to display
    private UnitRole unitRole;

    // Cable reference method
    private ReferenceMethod referenceMethod;

    // Element of the view to display
    private LinkViewDisplay display;

    // Does the measure has error ?
    private bool measureHasError;

    // If true, display a tooltip when the status bubble for the fiber is clicked
    private bool statusBubbleInfoEnabled;

    // Backing image (for performance)
    private Image bufferImage;

    // Backing image height (for performance)
    private int bufferImageHeight;

    // Main measure meterInfos
    private FiberResults results1 = new FiberResults(false, PonUnitCloserTo.Unspecified);

    // Second measure meterInfos (only displayed for bidir measure whith curves and span only)
    private FiberResults results2 = new FiberResults(false, PonUnitCloserTo.Unspecified);

    // Should the backgox color for details use a gradient ?
    private bool drawGradient = true;

    // Number of connectors
    private int nbConnectors = 2;

    // Number of slices
    private int nbSplices;
    /// <summary>
    /// The constructor pushes this color to both panels, replacing the color set in
    /// InitializeComponent; it is also passed to LinkViewer when painting.
    /// </summary>
    private Color gradientBackColor = Color.FromArgb(213, 223, 235); // Default blue color

    /// <summary>
    /// Backs HasErrorMeasure and is only forwarded to the panels; painting reads measureHasError
    /// instead, which only UpdateProperties sets.
    /// </summary>
    private bool hasErrorMeasure;

    public FiberLinkView()
    {
        InitializeComponent();
        // Scaled for DPI; SetLayout never makes a single panel shorter than this, even when the
        // control is shorter.
        this.minDetailsHeight = DpiHelper.ScaleY(150);
        this.BackColor = Color.White;

        FiberDetails1.ShowHeader = true;
        FiberDetails1.Width = Width;
        FiberDetails1.DrawGradient = true;
        FiberDetails1.DrawReverseGradient = false;
        FiberDetails1.ShowDirection = false;
        FiberDetails1.ShowLocation = true;
        FiberDetails1.GradientBackColor = gradientBackColor;

        FiberDetails2.ShowHeader = true;
        FiberDetails2.Width = Width;
        FiberDetails2.DrawGradient = true;
        FiberDetails2.DrawReverseGradient = true;
        FiberDetails2.ShowDirection = false;
        FiberDetails2.ShowLocation = true;
        FiberDetails2.GradientBackColor = gradientBackColor;

        // Returns at once here because Parent is still null during construction.
        UpdateControl();
    }

    /// <summary>
    /// Element of the view to display
    /// </summary>
    [DefaultValue(LinkViewDisplay.All)]
    public LinkViewDisplay Display
    {
        get => display;

        set
        {
            // Equal values are ignored so that reassigning a setting does not rebuild the bitmap.
            if (value != display)
            {
                display = value;
                UpdateControl();
            }
        }
    }

    /// <summary>
    /// Number of connectors present on the link (0, 1 or 2)
    /// </summary>
    [DefaultValue(2)]
    public int NbConnectors
    {
        get => nbConnectors;

        set
        {
            if (value != nbConnectors)
            {
                nbConnectors = value;
                UpdateControl();
            }
        }
    }

    /// <summary>
    /// Number of splices to draw along the link
    /// </summary>
    [DefaultValue(0)]
    public int NbSplices
    {
        get => nbSplices;

        set
        {
            if (value != nbSplices)
            {
                nbSplices = value;
                UpdateControl();
            }
        }
    }

    /// <summary>
    /// Method (CWdm or Km) to use to display the length/position on the cable chcematic
    /// </summary>
    [DefaultValue(ReferenceMethod.CWdm)]
    public ReferenceMethod ReferenceMethod
    {
        get => referenceMethod;

        set
        {
            if (value != referenceMethod)
            {
                referenceMethod = value;
                UpdateControl();
            }
        }
    }

    /// <summary>
    /// If true, display a tooltip when the status bubble for the fiber is clicked
    /// </summary>
    [DefaultValue(false)]
    public override bool StatusBubbleInfoEnabled
    {
        get => statusBubbleInfoEnabled;

        set
        {
            // Only forwarded to the panels; no relayout or repaint is triggered.
            statusBubbleInfoEnabled = value;
            FiberDetails1.StatusBubbleInfoEnabled = value;
            FiberDetails2.StatusBubbleInfoEnabled = value;
        }
    }

    /// <summary>
    /// Threshold criterion results 1
    /// </summary>
    public FiberResults Results1
    {
        get => results1;

        set
        {
            // Unlike the enum setters, this always rebuilds, even for the same reference; null
            // hides the first panel.
            results1 = value;

            FiberDetails1.FiberResults = results1;
            FiberDetails1.Visible = value != null;

            // Scrolling restarts at the top for new results.
            scrollOffsetY = 0;

            UpdateControl();
        }
    }

    /// <summary>
    /// Does the measure has error ?
    /// </summary>
    public bool HasErrorMeasure
    {
        get => hasErrorMeasure;

        set
        {
            hasErrorMeasure = value;

            FiberDetails1.HasErrorMeasure = value;
            FiberDetails2.HasErrorMeasure = value;
        }
    }

    /// <summary>
    /// Threshold criterion results 2
    /// </summary>
    public FiberResults Results2
    {
        get => results2;

        set
        {
            results2 = value;

            FiberDetails2.FiberResults = results2;
            FiberDetails2.Visible = value != null;

            scrollOffsetY = 0;

            UpdateControl();
        }
    }

    /// <summary>
    /// UnitRole to display
    /// </summary>
    [DefaultValue(UnitRole.Auto)]
    public UnitRole UnitRole
    {
        get => unitRole;

        set
        {
            if (value != unitRole)
            {
                unitRole = value;
                UpdateControl();
            }
        }
    }

    /// <summary>
    /// Should the backgox color for details use a gradient ?
    /// </summary>
    [DefaultValue(true)]
    public bool DrawGradient
    {
        get => drawGradient;
        set
        {
            // Forwarded without calling UpdateControl, so the panels alone handle the change.
            drawGradient = value;
            FiberDetails1.DrawGradient = value;
            FiberDetails2.DrawGradient = value;
        }
    }

    public Color GradientBackColor
    {
        get => gradientBackColor;
        set
        {
            gradientBackColor = value;
            FiberDetails1.GradientBackColor = value;
            FiberDetails2.GradientBackColor = value;
            // Rebuilt because the schematic painted by LinkViewer also uses this color, not only
            // the panels.
            UpdateControl();
        }
    }

    /// <summary>
    /// Update the control with new properties values
    /// </summary>
    public void UpdateProperties(FiberResults results1, FiberResults results2, int nbConnectors, int nbSplices, ReferenceMethod referenceMethod,
            UnitRole unitRole, LinkViewDisplay display, bool measureHasError)
    {
        // Results1 and Results2 go through their setters, each of which rebuilds; the other values
        // are written straight to fields so they trigger nothing, and the final UpdateControl
        // applies them all at once.
        Results1 = results1;
        FiberDetails1.HasErrorMeasure = measureHasError;

        Results2 = results2;
        FiberDetails2.HasErrorMeasure = measureHasError;

        this.nbConnectors = nbConnectors;
        this.nbSplices = nbSplices;
        this.referenceMethod = referenceMethod;

        this.unitRole = unitRole;
        this.display = display;
        this.measureHasError = measureHasError;

        scrollOffsetY = 0;

        UpdateControl();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // The bitmap is rebuilt only after UpdateControl has set it to null; recorded click
        // regions are cleared first so regions from the previous drawing do not remain.
        if (bufferImage == null)
        {
            ClearFiberStatusClickInfos();
            ClearMeterClickInfos();
            // bufferImageHeight equals the control height set in UpdateControl.
            bufferImage = new Bitmap(Width, bufferImageHeight);

            using (var g = Graphics.FromImage(bufferImage))
            {
                // The four NoLength modes hide the first panel and use the window background; only
                // LocalNoLength and RemoteNoLength draw a header from results1, differing in the
                // last argument.
                if (display != LinkViewDisplay.LocalNoLength && display != LinkViewDisplay.EndNoLength
                        && display != LinkViewDisplay.StartNoLength && display != LinkViewDisplay.RemoteNoLength)
                {
                    FiberDetails1.Visible = true;
                    g.Clear(Color.White);
                }
                else
                {
                    FiberDetails1.Visible = false;
                    g.Clear(RalsanexColors.WindowBack);

                    if (display == LinkViewDisplay.LocalNoLength)
                    {
                        DrawHeaderIdentifierAndStatus(results1, g, Width, 0, 0, true);
                    }
                    else if (display == LinkViewDisplay.RemoteNoLength)
                    {
                        DrawHeaderIdentifierAndStatus(results1, g, Width, 0, 0, false);
                    }
                }

                // The schematic starts at FiberDetails1.Height even when that panel is hidden, and
                // its height comes from SetLayout; a null results1 gives
                // PonUnitCloserTo.Unspecified.
                LinkViewer.PaintToGraphics(g, 0, FiberDetails1.Height, Width, linkViewHeight, display, nbConnectors,
                    nbSplices, referenceMethod, gradientBackColor, Font, unitRole, results1?.MainUnitCloserTo ?? PonUnitCloserTo.Unspecified);
                // Same condition as the two-panel branch of SetLayout; even then the second panel
                // is hidden when measureHasError is set.
                if (results2 != null && (display == LinkViewDisplay.AllPonPlug || display == LinkViewDisplay.AllPlugPon
                        || display == LinkViewDisplay.LocalAndRemote || display == LinkViewDisplay.StartNoLength
                        || display == LinkViewDisplay.EndNoLength))
                {
                    FiberDetails2.Visible = !measureHasError;
                }
                else
                {
                    FiberDetails2.Visible = false;
                }
            }
        }

        // Copies a window the size of the control from the bitmap, starting scrollOffsetY pixels
        // down.
        e.Graphics.DrawImage(bufferImage, 0, 0, new Rectangle(0, scrollOffsetY, Width, Height), GraphicsUnit.Pixel);
        base.OnPaint(e);
    }

    /// <summary>
    /// Left empty because OnPaint covers the whole area with the bitmap, so erasing first would
    /// only flicker.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
        // do nothing
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // A new size changes the panel heights, so layout and bitmap are rebuilt.
        UpdateControl();
    }

    protected override void OnParentChanged(EventArgs e)
    {
        base.OnParentChanged(e);
        UpdateControl();
    }

    private void UpdateControl()
    {
        if (Parent == null)
        {
            // Without a parent no layout is done and the bitmap is kept.
            return;
        }

        SetLayout();

        if (bufferImage != null)
        {
            bufferImage.Dispose();
            bufferImage = null;
        }

        // Scrolling is reset whenever either result is missing.
        if (results1 == null || results2 == null)
        {
            scrollOffsetY = 0;
        }

        bufferImageHeight = Height;
        Invalidate();
    }

    /// <summary>
    /// Set the layout of the 2 FiberDetails controls and this control
    /// </summary>
    private void SetLayout()
    {
        SuspendLayout();
        int linkViewHeight;

        // The schematic gets 157 scaled pixels when the main unit side is specified or the mode is
        // anything but All, otherwise 137.
        if ((results1 != null && results1.MainUnitCloserTo.IsSpecified())
            || display != LinkViewDisplay.All)
        {
            linkViewHeight = DpiHelper.ScaleY(157);
        }
        else
        {
            linkViewHeight = DpiHelper.ScaleY(137);
        }

        FiberDetails1.Width = Width;
        FiberDetails2.Width = Width;

        if (results2 != null
            && (display == LinkViewDisplay.AllPonPlug || display == LinkViewDisplay.AllPlugPon
                || display == LinkViewDisplay.LocalAndRemote || display == LinkViewDisplay.StartNoLength
                || display == LinkViewDisplay.EndNoLength))
        {
            // 2 fiber details
            int detailsHeight = (Height - linkViewHeight) / 2;

            FiberDetails1.Height = detailsHeight;
            FiberDetails2.Height = detailsHeight;

            FiberDetails2.Top = detailsHeight + linkViewHeight;

            this.linkViewHeight = linkViewHeight;
        }
        else
        {
            // 1 fiber detail
            int detailsHeightTemp = Height - linkViewHeight;
            // One panel: its required height is clamped. With 315 available (452-137) and a
            // minimum of 150, a requirement of 200 gives 200, 400 gives 315, and 100 gives 150.
            int requiredHeight = FiberDetails1.GetRequiredHeight(detailsHeightTemp);
            if (requiredHeight > minDetailsHeight)
            {
                if (requiredHeight > detailsHeightTemp)
                {
                    FiberDetails1.Height = detailsHeightTemp;
                }
                else
                {
                    FiberDetails1.Height = requiredHeight;
                }
            }
            else
            {
                FiberDetails1.Height = minDetailsHeight;
            }

            // The schematic takes all the remaining height, so it can be taller than the 137/157
            // base; with a 200 panel it gets 252.
            this.linkViewHeight = Height - FiberDetails1.Height;
        }

        ResumeLayout();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        // The cached bitmap is owned by this control and released only when disposing.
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
    /// FiberDetails1 is the upper panel showing Results1; FiberDetails2 is placed below the
    /// schematic and shows Results2.
    /// </summary>
    private FiberDetails FiberDetails1;
    private FiberDetails FiberDetails2;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        FiberDetails1 = new FiberDetails();
        FiberDetails2 = new FiberDetails();
        SuspendLayout();
        // 
        // FiberDetails1
        // 
        FiberDetails1.AutoScroll = true;
        FiberDetails1.BackColor = Color.FromArgb(242, 242, 242);
        FiberDetails1.GradientBackColor = Color.FromArgb(236, 240, 246);
        FiberDetails1.HasErrorMeasure = false;
        FiberDetails1.Location = new Point(0, 0);
        FiberDetails1.Name = "FiberDetails1";
        FiberDetails1.Size = new Size(593, 150);
        FiberDetails1.TabIndex = 0;
        // 
        // FiberDetails2
        // 
        FiberDetails2.AutoScroll = true;
        FiberDetails2.BackColor = Color.FromArgb(242, 242, 242);
        FiberDetails2.GradientBackColor = Color.FromArgb(236, 240, 246);
        FiberDetails2.HasErrorMeasure = false;
        FiberDetails2.Location = new Point(0, 310);
        FiberDetails2.Name = "FiberDetails2";
        FiberDetails2.Size = new Size(593, 150);
        FiberDetails2.TabIndex = 1;
        // 
        // FiberLinkView
        // 
        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(FiberDetails2);
        Controls.Add(FiberDetails1);
        Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        MinimumSize = new Size(545, 339);
        Name = "FiberLinkView";
        Size = new Size(593, 452);
        ResumeLayout(false);

    }

    #endregion
}
