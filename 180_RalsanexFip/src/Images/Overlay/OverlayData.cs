/*
 * Derives the geometry the overlay needs from an analysis setup and, when given, a fiber analysis
 * result: the fiber center, a pixel scale (radiusConn over diameterSize) and per-zone tables. The
 * constructor sets the center first, because PreComputeXsquaredYsquared measures squared offsets
 * from it. MaskAdhesiveZone then walks the zones once. It fixes the scale from a reference zone,
 * sorts each zone's defect and scratch criteria into green, yellow and red sizes and indices, and
 * turns each zone's outer diameter into a squared pixel radius. When a fiber result is given, its
 * center, micrometres per pixel, activity flags and criteria are read in place of the setup's.
 */
using System.Drawing;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.Images.Overlay
{
    public class OverlayData
    {
        #region Private variables

        /// <summary>
        /// Divisor in every radiusConn formula; at 1.0 the scale is left as computed.
        /// </summary>
        private const double DIMENSION_CORRECTION = 1.0;

        /// <summary>
        /// Squared horizontal offset of each pixel column from centerConnX, indexed by x.
        /// </summary>
        private int[] x_squared;

        /// <summary>
        /// Squared vertical offset of each pixel row from centerConnY, indexed by y.
        /// </summary>
        private int[] y_squared;

        /// <summary>
        /// Per zone, first the outer diameter in micrometres, then, once the scale is fixed, the
        /// square of that outer radius in pixels.
        /// </summary>
        private double[] distSquaredByZone;

        /// <summary>
        /// Per-zone defect size limits taken from the criteria: green from tolerant criteria, red
        /// from zero-tolerance ones or as a fallback from yellow ones; zero where nothing applied.
        /// </summary>
        private double[] defectSizeByZoneGreen;
        private double[] defectSizeByZoneRed;

        /// <summary>
        /// Per zone, the position in the zone's criteria list of the criterion that fell in each
        /// color class. It is -1 when that analysis is inactive for the zone, and stays 0 when the
        /// zone is active but no criterion fell in the class.
        /// </summary>
        private int[] critIndexWhereToAddRedDefect;
        private int[] critIndexWhereToAddYellowDefect;
        private int[] critIndexWhereToAddGreenDefect;

        private int[] critIndexWhereToAddRedScratch;
        private int[] critIndexWhereToAddYellowScratch;
        private int[] critIndexWhereToAddGreenScratch;
        #endregion

        #region public properties
        // the inner zone of conn around which the analysis okays (mode Core
        // used in AOI, second core region)

        private double FirstCoreRingSizeUm = 0.0;
        public double[] scratchSizeByZoneGreen { get; private set; }
        public double[] scratchSizeByZoneRed { get; private set; }
        /// <summary>
        /// Set together with the scale to twice radiusConn over diameterSize, which is the inverse
        /// of micrometres per pixel apart from the truncation of radiusConn.
        /// </summary>
        private double pixelsPerMicrometer;
        #endregion

        #region public IImageInformation Properties

        /// <summary>
        /// Mean diameter in micrometres of the reference zone, or the sole zone's outer diameter.
        /// Together with radiusConn it converts micrometre diameters to pixel radii.
        /// </summary>
        public double diameterSize { get; private set; }
        /// <summary>
        /// Half of diameterSize expressed in pixels, truncated to int.
        /// </summary>
        public int radiusConn { get; private set; }
        public int centerConnX { get; private set; }
        public int centerConnY { get; private set; }
        public Size ImageSize { get; private set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Setup-only form: center, scale, activity flags and criteria all come from the setup.
        /// </summary>
        public OverlayData(AnalysisSetup analysisSetup, Size imageSize) : this(analysisSetup, imageSize, null)
        {}

        public OverlayData(AnalysisSetup analysisSetup, Size imageSize, FiberAnalysisResult fiberAnalysis)
        {
            ImageSize = imageSize;

            // The center comes from the fiber result when one is given, otherwise from the setup's
            // own result.
            if (fiberAnalysis == null)
            {
                centerConnX = analysisSetup.Result.FiberCenter.X;
                centerConnY = analysisSetup.Result.FiberCenter.Y;
            }
            else
            {
                centerConnX = fiberAnalysis.FiberCenter.X;
                centerConnY = fiberAnalysis.FiberCenter.Y;
            }

            // Every per-zone table holds ten entries, so the setup may have at most ten zones.
            scratchSizeByZoneGreen = new double[10];
            scratchSizeByZoneRed = new double[10];

            // Must run after the center is set, since both squared tables measure from it.
            PreComputeXsquaredYsquared();
            if (fiberAnalysis == null)
            {
                MaskAdhesiveZone(analysisSetup, null);
                return;
            }
            MaskAdhesiveZone(analysisSetup, fiberAnalysis);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Rebuilds all per-zone tables from zero on each call. isMultiZone only records whether a
        /// fiber result was given; it selects the source of micrometres per pixel, activity flags
        /// and criteria.
        /// </summary>
        private void MaskAdhesiveZone(AnalysisSetup setup, FiberAnalysisResult fiberAnalysis)
        {
            // Adhesive Zone
            bool isMultiZone = fiberAnalysis != null;

            // Temp variables for the current zone with the largest radii
            double temp1InternalRadius = 0.0, temp1ExternalRadius = 0.0;
            // temp2Rad carries the previous zone's outer diameter into the next pass, which the
            // zone-2 fallback uses as its inner diameter.
            double temp2Rad = 0.0;

            distSquaredByZone = new double[10];

            defectSizeByZoneGreen = new double[10];
            defectSizeByZoneRed = new double[10];

            critIndexWhereToAddRedDefect = new int[10];
            critIndexWhereToAddYellowDefect = new int[10];
            critIndexWhereToAddGreenDefect = new int[10];

            critIndexWhereToAddRedScratch = new int[10];
            critIndexWhereToAddYellowScratch = new int[10];
            critIndexWhereToAddGreenScratch = new int[10];

            FirstCoreRingSizeUm = 0.0;

            // Turns 1 once a zone has fixed the scale, after which neither scale block runs again.
            var radiusSetFlag = 0;
            for (var i = 0; i < setup.Zones.Count; ++i)
            {
                var zone = setup.Zones[i];

                #region Compute radius done once for the whole image, zone with the larger radius determines scale

                // _FZ03
                if ((radiusSetFlag == 0) && (zone.IsReadOnly) && (zone.InternalDiameter > 1.0))
                {
                    // The scale comes from the first read-only zone whose inner diameter exceeds 1
                    // µm. diameterSize is the mean of its inner and outer diameters, and
                    // radiusConn is that over twice the micrometres per pixel. Example: 120 and
                    // 130 µm give 125; at 0.5 µm per pixel radiusConn is 125 and
                    // pixelsPerMicrometer is 2.
                    temp1InternalRadius = zone.InternalDiameter;

                    temp1ExternalRadius = zone.ExternalDiameter;

                    diameterSize = temp1InternalRadius + temp1ExternalRadius;
                    diameterSize = diameterSize / 2.0; // average diameter

                    if (isMultiZone)
                        radiusConn = (int)(diameterSize / (2.0 * fiberAnalysis.MicrometerPerPixel / DIMENSION_CORRECTION));
                    else
                        radiusConn = (int)(diameterSize / (2.0 * setup.Result.MicrometerPerPixel / DIMENSION_CORRECTION));

                    temp1InternalRadius *= radiusConn;
                    temp1ExternalRadius *= radiusConn;

                    temp1InternalRadius = temp1InternalRadius / diameterSize;
                    temp1ExternalRadius = temp1ExternalRadius / diameterSize;

                    radiusSetFlag = 1;

                    pixelsPerMicrometer = (radiusConn * 2) / diameterSize;
                }

                // _FZ2
                if ((radiusSetFlag == 0) && (i == 2))
                {
                    // Fallback when no zone has set the scale by index 2: zone 1's outer diameter
                    // stands in as the inner diameter, then the same mean and scale follow. The
                    // read-only check runs first in the same pass, so a qualifying zone 2 sets the
                    // scale there and this block is skipped.
                    temp1InternalRadius = temp2Rad;
                    
                    temp1ExternalRadius = zone.ExternalDiameter;

                    diameterSize = temp1InternalRadius + temp1ExternalRadius;
                    diameterSize = diameterSize / 2.0; // average diameter

                    if (isMultiZone)
                        radiusConn = (int)(diameterSize / (2.0 * fiberAnalysis.MicrometerPerPixel / DIMENSION_CORRECTION));
                    else
                        radiusConn = (int)(diameterSize / (2.0 * setup.Result.MicrometerPerPixel / DIMENSION_CORRECTION));

                    temp1InternalRadius *= radiusConn;
                    temp1ExternalRadius *= radiusConn;

                    temp1InternalRadius = temp1InternalRadius / diameterSize;
                    temp1ExternalRadius = temp1ExternalRadius / diameterSize;
                    
                    radiusSetFlag = 1;

                    pixelsPerMicrometer = (radiusConn * 2) / diameterSize;
                }

                temp2Rad = zone.ExternalDiameter;

                // Only the first zone sets this value, since afterwards it is no longer zero: 10
                // when that zone's outer diameter is under 30 µm, otherwise 40.
                if (FirstCoreRingSizeUm == 0.0)
                {
                    if (temp2Rad < 30)
                        FirstCoreRingSizeUm = 10.0;
                    else
                        FirstCoreRingSizeUm = 40.0;
                }

                #endregion

                // Kept in micrometres for now; converted to a squared pixel radius after the loop,
                // once the scale is final.
                distSquaredByZone[i] = temp2Rad;

                #region Update Criteria based on red and green defects (needed for marking defects)

                // readIndex counts every criterion, matched or not, so each stored index is the
                // criterion's position in its list.
                var readIndex = 0;

                    // Defects
                    if (!zone.IsDefectsAnalysisActive || (isMultiZone && !fiberAnalysis.FiberZoneAnalysisResults[i].IsDefectsAnalysisActive))
                    {
                        // The zone counts as inactive if the setup disables defect analysis, or,
                        // with a fiber result, if the result does; all three indices are then -1.
                        critIndexWhereToAddRedDefect[i] = -1;
                        critIndexWhereToAddGreenDefect[i] = -1;
                        critIndexWhereToAddYellowDefect[i] = -1;
                    }
                    else
                    {
                        if (isMultiZone)
                        {
                            foreach (var criterion in fiberAnalysis.FiberZoneAnalysisResults[i].Defects)
                            {
                                // A ToleranceCount above 1000 is the green class: its MaximumSize
                                // becomes the green size, and a MaximumSize above 1000 also
                                // becomes the red size. A later green criterion overwrites an
                                // earlier one.
                                if (criterion.ToleranceCount > 1000)
                                {
                                    defectSizeByZoneGreen[i] = criterion.MaximumSize;
                                    critIndexWhereToAddGreenDefect[i] = readIndex;
                                    if (criterion.MaximumSize > 1000)
                                    {
                                        defectSizeByZoneRed[i] = criterion.MaximumSize;
                                    }
                                }
                                else if (criterion.ToleranceCount > 0)
                                {
                                    // Counts 1 to 1000 are yellow. The green size takes the
                                    // criterion's MinimumSize and the red size its MaximumSize,
                                    // each only while still zero, so earlier settings are kept.
                                    critIndexWhereToAddYellowDefect[i] = readIndex;
                                    if (defectSizeByZoneGreen[i] == 0.0)
                                        defectSizeByZoneGreen[i] = criterion.MinimumSize;

                                    if (defectSizeByZoneRed[i] == 0.0)
                                        defectSizeByZoneRed[i] = criterion.MaximumSize;
                                }
                                else if (criterion.ToleranceCount == 0)
                                {
                                    // Zero tolerance is red: its MinimumSize always overwrites the
                                    // red size. Negative counts match no class but still advance
                                    // readIndex.
                                    defectSizeByZoneRed[i] = criterion.MinimumSize;
                                    critIndexWhereToAddRedDefect[i] = readIndex;
                                }

                                readIndex++;
                            }
                        }
                        else
                        {
                            // The setup branch applies the same rules to the zone's own criteria.
                            // Example: tolerances 0 (min 10), 5 (min 2, max 10) and 2000 (max 2)
                            // give red index 0 with red size 10, yellow index 1, and green index 2
                            // with green size 2.
                            foreach (var criterion in zone.DefectsCriteria)
                            {
                                if (criterion.ToleranceCount > 1000)
                                {
                                    defectSizeByZoneGreen[i] = criterion.MaximumSize;
                                    critIndexWhereToAddGreenDefect[i] = readIndex;
                                    if (criterion.MaximumSize > 1000)
                                    {
                                        defectSizeByZoneRed[i] = criterion.MaximumSize;
                                    }
                                }
                                else if (criterion.ToleranceCount > 0)
                                {
                                    critIndexWhereToAddYellowDefect[i] = readIndex;
                                    if (defectSizeByZoneGreen[i] == 0.0)
                                        defectSizeByZoneGreen[i] = criterion.MinimumSize;

                                    if (defectSizeByZoneRed[i] == 0.0)
                                        defectSizeByZoneRed[i] = criterion.MaximumSize;
                                }
                                else if (criterion.ToleranceCount == 0)
                                {
                                    defectSizeByZoneRed[i] = criterion.MinimumSize;
                                    critIndexWhereToAddRedDefect[i] = readIndex;
                                }

                                readIndex++;
                            }
                        }
                    }

                    // Scratches
                    if (!zone.IsScratchesAnalysisActive || (isMultiZone && !fiberAnalysis.FiberZoneAnalysisResults[i].IsScratchesAnalysisActive))
                    {
                        // Same inactivity rule as for defects, applied to scratch analysis.
                        critIndexWhereToAddRedScratch[i] = -1;
                        critIndexWhereToAddGreenScratch[i] = -1;
                        critIndexWhereToAddYellowScratch[i] = -1;
                    }
                    else
                    {
                        // Restarts the count so scratch indices are positions in the scratch list,
                        // not continuing from the defects.
                        readIndex = 0;
                    
                        if (isMultiZone)
                        {
                            // Scratch criteria fall into the same green, yellow and red classes as
                            // defects, filling the public scratch size tables.
                            foreach (var criterion in fiberAnalysis.FiberZoneAnalysisResults[i].Scratches)
                            {
                                if (criterion.ToleranceCount > 1000)
                                {
                                    scratchSizeByZoneGreen[i] = criterion.MaximumSize;
                                    critIndexWhereToAddGreenScratch[i] = readIndex;
                                    if (criterion.MaximumSize > 1000)
                                    {
                                        scratchSizeByZoneRed[i] = criterion.MaximumSize;
                                    }
                                }
                                else if (criterion.ToleranceCount > 0)
                                {
                                    critIndexWhereToAddYellowScratch[i] = readIndex;
                                    if (scratchSizeByZoneGreen[i] == 0.0)
                                        scratchSizeByZoneGreen[i] = criterion.MinimumSize;

                                    if (scratchSizeByZoneRed[i] == 0.0)
                                        scratchSizeByZoneRed[i] = criterion.MaximumSize;
                                }
                                else if (criterion.ToleranceCount == 0)
                                {
                                    scratchSizeByZoneRed[i] = criterion.MinimumSize;
                                    critIndexWhereToAddRedScratch[i] = readIndex;
                                }

                                readIndex++;
                            }
                        }
                        else
                        {
                            foreach (var criterion in zone.ScratchesCriteria)
                            {
                                if (criterion.ToleranceCount > 1000)
                                {
                                    scratchSizeByZoneGreen[i] = criterion.MaximumSize;
                                    critIndexWhereToAddGreenScratch[i] = readIndex;
                                    if (criterion.MaximumSize > 1000)
                                    {
                                        scratchSizeByZoneRed[i] = criterion.MaximumSize;
                                    }
                                }
                                else if (criterion.ToleranceCount > 0)
                                {
                                    critIndexWhereToAddYellowScratch[i] = readIndex;
                                    if (scratchSizeByZoneGreen[i] == 0.0)
                                        scratchSizeByZoneGreen[i] = criterion.MinimumSize;

                                    if (scratchSizeByZoneRed[i] == 0.0)
                                        scratchSizeByZoneRed[i] = criterion.MaximumSize;
                                }
                                else if (criterion.ToleranceCount == 0)
                                {
                                    scratchSizeByZoneRed[i] = criterion.MinimumSize;
                                    critIndexWhereToAddRedScratch[i] = readIndex;
                                }

                                readIndex++;
                            }
                        }
                    }

                #endregion
            } // for each zone

            #region setting the diameter of this zone to its correct size based on the computed radii

            // all zone is single
            if (setup.Zones.Count == 1)
            {
                // With a single zone, its outer diameter replaces whatever scale the loop set, and
                // radiusConn becomes its outer radius in pixels; the ratio radiusConn over
                // diameterSize stays about one over twice the micrometres per pixel.
                diameterSize = setup.Zones[0].ExternalDiameter;
                radiusConn = (int)((setup.Zones[0].ExternalDiameter / (2.0 * (isMultiZone ? fiberAnalysis.MicrometerPerPixel : setup.Result.MicrometerPerPixel) / DIMENSION_CORRECTION)));
            }

            #endregion

            #region computing distance values !!squared!! of each zone for faster computation

            // DIST - IN (x , y) coordinates
            for (var i = 0; i < setup.Zones.Count; ++i)
            {
                // Each outer diameter becomes a pixel radius through radiusConn over diameterSize
                // and is then squared. Example: 25 µm at 0.5 µm per pixel gives 25 px and 625, up
                // to the truncation in radiusConn.
                distSquaredByZone[i] *= radiusConn;
                distSquaredByZone[i] /= diameterSize;
                distSquaredByZone[i] *= distSquaredByZone[i];
            }

            #endregion
        }

        /// <summary> pre-computes x_squared and y_squared values to avoid unnecessary
        /// computations in the rest of this class </summary>
        private void PreComputeXsquaredYsquared()
        {
            // Both tables span the whole image and are indexed by pixel coordinate. Example: with
            // centerConnX 100, x_squared[97] is 9.
            y_squared = new int[ImageSize.Height];
            x_squared = new int[ImageSize.Width];

            for (var y = 0; y < ImageSize.Height; ++y)
                // pre-computes the y(vert.) variables for later use
                y_squared[y] = (y - centerConnY) * (y - centerConnY);

            for (var x = 0; x < ImageSize.Width; ++x)
                // pre-computes the x(hor.) variables for later use
                x_squared[x] = (x - centerConnX) * (x - centerConnX);
        }
        #endregion
    }

}
