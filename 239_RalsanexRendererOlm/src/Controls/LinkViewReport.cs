/*
 * Renders a link view once, with no threads, into images for reports. An instance keeps a
 * LinkViewReportLayer, so callers can read the image and the measurement's link element and fiber
 * section layers until Dispose. The static GetImage builds a temporary layer, clones its image and
 * disposes the layer right away. Returned images are clones, so the caller owns and disposes them.
 */
namespace Ralsanex.Renderer.Olm.Controls
{
    using System;
    using System.Drawing;
    using System.Linq;

    using Ralsanex.Olm;
    using Ralsanex.Renderer.Layers;
    using Ralsanex.Renderer.Olm.Gdi;
    using Ralsanex.Renderer.Olm.Layers;

    public class LinkViewReport
        : IDisposable
    {
        #region Fields
        
        private LinkViewReportLayer linkViewReportLayer;
        
        #endregion

        #region Construction and Destructor

        /// <summary>
        /// The renderer background and the layer clear color both use backColor, so the two match.
        /// </summary>
        public LinkViewReport(OlmData olmData, ThresholdsValidator thresholdsValidator, Size minimumSize, Color backColor, Ralsanex.Kernos.Unit distanceUnit, bool ignoreScaleFactor, bool displayOverview, bool displayOnlyMeasurement)
        {
            var olmRenderer = new OlmRenderer { BackgroundColor = backColor };

            this.linkViewReportLayer = new LinkViewReportLayer(olmRenderer, olmData, thresholdsValidator, minimumSize, ignoreScaleFactor, displayOverview, displayOnlyMeasurement) { ClearColor = backColor };
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns a new clone on every read; each result must be disposed by the caller, and
        /// changing it does not affect the layer.
        /// </summary>
        public Image Image
        {
            get
            {
                return this.linkViewReportLayer.Image.Clone() as Image;
            }
        }

        /// <summary>
        /// Returns null after Dispose or when no child layer is exactly an OlmMeasurementLayer;
        /// subclasses do not match, since the types are compared directly. Otherwise it returns
        /// that layer's link element layers copied into a new array.
        /// </summary>
        public LinkElementLayer[] LinkElementLayers
        {
            get
            {
                if (this.linkViewReportLayer == null)
                {
                    return null;
                }

                var measurementLayer = this.linkViewReportLayer.Layers.FirstOrDefault(l => l.GetType() == typeof(OlmMeasurementLayer));

                if (measurementLayer != null)
                {
                    return measurementLayer.Layers.OfType<LinkElementLayer>().ToArray();
                }

                return null;
            }
        }

        /// <summary>
        /// Uses the same lookup as LinkElementLayers and returns the fiber section layers.
        /// </summary>
        public FiberSectionLayer[] FiberSectionLayers
        {
            get
            {
                if (this.linkViewReportLayer == null)
                {
                    return null;
                }

                var measurementLayer = this.linkViewReportLayer.Layers.FirstOrDefault(l => l.GetType() == typeof(OlmMeasurementLayer));

                if (measurementLayer != null)
                {
                    return measurementLayer.Layers.OfType<FiberSectionLayer>().ToArray();
                }

                return null;
            }
        }
        #endregion

        #region Members

        /// <summary>
        /// Clearing the field makes repeated calls do nothing and makes the layer properties return
        /// null.
        /// </summary>
        public void Dispose()
        {
            if (this.linkViewReportLayer != null)
            {
                this.linkViewReportLayer.Dispose();
                this.linkViewReportLayer = null;
            }
        }

        /// <summary>
        /// Asks for no element position and throws away the result.
        /// </summary>
        public static Image GetImage(OlmData olmData, Ralsanex.Olm.ThresholdsValidator thresholdsValidator, Size minimumSize, Ralsanex.Kernos.Unit distanceUnit, bool ignoreScaleFactor, bool displayOverview)
        {
            var elementPosition = 0;
            return GetImage(olmData, thresholdsValidator, minimumSize, distanceUnit, ignoreScaleFactor, displayOverview, null, ref elementPosition);
        }

        /// <summary>
        /// Sets the distance unit through ValueFormatter before the layer renders. The image is
        /// cloned before the using block disposes the layer, and the element's position is written
        /// to elementPosition, or 0 when there is no measurement layer. This layer never shows only
        /// the measurement.
        /// </summary>
        public static Image GetImage(OlmData olmData, Ralsanex.Olm.ThresholdsValidator thresholdsValidator, Size minimumSize, Ralsanex.Kernos.Unit distanceUnit, bool ignoreScaleFactor, bool displayOverview, Ralsanex.Olm.LinkElement getPositionOfElement, ref int elementPosition)
        {
            ValueFormatter.SetDistanceUnit(distanceUnit);

            using (var linkViewReportLayer = new LinkViewReportLayer(new OlmRenderer(), olmData, thresholdsValidator, minimumSize, ignoreScaleFactor, displayOverview, false))
            {
                var image = linkViewReportLayer.Image.Clone() as Image;
                elementPosition = linkViewReportLayer.MeasurementLayer == null ? 0 : linkViewReportLayer.MeasurementLayer.GetLinkElementPosition(getPositionOfElement);
                return image;
            }
        }
        #endregion
    }
}
