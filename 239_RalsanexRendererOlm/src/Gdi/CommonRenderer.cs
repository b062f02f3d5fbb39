/*
 * Holds the GDI brushes, pens and pixel sizes used to draw OLM elements, on top of the shared GDI
 * renderer. The constructor builds every color-only brush and pen once from the rendering
 * settings. InitScaledValues derives the pixel sizes through ScaleX/ScaleY and rebuilds the
 * selection pen, so it must have run before TransformInPixel, the line heights or
 * SELECTION_BORDER_PEN are used. TransformInPixel maps a relative distance onto one of eight pixel
 * spacings. StatusIndex turns a validator verdict into the index shared by the status color, brush
 * and border-pen arrays, and Dispose releases the GDI objects once.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Printing;

using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Standard;
using Ralsanex.Standard.Collections.Generic;
using Ralsanex.Renderer.Gdi;
using Ralsanex.Renderer.Olm.Pdf;

namespace Ralsanex.Renderer.Olm.Gdi
{
    /// <summary>
    /// Class containing methods for the rendering of elements in an OLM using GDI with its 
    /// <see cref="System.Drawing"/> class collection.
    /// </summary>
    public class CommonRenderer : Ralsanex.Renderer.Gdi.CommonRenderer, IDisposable
    {
        /// <summary>
        /// Set only in InitScaledValues, as ScaleY(6), and holds zero until then.
        /// </summary>
        protected int DEFAULT_LINE_HEIGHT;
        /// <summary>
        /// Set only in InitScaledValues, as ScaleY(12), twice the plain line height.
        /// </summary>
        protected int DEFAULT_LINE_HEIGHT_WITH_SELECTION;

        // start scaled variables
        protected int MINIMUM_SECTION_WIDTH;

        /// <summary>
        /// Set in InitScaledValues as ScaleY(13); the plain overview line height beside it is
        /// ScaleY(3).
        /// </summary>
        protected int OVERVIEW_DEFAULT_LINE_HEIGHT_WITH_SELECTION;
        protected int OVERVIEW_DEFAULT_LINE_HEIGHT;
        /// <summary>
        /// The link element icon size grown by a margin of ScaleX(8) in width and ScaleY(8) in
        /// height, computed in InitScaledValues.
        /// </summary>
        protected Size DEFAULT_LINK_ELEMENT_SIZE_WITH_SELECTION;

        // end scaled variables
        protected int DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH;
        /// <summary>
        /// Set in InitScaledValues as ScaleY(25); the overview width above it is ScaleX(6).
        /// </summary>
        protected int DEFAULT_OVERVIEW_LINK_ELEMENT_HEIGHT;
        /// <summary>
        /// Also the width given to SELECTION_BORDER_PEN when that pen is rebuilt.
        /// </summary>
        protected int DEFAULT_SELECTION_BORDER_WIDTH;
        /// <summary>
        /// Not scaled: it is 9 when PixelRatio is exactly 1 and 12 otherwise.
        /// </summary>
        protected int DEFAULT_SCROLL_INDICATOR_HEIGHT;

        /// <summary>
        /// Not readonly, because the BackgroundColor setter swaps in a new brush.
        /// </summary>
        protected SolidBrush BACKGROUND_BRUSH;
        protected readonly SolidBrush SECTION_BRUSH_1;
        protected readonly SolidBrush SECTION_BRUSH_2;
        protected readonly SolidBrush SECTION_BRUSH_3;
        protected readonly SolidBrush SECTION_BRUSH_4;

        /// <summary>
        /// Five brushes, one more than the non-large set of four.
        /// </summary>
        protected readonly SolidBrush SECTION_BRUSH_LARGE_1;
        protected readonly SolidBrush SECTION_BRUSH_LARGE_2;
        protected readonly SolidBrush SECTION_BRUSH_LARGE_3;
        protected readonly SolidBrush SECTION_BRUSH_LARGE_4;
        protected readonly SolidBrush SECTION_BRUSH_LARGE_5;

        protected readonly SolidBrush OVERVIEW_BRUSH_LAYER_SCROLL;
        protected readonly SolidBrush OVERVIEW_SECTION_BRUSH_1;
        protected readonly SolidBrush OVERVIEW_SECTION_BRUSH_2;
        protected readonly SolidBrush OVERVIEW_SECTION_BRUSH_3;

        /// <summary>
        /// Set in the constructor to the same objects as SECTION_BRUSH_1 to 4, not to copies.
        /// </summary>
        protected readonly SolidBrush OVERVIEW_SECTION_BRUSH_LARGE_1;
        protected readonly SolidBrush OVERVIEW_SECTION_BRUSH_LARGE_2;
        protected readonly SolidBrush OVERVIEW_SECTION_BRUSH_LARGE_3;
        protected readonly SolidBrush OVERVIEW_SECTION_BRUSH_LARGE_4;

        /// <summary>
        /// Not readonly, because InitScaledValues recreates it whenever the scaled border width is
        /// recomputed.
        /// </summary>
        protected Pen SELECTION_BORDER_PEN;
        protected readonly SolidBrush SELECTION_INNER_BRUSH_FIBER_SECTION;
        protected readonly SolidBrush SELECTION_INNER_BRUSH_ELEMENT;

        /// <summary>
        /// Six entries in the fixed order none, risk, pass, pass with risk, fail, fail with risk;
        /// StatusIndex returns 0 to 5 into this order.
        /// </summary>
        protected readonly Color[] STATUS_COLORS;

        /// <summary>
        /// Parallel to STATUS_COLORS: the brush at index i paints the color at index i.
        /// </summary>
        protected readonly SolidBrush[] STATUS_BRUSHES;

        /// <summary>
        /// Same six-slot order as STATUS_COLORS, so one StatusIndex result selects both the fill
        /// and the border.
        /// </summary>
        protected readonly Pen[] OVERVIEW_GROUP_BORDER_PENS;

        /// <summary>
        /// Eight ascending thresholds, paired by index with LINK_ELEMENT_DISTANCE; TransformInPixel
        /// relies on the ascending order.
        /// </summary>
        protected readonly double[] LINK_ELEMENT_RELATIVE_DISTANCE;
        /// <summary>
        /// Eight pixel spacings filled in InitScaledValues, one for each relative threshold.
        /// </summary>
        protected int[] LINK_ELEMENT_DISTANCE;

        protected readonly SolidBrush SPLITTER_TEXT_BRUSH;

        /// <summary>
        /// Guard that lets Dispose do its work only once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Constructor of the <see cref="CommonRenderer"/>.
        /// </summary>
        public CommonRenderer()
            : base()
        {
            // Only the unscaled thresholds are set here; their pixel counterparts depend on
            // scaling and come later in InitScaledValues.
            this.LINK_ELEMENT_RELATIVE_DISTANCE = new double[] { 0.025, 0.05, 0.1, 0.2, 0.3, 0.4, 0.5, 1 };

            this.BACKGROUND_BRUSH = new SolidBrush(Properties.RenderingSettings.Default.BackgroundColor);
            this.SECTION_BRUSH_1 = new SolidBrush(Properties.RenderingSettings.Default.SectionColor1);
            this.SECTION_BRUSH_2 = new SolidBrush(Properties.RenderingSettings.Default.SectionColor2);
            this.SECTION_BRUSH_3 = new SolidBrush(Properties.RenderingSettings.Default.SectionColor3);
            this.SECTION_BRUSH_4 = new SolidBrush(Properties.RenderingSettings.Default.SectionColor4);

            this.SECTION_BRUSH_LARGE_1 = new SolidBrush(Properties.RenderingSettings.Default.SectionColorLarge1);
            this.SECTION_BRUSH_LARGE_2 = new SolidBrush(Properties.RenderingSettings.Default.SectionColorLarge2);
            this.SECTION_BRUSH_LARGE_3 = new SolidBrush(Properties.RenderingSettings.Default.SectionColorLarge3);
            this.SECTION_BRUSH_LARGE_4 = new SolidBrush(Properties.RenderingSettings.Default.SectionColorLarge4);
            this.SECTION_BRUSH_LARGE_5 = new SolidBrush(Properties.RenderingSettings.Default.SectionColorLarge5);

            this.OVERVIEW_SECTION_BRUSH_1 = new SolidBrush(Properties.RenderingSettings.Default.OverviewSectionColor1);
            this.OVERVIEW_SECTION_BRUSH_2 = new SolidBrush(Properties.RenderingSettings.Default.OverviewSectionColor2);
            this.OVERVIEW_SECTION_BRUSH_3 = new SolidBrush(Properties.RenderingSettings.Default.OverviewSectionColor3);

            // These four are shared instances, so a change to the color of a SECTION_BRUSH also
            // shows in the overview, and Dispose reaches each of these objects through both
            // fields.
            this.OVERVIEW_SECTION_BRUSH_LARGE_1 = SECTION_BRUSH_1;
            this.OVERVIEW_SECTION_BRUSH_LARGE_2 = SECTION_BRUSH_2;
            this.OVERVIEW_SECTION_BRUSH_LARGE_3 = SECTION_BRUSH_3;
            this.OVERVIEW_SECTION_BRUSH_LARGE_4 = SECTION_BRUSH_4;

            this.SELECTION_INNER_BRUSH_FIBER_SECTION = new SolidBrush(Properties.RenderingSettings.Default.SelectionInnerColorFiberSection);
            this.SELECTION_INNER_BRUSH_ELEMENT = new SolidBrush(Properties.RenderingSettings.Default.SelectionInnerColorElement);

            // The order must match the return values of StatusIndex, because index 0 is none and
            // index 5 is fail with risk.
            this.STATUS_COLORS = new Color[]
            {
                Properties.RenderingSettings.Default.StatusNoneColor,
                Properties.RenderingSettings.Default.StatusRiskColor,
                Properties.RenderingSettings.Default.StatusPassColor,
                Properties.RenderingSettings.Default.StatusPassWithRiskColor,
                Properties.RenderingSettings.Default.StatusFailColor,
                Properties.RenderingSettings.Default.StatusFailWithRiskColor
            };

            // Each brush is built from the status color at the same index, so both arrays stay
            // aligned.
            this.STATUS_BRUSHES = new SolidBrush[]
            {
                new SolidBrush(STATUS_COLORS[0]),
                new SolidBrush(STATUS_COLORS[1]),
                new SolidBrush(STATUS_COLORS[2]),
                new SolidBrush(STATUS_COLORS[3]),
                new SolidBrush(STATUS_COLORS[4]),
                new SolidBrush(STATUS_COLORS[5])
            };

            // The pen colors come from their own settings rather than from STATUS_COLORS, but they
            // keep the same six-slot order.
            this.OVERVIEW_GROUP_BORDER_PENS = new Pen[]
            {
                new Pen(Properties.RenderingSettings.Default.OverviewGroupBorderStatusNoneColor),
                new Pen(Properties.RenderingSettings.Default.OverviewGroupBorderStatusRiskColor),
                new Pen(Properties.RenderingSettings.Default.OverviewGroupBorderStatusPassColor),
                new Pen(Properties.RenderingSettings.Default.OverviewGroupBorderStatusPassWithRiskColor),
                new Pen(Properties.RenderingSettings.Default.OverviewGroupBorderStatusFailColor),
                new Pen(Properties.RenderingSettings.Default.OverviewGroupBorderStatusFailWithRiskColor)
            };

            this.SPLITTER_TEXT_BRUSH = new SolidBrush(Properties.RenderingSettings.Default.SplitterForeColor);
        }

        /// <summary>
        /// The background color of the complete display.
        /// </summary>
        public virtual Color BackgroundColor
        {
            get
            {
                // Falls back to white when no brush exists.
                if (this.BACKGROUND_BRUSH != null)
                {
                    return this.BACKGROUND_BRUSH.Color;
                }
                return Color.White;
            }
            set
            {
                // The brush is replaced, not recolored. When no brush exists the new color is
                // dropped and the getter keeps reporting white.
                if (this.BACKGROUND_BRUSH != null)
                {
                    this.BACKGROUND_BRUSH.Dispose();
                    this.BACKGROUND_BRUSH = new SolidBrush(value);
                }
            }
        }

        /// <summary>
        /// The index in STATUS_COLORS, STATUS_BRUSHES and OVERVIEW_GROUP_BORDER_PENS (none, risk, pass, pass with risk,
        /// fail, fail with risk) of a verdict of the OLM validators; a verdict with none of these meanings is none.
        /// </summary>
        protected static int StatusIndex(MeasureState state)
        {
            // Many verdict kinds collapse into six slots. For example, ExceedThresholdWarning and
            // BadPerformed both give 1 (risk), Ok gives 2 (pass), and FailRisk gives 4 (fail), not
            // 5. Only FailWithRisk gives 5, and any value not listed falls to 0 (none).
            switch (state)
            {
                case MeasureState.Risk:
                case MeasureState.Warning:
                case MeasureState.Uncertain:
                case MeasureState.WarningRisk:
                case MeasureState.ExceedThresholdWarning:
                case MeasureState.ExceedThresholdPreWarning:
                case MeasureState.BadPerformed:
                    return 1;
                case MeasureState.Pass:
                case MeasureState.Passed:
                case MeasureState.Ok:
                case MeasureState.Success:
                case MeasureState.WellPerformed:
                    return 2;
                case MeasureState.PassWithRisk:
                    return 3;
                case MeasureState.Fail:
                case MeasureState.Failed:
                case MeasureState.Alarm:
                case MeasureState.Critical:
                case MeasureState.FailRisk:
                case MeasureState.BadFailed:
                case MeasureState.VeryBadFailed:
                case MeasureState.ExceedThresholdFail:
                    return 4;
                case MeasureState.FailWithRisk:
                    return 5;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Scale all rendering values according to the associated <see cref="PixelRatio"/> values.
        /// </summary>
        protected override void InitScaledValues()
        {
            // The base values are set up first, so the ScaleX and ScaleY calls below work with the
            // base scaling state.
            base.InitScaledValues();

            InitPlatformDependentVars();

            // Each value is written as a fixed number of units run through ScaleY or ScaleX, so
            // changing a size means changing the literal here, not the field.
            this.DEFAULT_LINE_HEIGHT = ScaleY(6);
            this.DEFAULT_LINE_HEIGHT_WITH_SELECTION = ScaleY(12);
            this.MINIMUM_SECTION_WIDTH = ScaleX(30);

            this.OVERVIEW_DEFAULT_LINE_HEIGHT_WITH_SELECTION = ScaleY(13);
            this.OVERVIEW_DEFAULT_LINE_HEIGHT = ScaleY(3);

            // The icon size is read from the bitmap as it is, and only the 8-unit margin goes
            // through ScaleX/ScaleY. Each read of DEFAULT_LINK_ELEMENT_SIZE fetches the bitmap
            // again.
            this.DEFAULT_LINK_ELEMENT_SIZE_WITH_SELECTION = new Size(DEFAULT_LINK_ELEMENT_SIZE.Width + ScaleX(8), DEFAULT_LINK_ELEMENT_SIZE.Height + ScaleY(8));
            this.DEFAULT_OVERVIEW_LINK_ELEMENT_WIDTH = ScaleX(6);
            this.DEFAULT_OVERVIEW_LINK_ELEMENT_HEIGHT = ScaleY(25);
            this.DEFAULT_SELECTION_BORDER_WIDTH = ScaleX(1);
            
            // The line height of the scroll indicator may be always constant 
            // (independent of resolution) because it must have the same length 
            // like the height of the image.
            if (PixelRatio == 1)
            {
                DEFAULT_SCROLL_INDICATOR_HEIGHT = 9;
            }
            else
            {
                DEFAULT_SCROLL_INDICATOR_HEIGHT = 12;
            }

            // Paired by index with LINK_ELEMENT_RELATIVE_DISTANCE, for example the 0.1 threshold
            // with ScaleX(35) and the top threshold 1 with ScaleX(120).
            this.LINK_ELEMENT_DISTANCE = new int[] { ScaleX(25), ScaleX(30), ScaleX(35), ScaleX(50), ScaleX(60), ScaleX(80), ScaleX(90), ScaleX(120) };

            // A pen left from an earlier call is disposed before it is replaced, so rescaling does
            // not leave the old GDI pen open.
            if (this.SELECTION_BORDER_PEN != null)
            {
                this.SELECTION_BORDER_PEN.Dispose();
            }
            this.SELECTION_BORDER_PEN = new Pen(Properties.RenderingSettings.Default.SelectionBorderColor, DEFAULT_SELECTION_BORDER_WIDTH);
        }

        /// <summary>
        /// Maps a relative distance onto a pixel spacing. The index becomes the count of thresholds
        /// strictly below the value, minus one, clamped to 0 at the low end. For example, 0.15 lies
        /// above 0.025, 0.05 and 0.1, so the index is 2 and the result is ScaleX(35). A value of
        /// exactly 0.1 stops at that threshold, giving index 1 and ScaleX(30). Any value up to
        /// 0.05, including zero or a negative number, gives ScaleX(25), and anything above 1 gives
        /// ScaleX(120).
        /// </summary>
        protected int TransformInPixel(double distancePercentage)
        {
            int index = -1;
            foreach (double relativeDistance in this.LINK_ELEMENT_RELATIVE_DISTANCE)
            {
                // Stops at the first threshold at or above the value, so the thresholds must stay
                // in ascending order.
                if (distancePercentage <= relativeDistance)
                {
                    break;
                }
                index++;
            }
            // A value at or below the first threshold never moves the index off -1, and this check
            // turns that into the first spacing.
            if (index < 0)
            {
                index = 0;
            }
            // Keeps the index inside the pixel table.
            if (index > this.LINK_ELEMENT_DISTANCE.Length - 1)
            {
                index = this.LINK_ELEMENT_DISTANCE.Length - 1;
            }
            return this.LINK_ELEMENT_DISTANCE[index];
        }

        /// <summary>
        /// Dispose also scaled elements of this <see cref="Ralsanex.Renderer.Gdi.CommonRenderer"/>. 
        /// </summary>
        /// <param name="disposing">
        /// <c>True</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Later calls, whichever argument they pass, do nothing once the flag is set.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // The array entries are disposed one by one, since disposing the array
                    // reference itself does not release the pens.
                    if (this.OVERVIEW_GROUP_BORDER_PENS != null &&
                        this.OVERVIEW_GROUP_BORDER_PENS.Length > 0)
                    {
                        foreach (Pen pen in this.OVERVIEW_GROUP_BORDER_PENS)
                        {
                            pen.Dispose();
                        }
                    }

                    if (this.SELECTION_BORDER_PEN != null)
                    {
                        this.SELECTION_BORDER_PEN.Dispose();
                    }

                    if (this.BACKGROUND_BRUSH != null)
                    {
                        this.BACKGROUND_BRUSH.Dispose();
                    }

                    if (this.SECTION_BRUSH_1 != null)
                    {
                        this.SECTION_BRUSH_1.Dispose();
                    }
                    if (this.SECTION_BRUSH_2 != null)
                    {
                        this.SECTION_BRUSH_2.Dispose();
                    }
                    if (this.SECTION_BRUSH_3 != null)
                    {
                        this.SECTION_BRUSH_3.Dispose();
                    }
                    if (this.SECTION_BRUSH_4 != null)
                    {
                        this.SECTION_BRUSH_4.Dispose();
                    }

                    if (this.SECTION_BRUSH_LARGE_1 != null)
                    {
                        this.SECTION_BRUSH_LARGE_1.Dispose();
                    }
                    if (this.SECTION_BRUSH_LARGE_2 != null)
                    {
                        this.SECTION_BRUSH_LARGE_2.Dispose();
                    }
                    if (this.SECTION_BRUSH_LARGE_3 != null)
                    {
                        this.SECTION_BRUSH_LARGE_3.Dispose();
                    }
                    if (this.SECTION_BRUSH_LARGE_4 != null)
                    {
                        this.SECTION_BRUSH_LARGE_4.Dispose();
                    }
                    if (this.SECTION_BRUSH_LARGE_5 != null)
                    {
                        this.SECTION_BRUSH_LARGE_5.Dispose();
                    }

                    if (this.OVERVIEW_BRUSH_LAYER_SCROLL != null)
                    {
                        this.OVERVIEW_BRUSH_LAYER_SCROLL.Dispose();
                    }
                    if (this.OVERVIEW_SECTION_BRUSH_1 != null)
                    {
                        this.OVERVIEW_SECTION_BRUSH_1.Dispose();
                    }
                    if (this.OVERVIEW_SECTION_BRUSH_2 != null)
                    {
                        this.OVERVIEW_SECTION_BRUSH_2.Dispose();
                    }
                    if (this.OVERVIEW_SECTION_BRUSH_3 != null)
                    {
                        this.OVERVIEW_SECTION_BRUSH_3.Dispose();
                    }

                    if (this.OVERVIEW_SECTION_BRUSH_LARGE_1 != null)
                    {
                        this.OVERVIEW_SECTION_BRUSH_LARGE_1.Dispose();
                    }
                    if (this.OVERVIEW_SECTION_BRUSH_LARGE_2 != null)
                    {
                        this.OVERVIEW_SECTION_BRUSH_LARGE_2.Dispose();
                    }
                    if (this.OVERVIEW_SECTION_BRUSH_LARGE_3 != null)
                    {
                        this.OVERVIEW_SECTION_BRUSH_LARGE_3.Dispose();
                    }
                    if (this.OVERVIEW_SECTION_BRUSH_LARGE_4 != null)
                    {
                        this.OVERVIEW_SECTION_BRUSH_LARGE_4.Dispose();
                    }

                    if (this.SELECTION_INNER_BRUSH_FIBER_SECTION != null)
                    {
                        this.SELECTION_INNER_BRUSH_FIBER_SECTION.Dispose();
                    }
                    if (this.SELECTION_INNER_BRUSH_ELEMENT != null)
                    {
                        this.SELECTION_INNER_BRUSH_ELEMENT.Dispose();
                    }

                    if (this.STATUS_BRUSHES != null &&
                        this.STATUS_BRUSHES.Length > 0)
                    {
                        foreach (SolidBrush brush in this.STATUS_BRUSHES)
                        {
                            brush.Dispose();
                        }
                    }

                    if (this.SPLITTER_TEXT_BRUSH != null)
                    {
                        this.SPLITTER_TEXT_BRUSH.Dispose();
                    }

                    // The base disposal runs only after this class has released its own objects,
                    // and only on the managed path.
                    base.Dispose(disposing);
                }
                // The flag is set on both paths, so a Dispose(false) before a Dispose(true) makes
                // the later call do nothing.
                this.disposed = true;
            }
        }

        private void InitPlatformDependentVars()
        {
        }

        /// <summary>
        /// Size of the loop-start bitmap that ScaledImageResources returns for this renderer,
        /// fetched again on every read.
        /// </summary>
        protected Size LOOP_ICON_SIZE
        {
            get
            {
                Bitmap img = ScaledImageResources.GetFiber_LoopStart(this);

                return img.Size;
            }
        }

        /// <summary>
        /// Size of the element state bitmap that ScaledImageResources returns for this renderer.
        /// The selection size in InitScaledValues is built from this value, and it is fetched again
        /// on every read.
        /// </summary>
        protected Size DEFAULT_LINK_ELEMENT_SIZE
        {
            get
            {
                Bitmap img = ScaledImageResources.GetELEMENT_STATE_0(this);

                return img.Size;
            }
        }
    }
}
