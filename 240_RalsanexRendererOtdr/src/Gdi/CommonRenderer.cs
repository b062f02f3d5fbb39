/*
 * Adds OTDR-specific drawing resources to the base GDI renderer. Brushes, colors and fonts are
 * static and built once from rendering settings. The pens and canvas sizes belong to each instance
 * and are rebuilt whenever InitScaledValues runs. Bitmap accessors return the small or large
 * scaled image depending on IsSmallImages. InitScaledValues calls the base version, derives the
 * selection border width, recreates both pens and then computes the canvas and destination sizes.
 * Event geometry is read from the current background image, so it follows the switch made by
 * LoadSmallImages and LoadLargeImages.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Ralsanex.Renderer.Otdr.Layers;
using Ralsanex.Renderer.Otdr.Properties;

namespace Ralsanex.Renderer.Otdr.Gdi
{
    public class CommonRenderer : Renderer.Gdi.CommonRenderer
    {
        /// <summary>
        /// Selection border thickness from ScaleY(1). It is zero until InitScaledValues runs, and
        /// then serves as the width of both pens and as the padding added to fiber section heights.
        /// </summary>
        protected int DEFAULT_SELECTION_BORDER_WIDTH;
        /// <summary>
        /// Owned by this instance. InitScaledValues replaces it each time, and Dispose releases it.
        /// </summary>
        protected Pen SELECTION_BORDER_PEN;

        // ratio of selection background / background
        private const double selection_icon_ratio = 1.6666666666666667;

        /// <summary>
        /// Shared by every instance and created once in the static constructor. Dispose does not
        /// release them.
        /// </summary>
        protected readonly static SolidBrush SELECTION_INNER_BRUSH_FIBER_SECTION;
        protected readonly static SolidBrush TEXT_BRUSH;
        protected readonly static Color BACKGROUND_COLOR;
        protected readonly static SolidBrush DETAILS_TABLE_ROW_BACKCOLOR_BRUSH;
        protected readonly static SolidBrush DETAILS_TABLE_ALTERNATE_ROW_BACKCOLOR_BRUSH;
        protected readonly static SolidBrush SELECTION_INNER_COLOR_ELEMENT;

        /// <summary>
        /// Same color and width as SELECTION_BORDER_PEN, but a separate object, so each pen is
        /// disposed on its own.
        /// </summary>
        protected Pen BORDER_PEN;

        /// <summary>
        /// The normal font takes both family and size from the renderer-wide settings. The small
        /// font uses the same family fixed at 7 points.
        /// </summary>
        protected readonly static Font NORMAL_SIZE_FONT;
        protected readonly static Font SMALL_SIZE_FONT;

        /// <summary>
        /// Runs once before first use. Colors come from the OTDR settings class, while the fonts
        /// below read the base renderer's settings class.
        /// </summary>
        static CommonRenderer()
        {
            BACKGROUND_COLOR = RenderingSettings.Default.BackgroundColor;
            SELECTION_INNER_BRUSH_FIBER_SECTION = new SolidBrush(RenderingSettings.Default.SelectionInnerColorFiberSection);
            TEXT_BRUSH = new SolidBrush(RenderingSettings.Default.TextColor);

            DETAILS_TABLE_ROW_BACKCOLOR_BRUSH = new SolidBrush(RenderingSettings.Default.DetailsTableRowBackColor);
            DETAILS_TABLE_ALTERNATE_ROW_BACKCOLOR_BRUSH = new SolidBrush(RenderingSettings.Default.DetailsTableAlternateRowBackColor);
            SELECTION_INNER_COLOR_ELEMENT = new SolidBrush(RenderingSettings.Default.SelectionInnerColorElement);

            NORMAL_SIZE_FONT = new Font(Ralsanex.Renderer.Properties.RenderingSettings.Default.FontFamily, Ralsanex.Renderer.Properties.RenderingSettings.Default.FontSize, FontStyle.Regular);
            SMALL_SIZE_FONT = new Font(Ralsanex.Renderer.Properties.RenderingSettings.Default.FontFamily, 7.0f, FontStyle.Regular);
        }

        protected override void InitScaledValues()
        {
            // The base values are set up before anything below calls ScaleY or reads scaled
            // images.
            base.InitScaledValues();

            DEFAULT_SELECTION_BORDER_WIDTH = ScaleY(1);

            // InitScaledValues can run more than once, so the previous pen is released before it
            // is replaced; otherwise its GDI handle would be left open.
            if (SELECTION_BORDER_PEN != null)
            {
                SELECTION_BORDER_PEN.Dispose();
            }

            SELECTION_BORDER_PEN = new Pen(RenderingSettings.Default.SelectionBorderColor, DEFAULT_SELECTION_BORDER_WIDTH);

            if (BORDER_PEN != null)
            {
                BORDER_PEN.Dispose();
            }

            BORDER_PEN = new Pen(RenderingSettings.Default.SelectionBorderColor, DEFAULT_SELECTION_BORDER_WIDTH);


            // Must come after DEFAULT_SELECTION_BORDER_WIDTH is set, because the fiber section
            // sizes add twice that width.
            InitPlatformDependantScaledValues();
        }

        /// <summary>
        /// Only flips the flag. Every bitmap accessor and the sizes read from them, such as
        /// EVENT_SIZE and EVENT_SIZE_WITH_SELECTION, switch on their next read.
        /// </summary>
        protected void LoadLargeImages()
        {
            IsSmallImages = false;
        }

        protected void LoadSmallImages()
        {
            IsSmallImages = true;
        }

        /// <summary>
        /// Defaults to false, so large images are used until LoadSmallImages is called.
        /// </summary>
        protected bool IsSmallImages { get; private set; }

        /* Helper Rects & Sizes ################################################## */
        protected Point EVENT_BACKGROUND_POSITION
        {
            // Offset that centres the event background inside the selection-sized area. For a
            // 30x30 event the selection size is 50x50, giving (10, 10).
            get { return new Point((EVENT_SIZE_WITH_SELECTION.Width - EVENT_SIZE.Width) / 2, (EVENT_SIZE_WITH_SELECTION.Height - EVENT_SIZE.Height) / 2); }
        }

        protected Size EVENT_SIZE_WITH_SELECTION
        {
            get
            {
                // The cast truncates. A 20-pixel side gives 33.33, then 33, and the odd check
                // below turns it into 32, so the offset above becomes (32 - 20) / 2 = 6.
                int width = (int)(selection_icon_ratio * EVENT_SIZE.Width);
                int height = (int)(selection_icon_ratio * EVENT_SIZE.Height);

                // Takes off one pixel from each odd dimension so that both end up even.
                width = (width % 2 != 0) ? width - 1 : width;
                height = (height % 2 != 0) ? height - 1 : height;

                return new Size(width, height);
            }
        }

        protected Size FIBER_SECTION_ENABLED_SIZE
        {
            // The width comes from settings and is halved for small images. The height comes from
            // the neutral segment bitmap, which has no small or large variant.
            get { return new Size { Width = FiberSectionEnabledWidth, Height = SegmentNeutral.Height }; }
        }

        protected int FIBER_SECTION_HEIGHT_WITH_SELECTION
        {
            // Half the event height plus one border above and one below. A 30-pixel event with a
            // 1-pixel border gives 15 + 2 = 17.
            get { return EVENT_SIZE.Height / 2 + 2 * DEFAULT_SELECTION_BORDER_WIDTH; }
        }

        /* Resizing Load Resources ############################################## */

        protected int FiberSectionEnabledWidth
        {
            // Integer halving, so an odd setting of 41 gives 20.
            get { return (IsSmallImages) ? RenderingSettings.Default.FiberSectionEnabledWidth / 2 : RenderingSettings.Default.FiberSectionEnabledWidth; }
        }

        protected int FiberSectionDisabledWidth
        {
            get { return (IsSmallImages) ? RenderingSettings.Default.FiberSectionDisabledWidth / 2 : RenderingSettings.Default.FiberSectionDisabledWidth; }
        }

        // ANCHORS

        protected Bitmap BG_Fail
        {
            // Each image accessor passes this renderer to ScaledImageResources and picks the Small
            // or Large getter on every read, so a change of IsSmallImages takes effect without
            // reloading anything.
            get { return (IsSmallImages) ? ScaledImageResources.GetBG_Fail_Small(this) : ScaledImageResources.GetBG_Fail_Large(this); }
        }

        protected Bitmap BG_NoStatus
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBG_NoStatus_Small(this) : ScaledImageResources.GetBG_NoStatus_Large(this); }
        }

        protected Bitmap BG_Pass
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBG_Pass_Small(this) : ScaledImageResources.GetBG_Pass_Large(this); }
        }

        protected Bitmap BG_Warning
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBG_Warning_Small(this) : ScaledImageResources.GetBG_Warning_Large(this); }
        }

        protected Bitmap Pass
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetPass_Small(this) : ScaledImageResources.GetPass_Large(this); }
        }

        protected Bitmap Fail
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetFail_Small(this) : ScaledImageResources.GetFail_Large(this); }
        }

        protected Bitmap Bk_Continuous
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBk_Continuous_Small(this) : ScaledImageResources.GetBk_Continuous_Large(this); }
        }

        protected Bitmap Bk_Echo
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBk_Echo_Small(this) : ScaledImageResources.GetBk_Echo_Large(this); }
        }

        protected Bitmap Bk_EndOfFiber
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBk_EndOfFiber_Small(this) : ScaledImageResources.GetBk_EndOfFiber_Large(this); }
        }

        protected Bitmap Bk_Gainer
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBk_Gainer_Small(this) : ScaledImageResources.GetBk_Gainer_Large(this); }
        }

        protected Bitmap Bk_LaunchLevel
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBk_LaunchLevel_Small(this) : ScaledImageResources.GetBk_LaunchLevel_Large(this); }
        }

        protected Bitmap Bk_Merged
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBk_Merged_Small(this) : ScaledImageResources.GetBk_Merged_Large(this); }
        }

        protected Bitmap Bk_NonReflective
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBk_NonReflective_Small(this) : ScaledImageResources.GetBk_NonReflective_Large(this); }
        }

        protected Bitmap Bk_Reflective
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBk_Reflective_Small(this) : ScaledImageResources.GetBk_Reflective_Large(this); }
        }

        protected Bitmap Bk_Splitter
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBk_Splitter_Small(this) : ScaledImageResources.GetBk_Splitter_Large(this); }
        }

        protected Bitmap Bk_ReflectiveEcho
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBk_ReflectiveEcho_Small(this) : ScaledImageResources.GetBk_ReflectiveEcho_Large(this); }
        }

        protected Bitmap Bk_CouplerPort
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBk_CouplerPort_Small(this) : ScaledImageResources.GetBk_CouplerPort_Large(this); }
        }

        protected Bitmap Bk_ReflectiveGainer
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetBk_ReflectiveGainer_Small(this) : ScaledImageResources.GetBk_ReflectiveGainer_Large(this); }
        }

        protected Bitmap SpanEnd
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetSpanEnd_Small(this) : ScaledImageResources.GetSpanEnd_Large(this); }
        }

        protected Bitmap SpanStart
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetSpanStart_Small(this) : ScaledImageResources.GetSpanStart_Large(this); }
        }

        protected Bitmap Warning
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetWarning_Small(this) : ScaledImageResources.GetWarning_Large(this); }
        }

        protected Bitmap Macrobend
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetMacrobend_Small(this) : ScaledImageResources.GetMacrobend_Large(this); }
        }

        // FIBER SECTIONS

        protected static Bitmap SegmentNeutral
        {
            // Fiber section segments are static and have one size only, unlike the event images.
            get { return ScaledImageResources.SegmentNeutral; }
        }

        protected static Bitmap SegmentFail
        {
            get { return ScaledImageResources.SegmentFail; }
        }

        protected static Bitmap SegmentPass
        {
            get { return ScaledImageResources.SegmentPass; }
        }


        // WHITE EVENTS

        protected Bitmap Wh_Continuous
        {
            // White event images follow the same small/large selection as the black ones above.
            get { return (IsSmallImages) ? ScaledImageResources.GetWh_Continuous_Small(this) : ScaledImageResources.GetWh_Continuous_Large(this); }
        }

        protected Bitmap Wh_Echo
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetWh_Echo_Small(this) : ScaledImageResources.GetWh_Echo_Large(this); }
        }

        protected Bitmap Wh_EndOfFiber
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetWh_EndOfFiber_Small(this) : ScaledImageResources.GetWh_EndOfFiber_Large(this); }
        }

        protected Bitmap Wh_Gainer
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetWh_Gainer_Small(this) : ScaledImageResources.GetWh_Gainer_Large(this); }
        }

        protected Bitmap Wh_LaunchLevel
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetWh_LaunchLevel_Small(this) : ScaledImageResources.GetWh_LaunchLevel_Large(this); }
        }

        protected Bitmap Wh_Merged
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetWh_Merged_Small(this) : ScaledImageResources.GetWh_Merged_Large(this); }
        }

        protected Bitmap Wh_NonReflective
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetWh_NonReflective_Small(this) : ScaledImageResources.GetWh_NonReflective_Large(this); }
        }

        protected Bitmap Wh_Reflective
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetWh_Reflective_Small(this) : ScaledImageResources.GetWh_Reflective_Large(this); }
        }

        protected Bitmap Wh_Splitter
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetWh_Splitter_Small(this) : ScaledImageResources.GetWh_Splitter_Large(this); }
        }

        protected Bitmap Wh_ReflectiveEcho
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetWh_ReflectiveEcho_Small(this) : ScaledImageResources.GetWh_ReflectiveEcho_Large(this); }
        }

        protected Bitmap Wh_CouplerPort
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetWh_CouplerPort_Small(this) : ScaledImageResources.GetWh_CouplerPort_Large(this); }
        }

        protected Bitmap Wh_ReflectiveGainer
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetWh_ReflectiveGainer_Small(this) : ScaledImageResources.GetWh_ReflectiveGainer_Large(this); }
        }

        protected Bitmap Comment
        {
            get { return (IsSmallImages) ? ScaledImageResources.GetComment_Small(this) : ScaledImageResources.GetComment_Large(this); }
        }
        
        // IMAGE DESTINATION SIZES

        protected Size EVENT_CANVAS_SIZE;
        /// <summary>
        /// These sizes are filled only by InitPlatformDependantScaledValues and stay empty until
        /// InitScaledValues has run.
        /// </summary>
        protected Size FIBER_SECTION_CANVAS_SIZE;
        protected Size EVENT_LARGE_SIZE;
        protected Size EVENT_SMALL_SIZE;
        protected Size FIBER_SECTION_LARGE_SIZE;
        protected Size FIBER_SECTION_SMALL_SIZE;

        /// <summary>
        /// Always reads both the large and the small no-status background, whatever IsSmallImages
        /// is, so the sizes cover both image sets.
        /// </summary>
        private void InitPlatformDependantScaledValues()
        {
            // The width fits one large and one small selection-sized icon side by side, and the
            // height fits six large ones. With 30x30 large and 15x15 small backgrounds this is
            // (int)(1.667 * 45) = 75 by 6 * 50 = 300.
            EVENT_CANVAS_SIZE = new Size((int)(selection_icon_ratio * (ScaledImageResources.GetBG_NoStatus_Large(this).Width + ScaledImageResources.GetBG_NoStatus_Small(this).Width)), 6 * (int)(selection_icon_ratio * ScaledImageResources.GetBG_NoStatus_Large(this).Height));
            
            // The width is a small plus a large enabled section, so a setting of 40 gives 20 + 40
            // = 60. The height is two large selected sections: a 30-pixel background with a
            // 1-pixel border gives 2 * (15 + 2) = 34.
            FIBER_SECTION_CANVAS_SIZE = new Size((RenderingSettings.Default.FiberSectionEnabledWidth / 2) + RenderingSettings.Default.FiberSectionEnabledWidth, 2*((ScaledImageResources.GetBG_NoStatus_Large(this).Size.Height / 2)+ 2*DEFAULT_SELECTION_BORDER_WIDTH));
            
            // These apply the ratio without the even-size adjustment of EVENT_SIZE_WITH_SELECTION,
            // so an odd value such as 33 can remain.
            EVENT_LARGE_SIZE = new Size((int)(selection_icon_ratio * ScaledImageResources.GetBG_NoStatus_Large(this).Width), (int)(selection_icon_ratio * ScaledImageResources.GetBG_NoStatus_Large(this).Height));
            EVENT_SMALL_SIZE = new Size((int)(selection_icon_ratio * ScaledImageResources.GetBG_NoStatus_Small(this).Width), (int)(selection_icon_ratio * ScaledImageResources.GetBG_NoStatus_Small(this).Height));
            // Uses the raw enabled-width setting rather than FiberSectionEnabledWidth, so the
            // result does not depend on IsSmallImages.
            FIBER_SECTION_LARGE_SIZE = new Size(RenderingSettings.Default.FiberSectionEnabledWidth, ((ScaledImageResources.GetBG_NoStatus_Large(this).Size.Height) / 2) + 2 * DEFAULT_SELECTION_BORDER_WIDTH);
            FIBER_SECTION_SMALL_SIZE = new Size(RenderingSettings.Default.FiberSectionEnabledWidth / 2, ((ScaledImageResources.GetBG_NoStatus_Small(this).Size.Height) / 2) + 2 * DEFAULT_SELECTION_BORDER_WIDTH);
        }

        /// <summary>
        /// Depends on IsSmallImages through BG_NoStatus.
        /// </summary>
        protected Size EVENT_SIZE { get { return BG_NoStatus.Size; } }

        protected Size SPAN_SIZE { get { return SpanStart.Size; } } // All Span events have same symbol
		
		protected Size EVENT_STATUS_SIZE { get { return Pass.Size; } } // All status symbols are same size
        protected Size COMMENT_SIZE { get { return Comment.Size; } } // Comment symbol is only non-standard size

        /* #region IDisposable Members ########################################### */
        private bool disposed;

        /// <summary>
        /// The disposed flag turns repeated calls into no-ops. The pens and the base class are
        /// released only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (SELECTION_BORDER_PEN != null)
                    {
                        SELECTION_BORDER_PEN.Dispose();
                        // Set to null so that a later null check never disposes this pen a second
                        // time.
                        SELECTION_BORDER_PEN = null;
                    }

                    if (BORDER_PEN != null)
                    {
                        BORDER_PEN.Dispose();
                        BORDER_PEN = null;
                    }

                    base.Dispose(true);
                }

                disposed = true;
            }
        }
        /* #endregion */
    }
}
