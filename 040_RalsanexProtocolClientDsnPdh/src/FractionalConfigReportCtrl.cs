/*
 * Static helpers for report controls build DevExpress label bricks that share one borderless Arial
 * 9 style and a fixed 150 by 120 size, and turn pixel measurements into the document units that
 * print layouts use.
 */
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using Ralsanex.Protocol.Application.Report;
using System.Drawing;


namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class FractionalConfigReportCtrl : ApplicationReportControl
    {
        #region Helper Functions

        /// <summary>
        /// Builds a label whose text is centred both vertically and horizontally inside its box.
        /// </summary>
        protected static LabelBrick CreateLabelBrick()
        {
            LabelBrick label = new LabelBrick();
            // Zero clears every border side, so the brick is drawn without a frame.
            label.Sides = 0;
            label.Size = new SizeF(150, 120);
            label.VertAlignment = DevExpress.Utils.VertAlignment.Center;
            label.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            // Each call creates a separate Font instance for its brick.
            label.Font = new Font("Arial", 9);
            return label;
        }

        /// <summary>
        /// Same style as the centred label, but alignment is left at the LabelBrick default.
        /// </summary>
        protected static LabelBrick CreateSimpleLabelBrick()
        {
            LabelBrick label = new LabelBrick();
            label.Sides = 0;
            label.Size = new SizeF(150, 120);
            label.Font = new Font("Arial", 9);
            return label;
        }

        /// <summary>
        /// Each axis goes through PixelToDoc on its own, so width and height are scaled by the same
        /// factor.
        /// </summary>
        protected static SizeF ConvertSize(float x, float y)
        {
            return new SizeF(GraphicsUnitConverter.PixelToDoc(x),
                             GraphicsUnitConverter.PixelToDoc(y));
        }

        protected static PointFloat ConvertPoint(float x, float y)
        {
            return new PointFloat(GraphicsUnitConverter.PixelToDoc(x),
                                  GraphicsUnitConverter.PixelToDoc(y));
        }

        #endregion
    }
}
