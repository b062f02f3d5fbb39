/*
 * Picks the icon bitmap for one link-view element from two resource sets: a cable-sized one
 * through FindElementType and a fiber-sized one through FindElementTypeForFiber. Both check in the
 * same order: the mixed-type flag first, then the OTDR merge-event bit, then any caller-supplied
 * image bytes, and finally the element type. Image bytes are decoded by GetImageFromData and
 * scaled by ResizeImage. For the element type, the icon comes either straight from the resources
 * or from a helper that also weighs direction, position in the link, reversal and custom flags.
 * Both entry points also blank the ref label for non-splitter types on some paths, so a splitter's
 * text reaches the caller unchanged.
 */
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Olm.UI.LinkView.Properties;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Ralsanex.Olm.UI.LinkView
{
    internal static class PaintHelper
    {
        /// <summary>
        /// Returns the cable-sized icon, and textToDraw is in/out. When differentElementType is
        /// set, the result is the unknown-event icon for any type but Unknown and the
        /// unknown-element icon for Unknown. On that path the label is left as passed.
        /// </summary>
        public static Bitmap FindElementType(FastReporter.LinkViewData.LinkViewData.ElementLocation elementLocation, FastReporter.LinkViewData.LinkViewData.ElementType type, FastReporter.LinkViewData.LinkViewData.Direction direction,ref string textToDraw, bool twoByNSplitter, bool differentElementType, bool allElementReverted, bool isCustomElement, byte[] customElementData, bool isUnbalancedSplitterPassThru)
        {
            if (differentElementType)
            {
                if (type != FastReporter.LinkViewData.LinkViewData.ElementType.Unknown)
                {
                    return Resources.OTDR_Type_UnknownEvent;
                }
                return Resources.TYPE_UNKNOWN_ELEMENT;
            }
            // ElementType is tested as bit flags here. Any type value whose bits include all of
            // OtdrMergeEvent's bits takes this branch ahead of the switch below, and its label is
            // blanked.
            if ((type & FastReporter.LinkViewData.LinkViewData.ElementType.OtdrMergeEvent) == FastReporter.LinkViewData.LinkViewData.ElementType.OtdrMergeEvent)
            {
                textToDraw = string.Empty;
                return Resources.OTDR_Type_MergeEvent;
            }
            // Custom image bytes outrank the type switch and are stretched to 58x54. This return
            // comes before the label is cleared, so here textToDraw stays as passed in. The
            // decoded image is disposed once the resized bitmap exists, and the returned bitmap
            // belongs to the caller.
            if (customElementData != null)
            {
                using (Image image = GetImageFromData(customElementData))
                {
                    return ResizeImage(image, 58, 54);
                }
            }
            // From here on only Splitter and UnbalancedSplitter keep their label. The unbalanced
            // case needs it intact, because its helper reads the text to choose the icon.
            if (type != FastReporter.LinkViewData.LinkViewData.ElementType.Splitter && type != FastReporter.LinkViewData.LinkViewData.ElementType.UnbalancedSplitter)
            {
                textToDraw = string.Empty;
            }
            switch (type)
            {
                // Gives the same unknown-element icon that the mixed-type branch gives for
                // Unknown.
                case FastReporter.LinkViewData.LinkViewData.ElementType.Unknown:
                    return Resources.TYPE_UNKNOWN_ELEMENT;
                // Connector, Splice and Splitter icons depend on more than the type, so their
                // choice is delegated to the helpers below.
                case FastReporter.LinkViewData.LinkViewData.ElementType.Connector:
                    return GetBitmapForConnector(elementLocation, direction, isCustomElement);
                case FastReporter.LinkViewData.LinkViewData.ElementType.Splice:
                    return GetBitmapForSplice(direction, isCustomElement);
                case FastReporter.LinkViewData.LinkViewData.ElementType.Splitter:
                    return GetBitmapForSplitter(direction,twoByNSplitter, allElementReverted);
                case FastReporter.LinkViewData.LinkViewData.ElementType.OutOfRange:
                    return Resources.TYPE_OUT_OF_RANGE_RIGHT;
                case FastReporter.LinkViewData.LinkViewData.ElementType.Macrobend:
                    return Resources.TYPE_MACROBEND;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrContinuousFiber:
                    return Resources.OTDR_Type_ContinuousFiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrEcho:
                    return Resources.OTDR_Type_Echo;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrEndOfAnalysis:
                    return Resources.OTDR_Type_EndOfAnalysis;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrLaunchLevel:
                    return Resources.OTDR_Type_LaunchLevel;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrNegativeSplice:
                    return Resources.OTDR_Type_NegativeSplice;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrPositiveSplice:
                    return Resources.OTDR_Type_PositiveSplice;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrReflective:
                    return Resources.OTDR_Type_Reflective;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrPossibleEcho:
                    return Resources.OTDR_Type_PossibleEcho;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrUnknown:
                    return Resources.OTDR_Type_UnknownEvent;
                case FastReporter.LinkViewData.LinkViewData.ElementType.Coupler:
                    return Resources.OTDR_Type_Coupler;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrSplitter:
                    return Resources.BK_Splitter_32;
                case FastReporter.LinkViewData.LinkViewData.ElementType.Unexpected:
                    return Resources.Fault_Cable;
                case FastReporter.LinkViewData.LinkViewData.ElementType.Switch:
                    return Resources.Switch_Cable;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrCoupler:
                    return Resources.TYPE_COUPLER_CENTER;
                case FastReporter.LinkViewData.LinkViewData.ElementType.UnbalancedSplitter:
                    return GetBitmapForUnbalancedSplitter(textToDraw,isUnbalancedSplitterPassThru);
                // Any value not listed, including flag combinations other than those holding the
                // merge bit, gets the multiple-element icon.
                default:
                    return Resources.TYPE_MULTIPLE_ELEMENT;
            }
        }
        /// <summary>
        /// Picks one of three unbalanced-splitter icons. A label ending in "1:1" (ordinal
        /// comparison) wins over the pass-through flag, so "Ratio 1:1" gives the no-split icon even
        /// when isUnbalancedSplitterPassThru is true. Unlike the fiber variant, which needs an
        /// exact "1:1", a suffix match is enough here.
        /// </summary>
        private static Bitmap GetBitmapForUnbalancedSplitter(string textToDraw, bool isUnbalancedSplitterPassThru)
        {
            if(textToDraw.EndsWith("1:1", StringComparison.Ordinal))
            {
                return Resources.TYPE_UNBALANCED_SPLITTER_NONE_SPLITTER;
            }
            else if(isUnbalancedSplitterPassThru)
            {
                return Resources.TYPE_UNBALANCED_SPLITTER_THRU;
            }
            return Resources.TYPE_UNBALANCED_SPLITTER_TAP;
        }

        /// <summary>
        /// A 2xN splitter ignores direction and varies only by reversal. Otherwise direction picks
        /// the combiner icon, with Right mapped to the _LEFT resource and Left to the _RIGHT one.
        /// In every branch allElementReverted selects the _REVERTED form, and directions not listed
        /// fall back to the plain combiner.
        /// </summary>
        private static Bitmap GetBitmapForSplitter(FastReporter.LinkViewData.LinkViewData.Direction direction, bool twoByNSplitter, bool allElementReverted)
        {
            if (twoByNSplitter)
            {
                if (!allElementReverted)
                {
                    return Resources.TYPE_2N_SPLITTER;
                }
                return Resources.TYPE_2N_SPLITTER_REVERTED;
            }
            switch (direction)
            {
                case FastReporter.LinkViewData.LinkViewData.Direction.Center:
                    if (!allElementReverted)
                    {
                        return Resources.TYPE_COMBINER_CENTER;
                    }
                    return Resources.TYPE_COMBINER_CENTER_REVERTED;
                case FastReporter.LinkViewData.LinkViewData.Direction.Right:
                    if (!allElementReverted)
                    {
                        return Resources.TYPE_COMBINER_LEFT;
                    }
                    return Resources.TYPE_COMBINER_LEFT_REVERTED;
                case FastReporter.LinkViewData.LinkViewData.Direction.Left:
                    if (!allElementReverted)
                    {
                        return Resources.TYPE_COMBINER_RIGHT;
                    }
                    return Resources.TYPE_COMBINER_RIGHT_REVERTED;
                default:
                    if (!allElementReverted)
                    {
                        return Resources.TYPE_COMBINER;
                    }
                    return Resources.TYPE_COMBINER_REVERTED;
            }
        }

        /// <summary>
        /// A custom element gets the plain splice icon, the same one an unlisted direction gets.
        /// Otherwise Right maps to the _LEFT resource and Left to _RIGHT.
        /// </summary>
        private static Bitmap GetBitmapForSplice(FastReporter.LinkViewData.LinkViewData.Direction direction, bool isCustomElement)
        {
            if (isCustomElement)
            {
                return Resources.TYPE_SPLICE;
            }
            switch (direction)
            {
                case FastReporter.LinkViewData.LinkViewData.Direction.Center:
                    return Resources.TYPE_SPLICE_CENTER;
                case FastReporter.LinkViewData.LinkViewData.Direction.Right:
                    return Resources.TYPE_SPLICE_LEFT;
                case FastReporter.LinkViewData.LinkViewData.Direction.Left:
                    return Resources.TYPE_SPLICE_RIGHT;
                default:
                    return Resources.TYPE_SPLICE;
            }
        }

        /// <summary>
        /// Custom connectors get the plain icon whatever their position. For the first and last
        /// connector, direction is normalised first and then decides between two end icons.
        /// Connectors at any other location use direction as passed.
        /// </summary>
        private static Bitmap GetBitmapForConnector(FastReporter.LinkViewData.LinkViewData.ElementLocation elementLocation, FastReporter.LinkViewData.LinkViewData.Direction direction, bool isCustomElement)
        {
            if (isCustomElement)
            {
                return Resources.TYPE_CONNECTOR;
            }
            switch (elementLocation)
            {
                case FastReporter.LinkViewData.LinkViewData.ElementLocation.FirstConnector:
                    if (direction == FastReporter.LinkViewData.LinkViewData.Direction.Left || direction == FastReporter.LinkViewData.LinkViewData.Direction.Center)
                    {
                        direction = FastReporter.LinkViewData.LinkViewData.Direction.Right;
                    }
                    break;
                case FastReporter.LinkViewData.LinkViewData.ElementLocation.LastConnector:
                    if (direction == FastReporter.LinkViewData.LinkViewData.Direction.Right || direction == FastReporter.LinkViewData.LinkViewData.Direction.Center)
                    {
                        direction = FastReporter.LinkViewData.LinkViewData.Direction.Left;
                    }
                    break;
            }
            switch (elementLocation)
            {
                case FastReporter.LinkViewData.LinkViewData.ElementLocation.FirstConnector:
                    if (direction == FastReporter.LinkViewData.LinkViewData.Direction.Right)
                    {
                        return Resources.TYPE_CONNECTOR_FIRST_LEFT;
                    }
                    return Resources.TYPE_CONNECTOR_FIRST;
                case FastReporter.LinkViewData.LinkViewData.ElementLocation.LastConnector:
                    if (direction == FastReporter.LinkViewData.LinkViewData.Direction.Left)
                    {
                        return Resources.TYPE_ENDOFFIBER_RIGHT;
                    }
                    return Resources.TYPE_ENDOFFIBER;
                default:
                    // Connectors between the ends map Right to the _LEFT resource and Left to
                    // _RIGHT, as splices do.
                    switch (direction)
                    {
                        case FastReporter.LinkViewData.LinkViewData.Direction.Center:
                            return Resources.TYPE_CONNECTOR_CENTER;
                        case FastReporter.LinkViewData.LinkViewData.Direction.Right:
                            return Resources.TYPE_CONNECTOR_LEFT;
                        case FastReporter.LinkViewData.LinkViewData.Direction.Left:
                            return Resources.TYPE_CONNECTOR_RIGHT;
                        default:
                            return Resources.TYPE_CONNECTOR;
                    }
            }
        }

        /// <summary>
        /// Returns null for null bytes. It also returns null for bytes that cannot be decoded,
        /// since every exception raised while decoding is swallowed.
        /// </summary>
        private static Image GetImageFromData(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            try
            {
                // The decoded bitmap is copied before its stream is disposed on return, because
                // GDI+ expects such a stream to stay open for the source bitmap's lifetime.
                using (MemoryStream memoryStream = new MemoryStream(data))
                using (Bitmap source = new Bitmap(memoryStream))
                {
                    Bitmap copy = new Bitmap(source);
                    // Carries the source's DPI over to the copy.
                    copy.SetResolution(source.HorizontalResolution, source.VerticalResolution);
                    return copy;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Draws the whole source into a width x height bitmap and stretches each axis on its own,
        /// so aspect ratio is not kept. For example, a 116x54 source drawn to 58x54 is halved in
        /// width only. The result takes the source's DPI.
        /// </summary>
        private static Bitmap ResizeImage(Image image, int width, int height)
        {
            Rectangle rect = new Rectangle(0, 0, width, height);
            // Bitmap(width, height) creates a 32-bit ARGB bitmap whose pixels start fully
            // transparent.
            Bitmap bitmap = new Bitmap(width, height);
            bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // SourceCopy writes source pixels, alpha included, over the new bitmap instead of
                // blending them with its transparent starting content.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                using (ImageAttributes imageAttributes = new ImageAttributes())
                {
                    // Mirrored tiling gives the bicubic filter real neighbouring pixels to sample
                    // past the source edges. This keeps a faint semi-transparent fringe off the
                    // borders of the scaled result.
                    imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                    return bitmap;
                }
            }
        }

        /// <summary>
        /// Fiber-sized counterpart of FindElementType, with the same branch order but ___Fiber
        /// resources and a 36x36 size for custom images. Here the label is cleared for non-splitter
        /// types before the merge-event and custom-image checks. As a result, those returns also
        /// leave an empty label unless the type is Splitter or UnbalancedSplitter.
        /// </summary>
        public static Bitmap FindElementTypeForFiber(FastReporter.LinkViewData.LinkViewData.ElementLocation elementLocation, FastReporter.LinkViewData.LinkViewData.ElementType type, FastReporter.LinkViewData.LinkViewData.Direction direction, ref string textToDraw, bool twoByNSplitter, bool differentElementType, bool allElementReverted, bool isCustomElement, byte[] customElementData, bool isUnbalancedSplitterPassThru)
        {
            // Same mixed-type rule as in FindElementType, applied to the fiber icons; the label is
            // untouched on this path.
            if (differentElementType)
            {
                if (type != FastReporter.LinkViewData.LinkViewData.ElementType.Unknown)
                {
                    return Resources.OTDR_Type_UnknownEvent_Fiber;
                }
                return Resources.TYPE_UNKNOWN_ELEMENT___Fiber;
            }
            if (type != FastReporter.LinkViewData.LinkViewData.ElementType.Splitter && type != FastReporter.LinkViewData.LinkViewData.ElementType.UnbalancedSplitter)
            {
                textToDraw = string.Empty;
            }
            // Same bit-flag test as in FindElementType, placed after the label step here.
            if ((type & FastReporter.LinkViewData.LinkViewData.ElementType.OtdrMergeEvent) == FastReporter.LinkViewData.LinkViewData.ElementType.OtdrMergeEvent)
            {
                return Resources.OTDR_Type_MergeEvent_Fiber;
            }
            // Custom bytes outrank the type switch and are scaled to a square 36x36, so a
            // non-square source comes out distorted.
            if (customElementData != null)
            {
                using (Image image = GetImageFromData(customElementData))
                {
                    return ResizeImage(image, 36, 36);
                }
            }
            switch (type)
            {
                case FastReporter.LinkViewData.LinkViewData.ElementType.Unknown:
                    return Resources.TYPE_UNKNOWN_ELEMENT___Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.Connector:
                    return GetBitmapForConnectorForFiber(elementLocation, direction, isCustomElement);
                case FastReporter.LinkViewData.LinkViewData.ElementType.Splice:
                    return GetBitmapForSpliceForFiber(direction, isCustomElement);
                case FastReporter.LinkViewData.LinkViewData.ElementType.Splitter:
                    return GetBitmapForSplitterForFiber(direction, twoByNSplitter, allElementReverted);
                case FastReporter.LinkViewData.LinkViewData.ElementType.OutOfRange:
                    return Resources.TYPE_OUT_OF_RANGE_RIGHT___Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.Macrobend:
                    return Resources.TYPE_MACROBEND___Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrContinuousFiber:
                    return Resources.OTDR_Type_ContinuousFiber_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrEcho:
                    return Resources.OTDR_Type_Echo_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrEndOfAnalysis:
                    return Resources.OTDR_Type_EndOfAnalysis_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrLaunchLevel:
                    return Resources.OTDR_Type_LaunchLevel_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrNegativeSplice:
                    return Resources.OTDR_Type_NegativeSplice_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrPositiveSplice:
                    return Resources.OTDR_Type_PositiveSplice_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrReflective:
                    return Resources.OTDR_Type_Reflective_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrPossibleEcho:
                    return Resources.OTDR_Type_PossibleEcho_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.Coupler:
                    return Resources.OTDR_Type_Coupler_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrSplitter:
                    return Resources.BK_Splitter_32;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrUnknown:
                    return Resources.OTDR_Type_UnknownEvent_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.Unexpected:
                    return Resources.Fault_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.Switch:
                    return Resources.Switch_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.OtdrCoupler:
                    return Resources.TYPE_COUPLER_Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementType.UnbalancedSplitter:
                    return GetBitmapForUnbalancedSplitterForFiber(textToDraw,isUnbalancedSplitterPassThru);
                default:
                    return Resources.TYPE_MULTIPLE_ELEMENT___Fiber;
            }
        }
        /// <summary>
        /// Unlike the cable variant, only a label exactly equal to "1:1" (ordinal equality) selects
        /// the no-split icon. "Ratio 1:1" falls through to the pass-through or tap icon.
        /// </summary>
        private static Bitmap GetBitmapForUnbalancedSplitterForFiber(string textToDraw, bool isUnbalancedSplitterPassThru)
        {
            if(textToDraw == "1:1")
            {
                return Resources.TYPE_UNBALANCED_SPLITTER_NONE_SPLITTER_FIBER;
            }
            if(isUnbalancedSplitterPassThru)
            {
                return Resources.TYPE_UNBALANCED_SPLITTER_THRU_FIBER;
            }
            return Resources.TYPE_UNBALANCED_SPLITTER_TAP_FIBER;
        }

        /// <summary>
        /// Same selection as GetBitmapForSplitter, using the fiber resource set.
        /// </summary>
        private static Bitmap GetBitmapForSplitterForFiber(FastReporter.LinkViewData.LinkViewData.Direction direction, bool twoByNSplitter, bool allElementReverted)
        {
            if (twoByNSplitter)
            {
                if (!allElementReverted)
                {
                    return Resources.TYPE_2N_SPLITTER___Fiber;
                }
                return Resources.TYPE_2N_SPLITTER___Fiber_REVERTED;
            }
            switch (direction)
            {
                case FastReporter.LinkViewData.LinkViewData.Direction.Center:
                    if (!allElementReverted)
                    {
                        return Resources.TYPE_COMBINER_CENTER___Fiber;
                    }
                    return Resources.TYPE_COMBINER_CENTER___Fiber_REVERTED;
                case FastReporter.LinkViewData.LinkViewData.Direction.Right:
                    if (!allElementReverted)
                    {
                        return Resources.TYPE_COMBINER_LEFT___Fiber;
                    }
                    return Resources.TYPE_COMBINER_LEFT___Fiber_REVERTED;
                case FastReporter.LinkViewData.LinkViewData.Direction.Left:
                    if (!allElementReverted)
                    {
                        return Resources.TYPE_COMBINER_RIGHT___Fiber;
                    }
                    return Resources.TYPE_COMBINER_RIGHT___Fiber_REVERTED;
                default:
                    if (!allElementReverted)
                    {
                        return Resources.TYPE_COMBINER___Fiber;
                    }
                    return Resources.TYPE_COMBINER___Fiber_REVERTED;
            }
        }

        /// <summary>
        /// Same rules as GetBitmapForSplice, using fiber resources.
        /// </summary>
        private static Bitmap GetBitmapForSpliceForFiber(FastReporter.LinkViewData.LinkViewData.Direction direction, bool isCustomElement)
        {
            if (isCustomElement)
            {
                return Resources.TYPE_SPLICE_Fiber;
            }
            switch (direction)
            {
                case FastReporter.LinkViewData.LinkViewData.Direction.Center:
                    return Resources.TYPE_SPLICE_CENTER___Fiber;
                case FastReporter.LinkViewData.LinkViewData.Direction.Right:
                    return Resources.TYPE_SPLICE_LEFT___Fiber;
                case FastReporter.LinkViewData.LinkViewData.Direction.Left:
                    return Resources.TYPE_SPLICE_RIGHT___Fiber;
                default:
                    return Resources.TYPE_SPLICE_Fiber;
            }
        }

        /// <summary>
        /// Same normalisation and selection as GetBitmapForConnector, using fiber resources.
        /// </summary>
        private static Bitmap GetBitmapForConnectorForFiber(FastReporter.LinkViewData.LinkViewData.ElementLocation elementLocation, FastReporter.LinkViewData.LinkViewData.Direction direction, bool isCustomElement)
        {
            if (isCustomElement)
            {
                return Resources.TYPE_CONNECTOR_Fiber;
            }
            // As in the cable variant, FirstConnector with Left or Center ends on
            // TYPE_CONNECTOR_FIRST_LEFT___Fiber. LastConnector with Right or Center ends on
            // TYPE_ENDOFFIBER_RIGHT___Fiber.
            switch (elementLocation)
            {
                case FastReporter.LinkViewData.LinkViewData.ElementLocation.FirstConnector:
                    if (direction == FastReporter.LinkViewData.LinkViewData.Direction.Left || direction == FastReporter.LinkViewData.LinkViewData.Direction.Center)
                    {
                        direction = FastReporter.LinkViewData.LinkViewData.Direction.Right;
                    }
                    break;
                case FastReporter.LinkViewData.LinkViewData.ElementLocation.LastConnector:
                    if (direction == FastReporter.LinkViewData.LinkViewData.Direction.Right || direction == FastReporter.LinkViewData.LinkViewData.Direction.Center)
                    {
                        direction = FastReporter.LinkViewData.LinkViewData.Direction.Left;
                    }
                    break;
            }
            switch (elementLocation)
            {
                case FastReporter.LinkViewData.LinkViewData.ElementLocation.FirstConnector:
                    if (direction == FastReporter.LinkViewData.LinkViewData.Direction.Right)
                    {
                        return Resources.TYPE_CONNECTOR_FIRST_LEFT___Fiber;
                    }
                    return Resources.TYPE_CONNECTOR_FIRST___Fiber;
                case FastReporter.LinkViewData.LinkViewData.ElementLocation.LastConnector:
                    if (direction == FastReporter.LinkViewData.LinkViewData.Direction.Left)
                    {
                        return Resources.TYPE_ENDOFFIBER_RIGHT___Fiber;
                    }
                    return Resources.TYPE_ENDOFFIBER___Fiber;
                default:
                    switch (direction)
                    {
                        case FastReporter.LinkViewData.LinkViewData.Direction.Center:
                            return Resources.TYPE_CONNECTOR_CENTER;
                        case FastReporter.LinkViewData.LinkViewData.Direction.Right:
                            return Resources.TYPE_CONNECTOR_LEFT___Fiber;
                        case FastReporter.LinkViewData.LinkViewData.Direction.Left:
                            return Resources.TYPE_CONNECTOR_RIGHT___Fiber;
                        default:
                            return Resources.TYPE_CONNECTOR_Fiber;
                    }
            }
        }
    }
}
