/*
 * Composes small list icons for trace events from three bitmaps drawn side by side: a span-status
 * marker, an event-type glyph and a modified-star marker. GenerateEventSmallImage returns an index
 * into one shared ImageList. The first time an event's look appears, it builds a new icon and
 * caches a description of it in a parallel collection whose positions match the image list. The
 * static constructor preloads the three fixed icons at indices 0 to 2, and every new icon is drawn
 * into one reused bitmap and cloned before it is stored. Icons are only ever added, never removed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.UI;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing.EventLocator;

namespace Ralsanex.Otdr.F200.UI.Format
{
    public static class ImageFormatter
    {
        /// <summary>
        /// Indices of the three icons the static constructor adds, in the order it adds them;
        /// GenerateEventSmallImage returns these directly.
        /// </summary>
        private const int EventEmptyIndex = 0;
        private const int FiberSectionIndex = 1;
        private const int FiberSectionModifiedIndex = 2;

        /// <summary>
        /// Kept in step with the image list: entry i describes icon i by type, masked status,
        /// changed flag and whether sub-events exist. The first three entries are null, so lookups
        /// skip the fixed icons.
        /// </summary>
        private static readonly PhysicalEventCollection eventImageDone;
        private static readonly ImageList eventSmallImageList;
        /// <summary>
        /// Scratch canvas that every icon is drawn onto; each result is cloned into the list
        /// because the next build draws over it.
        /// </summary>
        private static readonly Bitmap buildBitmap;
        private static readonly Graphics buildGraphics;

        static ImageFormatter()
        {
            eventImageDone = new PhysicalEventCollection();

            eventSmallImageList = new ImageList();

            Bitmap statusEmpty = Ralsanex.Otdr.F200.UI.Properties.Resources.StatusEmpty;
            Bitmap eventEmpty = Ralsanex.Otdr.F200.UI.Properties.Resources.EventEmpty;
            Bitmap fiberSection = Ralsanex.Otdr.F200.UI.Properties.Resources.FiberSection;
            Bitmap statusStar = Ralsanex.Otdr.F200.UI.Properties.Resources.StatusStar;

            // Icon width counts the status width twice plus the type width, so the second-status
            // slot takes the status image's width; the height follows the status image.
            Size imageSize = new Size(statusEmpty.Width + eventEmpty.Width + statusEmpty.Width, statusEmpty.Height);
            eventSmallImageList.ImageSize = imageSize;

            buildBitmap = new Bitmap(imageSize.Width, imageSize.Height);
            buildGraphics = Graphics.FromImage(buildBitmap);

            BuildEventImage(statusEmpty, eventEmpty, statusEmpty);
            // Adding a null entry with each fixed icon keeps eventImageDone's count equal to the
            // image count.
            eventSmallImageList.Images.Add(buildBitmap.Clone() as Bitmap);
            eventImageDone.Add(null);

            BuildEventImage(statusEmpty, fiberSection, statusEmpty);
            eventSmallImageList.Images.Add(buildBitmap.Clone() as Bitmap);
            eventImageDone.Add(null);

            BuildEventImage(statusEmpty, fiberSection, statusStar);
            eventSmallImageList.Images.Add(buildBitmap.Clone() as Bitmap);
            eventImageDone.Add(null);

            // The source bitmaps are needed only while drawing, since the list holds clones of the
            // composed canvas.
            statusEmpty.Dispose();
            eventEmpty.Dispose();
            fiberSection.Dispose();
            statusStar.Dispose();
        }

        public static int GenerateEventSmallImage(Event eventToGet)
        {
            PhysicalEvent physicalEvent = eventToGet as PhysicalEvent;
            if (physicalEvent != null) // PhysicalEvent
            {
                EventType eventType = physicalEvent.Type;
                // Status is masked before it is compared and stored, so events that differ only in
                // UnderEstimatedReflectance share one icon.
                EventStatus eventStatus = physicalEvent.Status & (~(EventStatus.None | EventStatus.UnderEstimatedReflectance));

                // Linear search for an icon with the same type, status and changed flag.
                // Sub-events count only as present or absent, so events with 1 and 3 sub-events
                // match, while events with 0 and 2 do not.
                for (int i = 0; i < eventImageDone.Count; ++i)
                {
                    PhysicalEvent currentEvent = eventImageDone[i];
                    if (currentEvent != null && currentEvent.Type == eventType && currentEvent.Status == eventStatus && currentEvent.Changed == physicalEvent.Changed)
                    {
                        if (currentEvent.SubEvents.Count > 0 && physicalEvent.SubEvents.Count > 0 ||
                            currentEvent.SubEvents.Count == 0 && physicalEvent.SubEvents.Count == 0)
                            return i;
                    }
                }

                Bitmap statusImage;
                // Both span flags together get a combined marker; otherwise span start takes
                // precedence over span end.
                if ((eventStatus & (EventStatus.SpanStart | EventStatus.SpanEnd)) == (EventStatus.SpanStart | EventStatus.SpanEnd))
                {
                    statusImage = Ralsanex.Otdr.F200.UI.Properties.Resources.EventSpanStartSpanEnd;
                }
                else if ((eventStatus & EventStatus.SpanStart) == EventStatus.SpanStart)
                {
                    statusImage = Ralsanex.Otdr.F200.UI.Properties.Resources.SpanStart;
                }
                else if ((eventStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                {
                    statusImage = Ralsanex.Otdr.F200.UI.Properties.Resources.SpanEnd;
                }
                else
                {
                    statusImage = Ralsanex.Otdr.F200.UI.Properties.Resources.StatusEmpty;
                }

                Bitmap typeImage;
                // LaunchLevel status overrides the type glyph, whatever the event type.
                if ((eventStatus & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                {
                    typeImage = Ralsanex.Otdr.F200.UI.Properties.Resources.LaunchLevel;
                }
                else // REFLECTIVEFAULT, POSITIVEFAULT, NONREFLECTIVEFAULT, ENDOFANALYSIS, CONTINUOUSFIBER
                {
                    switch (eventType)
                    {
                        case EventType.Reflection:
                            // Within reflections, sub-events take precedence, then Echo, then
                            // EchoOfEcho.
                            if (physicalEvent.SubEvents.Count > 0)
                            {
                                typeImage = Ralsanex.Otdr.F200.UI.Properties.Resources.Total;

                            }
                            else if ((eventStatus & EventStatus.Echo) == EventStatus.Echo)
                            {
                                typeImage = Ralsanex.Otdr.F200.UI.Properties.Resources.Echo;

                            }
                            else if ((eventStatus & EventStatus.EchoOfEcho) == EventStatus.EchoOfEcho)
                            {
                                typeImage = Ralsanex.Otdr.F200.UI.Properties.Resources.ReflectiveFaultEcho;

                            }
                            else
                            {
                                typeImage = Ralsanex.Otdr.F200.UI.Properties.Resources.ReflectiveFault;
                            }
                            break;

                        case EventType.NegativeSplice:
                            typeImage = Ralsanex.Otdr.F200.UI.Properties.Resources.NonReflectiveFault;
                            break;

                        case EventType.PositiveSplice:
                            typeImage = Ralsanex.Otdr.F200.UI.Properties.Resources.PositiveFault;
                            break;

                        case EventType.EndOfAnalysis:
                            typeImage = Ralsanex.Otdr.F200.UI.Properties.Resources.EndOfAnalysis;
                            break;

                        case EventType.ContinuousFiber:
                            typeImage = Ralsanex.Otdr.F200.UI.Properties.Resources.ContinuousFiber;
                            break;

                        default:
                            typeImage = Ralsanex.Otdr.F200.UI.Properties.Resources.EventEmpty;
                            break;
                    }
                }

                Bitmap secondStatusImage;
                // The star is drawn when the unmasked status carries any of the listed flags or
                // the Changed property is true; Changed is also part of the cache key above.
                if ((physicalEvent.Status & (EventStatus.Changed | EventStatus.HasLaunchLevelProblem | EventStatus.HasLaunchLevelProblem)) != 0 ||
                    physicalEvent.Changed)
                {
                    secondStatusImage = Ralsanex.Otdr.F200.UI.Properties.Resources.StatusStar;
                }
                else
                {
                    secondStatusImage = Ralsanex.Otdr.F200.UI.Properties.Resources.EventEmpty;
                }

                BuildEventImage(statusImage, typeImage, secondStatusImage);

                // The three resource bitmaps are disposed once drawn, as in the static
                // constructor.
                statusImage.Dispose();
                typeImage.Dispose();
                secondStatusImage.Dispose();

                eventSmallImageList.Images.Add(buildBitmap.Clone() as Bitmap);
                // A bare PhysicalEvent records only the cache-key fields; one placeholder SubEvent
                // marks that the source event had sub-events.
                PhysicalEvent eventInfo = new PhysicalEvent();
                eventInfo.Type = eventType;
                eventInfo.Status = eventStatus;
                eventInfo.Changed = physicalEvent.Changed;
                if (physicalEvent.SubEvents.Count > 0)
                    eventInfo.SubEvents.Add(new SubEvent());
                eventImageDone.Add(eventInfo);

                // Both collections grew by one, so the new entry's position is also the new icon's
                // index.
                return (eventImageDone.Count - 1);
            }

            FiberSection fiberSection = eventToGet as FiberSection;
            if (fiberSection != null) // FiberSection
            {
                // Fiber sections need no lookup: their Changed flag maps them to the prebuilt
                // plain or starred icon.
                if (fiberSection.Changed)
                {
                    return FiberSectionModifiedIndex;
                }
                return FiberSectionIndex;
            }

            // Any other event kind gets the empty icon at index 0.
            return EventEmptyIndex;
        }

        public static ImageList EventSmallImageList
        {
            get { return eventSmallImageList; }
        }

        /// <summary>
        /// Draws the three parts left to right at x = 0, at the status width, and at the status
        /// width plus the type width, all at y = 0.
        /// </summary>
        private static void BuildEventImage(Image status, Image type, Image secondStatus)
        {
            buildGraphics.DrawImage(status, 0, 0);
            buildGraphics.DrawImage(type, status.Width, 0);
            buildGraphics.DrawImage(secondStatus, status.Width + type.Width, 0);
        }
    }
}
