/*
 * Locates the fiber in a grayscale end-face image, derives a micrometer-per-pixel scale and evens
 * out the illumination. It then finds defects and scratches and grades every zone of an
 * AnalysisSetup against its criteria. SetImages must run first, because it fills imageProperties
 * and claddingProperties and allocates the per-pixel LoG and zone buffers that Analyze reads.
 * Analyze runs FastMarrHildreth's zero-crossing computation, segments the image through
 * ZoneManagement and hands that segmentation to AnalyzeScratchesAndDefects. That method derives
 * gray references and thresholds from zone statistics and grows defects through a shared
 * DefectCreator. Later passes add connector-specific, Hough-line, epoxy and large-area findings
 * before tolerance counts decide pass or fail.
 */
namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Ralsanex.Fip.Extensions;
    using Ralsanex.Fip.Models;
    using Ralsanex.Fip.Images;
    using Ralsanex.Fip.SignalProcessing.EpoxyZoneAnalysis;
    using Ralsanex.Fip.SignalProcessing.MTPAnalysis;
    using Ralsanex.Fip.SignalProcessing.SFPAnalysis;

    /// <summary>
    /// One instance carries an image's state from SetImages to Analyze: the fiber geometry in
    /// claddingProperties, the image in imageProperties, and the working buffers and detector
    /// objects that Analyze rebuilds on each call.
    /// </summary>
    public class SingleImageAnalysis
    {
        /// <summary>
        /// Per-pixel int buffer sized to TotalPixels in SetImages and filled by
        /// ComputeZoneCrossingsFast; ZoneManagement and DefectCreator receive it. It is null until
        /// SetImages runs, so GetLoGMatrix returns null before then.
        /// </summary>
        private int[] pLoGMatrix;
        /// <summary>
        /// Per-pixel segmentation zone index, filled alongside pLoGMatrix.
        /// AnalyzeScratchesAndDefects reads it at the fiber center to pick the zone there, stepping
        /// to a neighbouring pixel while the value read is 1.
        /// </summary>
        private int[] pZoneAnalysisData;
        /// <summary>
        /// Rebuilt by each Analyze call. AnalyzeScratchesAndDefects reads its segmentationZones,
        /// neighbour lists, local averages and reduced-sensitivity map, so that method cannot run
        /// before Analyze has set this field.
        /// </summary>
        private ZoneManagement zoneManagement;
        private DefectCreator defectCreator;
        private DefectMerger defectMerger;
        private DefectFiller defectFiller;
        /// <summary>
        /// Replaced or filled in SetImages; until then the constructor's empty instance only backs
        /// the accessor properties.
        /// </summary>
        protected CladdingProperties claddingProperties;
        protected ImageProperties imageProperties;

        /// <summary>
        /// Computed in AnalyzeScratchesAndDefects and passed to every MeasureDefectiveZone call.
        /// For FIPT_400_LC it is fixed at 4.0. Otherwise it is the mean of the 482 smallest of 512
        /// neighbour differences in the smoothed gray grid. Above 3.5, the small-defect retry in
        /// Block 3 takes its reference from the grid cell instead of from the global bright limit.
        /// </summary>
        private double illuminationGradientFactor;

        /// <summary>
        /// Bounds on a zone's darkLoGInZone, with the negated bound applied to whiteLoGInZone. Only
        /// zones whose LoG extremes stay inside plus or minus the bound feed the gray-level
        /// averages. The core-cladding bound applies to region 1 zones and the wider contact bound
        /// to region 2 zones.
        /// </summary>
        private const int Threshold_LoG_sharpedges_corecladding = 12800;
        private const int Threshold_LoG_sharpedges_contact = 29440;

        /// <summary>
        /// Leaves both buffers null, so SetImages must run before Analyze or ComputeLoGMatrix.
        /// </summary>
        public SingleImageAnalysis()
        {
            pLoGMatrix = null;
            pZoneAnalysisData = null;
            claddingProperties = new CladdingProperties();
            imageProperties = new ImageProperties();
        }

        /// <summary>
        /// Builds a fixed four-zone setup with diameters 0–25, 25–120, 120–130 and 130–250, plus
        /// display colors and criteria, then runs the full SetImages with it. The setup is local
        /// and not kept, so it shapes only fiber finding, the scale and illumination correction.
        /// Analyze grades against whatever setup arrives in its CmaxV2Measure.
        /// </summary>
        public void SetImages(DrawingImage imageIn)
        {
            AnalysisSetup setup = new AnalysisSetup();
            setup.Result = new AnalysisResult();
            setup.DefectColors.PassColor = Color.LightGreen;
            setup.DefectColors.FailColor = Color.Red;
            setup.DefectColors.DisasterColor = Color.DarkRed;
            setup.ScratchColors.PassColor = Color.Blue;
            setup.ScratchColors.FailColor = Color.Orange;
            setup.ScratchColors.DisasterColor = Color.DarkOrange;
            setup.AnalysisSensitivityMode = AnalysisSensitivityMode.Manufacturing;
            
            // Zone 0: one criterion spanning sizes 0 to 9999 with tolerance 0, so a single defect
            // or scratch of any size fails the zone.
            setup.Zones.Add(new Zone());
            setup.Zones[0].ExternalBorderColor = Color.Blue;
            setup.Zones[0].InternalDiameter = 0;
            setup.Zones[0].ExternalDiameter = 25;
            setup.Zones[0].IsDefectsAnalysisActive = true;
            setup.Zones[0].IsScratchesAnalysisActive = true;
            setup.Zones[0].DefectsCriteria.Add(new Criterion<Defect>());
            setup.Zones[0].DefectsCriteria[0].MinimumSize = 0;
            setup.Zones[0].DefectsCriteria[0].MaximumSize = 9999;
            setup.Zones[0].DefectsCriteria[0].ToleranceCount = 0;
            setup.Zones[0].ScratchesCriteria.Add(new Criterion<Scratch>());
            setup.Zones[0].ScratchesCriteria[0].MinimumSize = 0;
            setup.Zones[0].ScratchesCriteria[0].MaximumSize = 9999;
            setup.Zones[0].ScratchesCriteria[0].ToleranceCount = 0;
            
            // Zone 1: defect bands are [0,2) unlimited (9999), [2,5) up to five, and 5 or larger
            // none. Scratch bands are [0,3) unlimited and 3 or larger none. Where the code matches
            // a size to a band it uses MinimumSize <= size < MaximumSize, so a boundary value such
            // as 2 falls into the higher band.
            setup.Zones.Add(new Zone());
            setup.Zones[1].ExternalBorderColor = Color.Blue;
            setup.Zones[1].InternalDiameter = 25;
            setup.Zones[1].ExternalDiameter = 120;
            setup.Zones[1].IsDefectsAnalysisActive = true;
            setup.Zones[1].IsScratchesAnalysisActive = true;
            setup.Zones[1].DefectsCriteria.Add(new Criterion<Defect>());
            setup.Zones[1].DefectsCriteria[0].MinimumSize = 0;
            setup.Zones[1].DefectsCriteria[0].MaximumSize = 2;
            setup.Zones[1].DefectsCriteria[0].ToleranceCount = 9999;
            setup.Zones[1].DefectsCriteria.Add(new Criterion<Defect>());
            setup.Zones[1].DefectsCriteria[1].MinimumSize = 2;
            setup.Zones[1].DefectsCriteria[1].MaximumSize = 5;
            setup.Zones[1].DefectsCriteria[1].ToleranceCount = 5;
            setup.Zones[1].DefectsCriteria.Add(new Criterion<Defect>());
            setup.Zones[1].DefectsCriteria[2].MinimumSize = 5;
            setup.Zones[1].DefectsCriteria[2].MaximumSize = 9999;
            setup.Zones[1].DefectsCriteria[2].ToleranceCount = 0;
            setup.Zones[1].ScratchesCriteria.Add(new Criterion<Scratch>());
            setup.Zones[1].ScratchesCriteria[0].MinimumSize = 0;
            setup.Zones[1].ScratchesCriteria[0].MaximumSize = 3;
            setup.Zones[1].ScratchesCriteria[0].ToleranceCount = 9999;
            setup.Zones[1].ScratchesCriteria.Add(new Criterion<Scratch>());
            setup.Zones[1].ScratchesCriteria[1].MinimumSize = 3;
            setup.Zones[1].ScratchesCriteria[1].MaximumSize = 9999;
            setup.Zones[1].ScratchesCriteria[1].ToleranceCount = 0;

            // Zone 2 has both analysis flags off, so a setup like this gets no epoxy pass in
            // Analyze. Its bounds still matter, because SetImages takes their midpoint, (120 +
            // 130) / 2 = 125, as the reference diameter for the scale.
            setup.Zones.Add(new Zone());
            setup.Zones[2].ExternalBorderColor = Color.Blue;
            setup.Zones[2].InternalDiameter = 120;
            setup.Zones[2].ExternalDiameter = 130;
            setup.Zones[2].IsDefectsAnalysisActive = false;
            setup.Zones[2].IsScratchesAnalysisActive = false;
            setup.Zones[2].DefectsCriteria.Add(new Criterion<Defect>());
            setup.Zones[2].DefectsCriteria[0].MinimumSize = 0;
            setup.Zones[2].DefectsCriteria[0].MaximumSize = 9999;
            setup.Zones[2].DefectsCriteria[0].ToleranceCount = 9999;
            setup.Zones[2].ScratchesCriteria.Add(new Criterion<Scratch>());
            setup.Zones[2].ScratchesCriteria[0].MinimumSize = 0;
            setup.Zones[2].ScratchesCriteria[0].MaximumSize = 9999;
            setup.Zones[2].ScratchesCriteria[0].ToleranceCount = 9999;

            // Zone 3: defects under 10 are unlimited, defects of 10 or larger are not allowed, and
            // scratches are unlimited. Its outer diameter of 250 also sets the
            // illumination-correction radii in SetImages.
            setup.Zones.Add(new Zone());
            setup.Zones[3].ExternalBorderColor = Color.Blue;
            setup.Zones[3].InternalDiameter = 130;
            setup.Zones[3].ExternalDiameter = 250;
            setup.Zones[3].IsDefectsAnalysisActive = true;
            setup.Zones[3].IsScratchesAnalysisActive = true;
            setup.Zones[3].DefectsCriteria.Add(new Criterion<Defect>());
            setup.Zones[3].DefectsCriteria[0].MinimumSize = 0;
            setup.Zones[3].DefectsCriteria[0].MaximumSize = 10;
            setup.Zones[3].DefectsCriteria[0].ToleranceCount = 9999;
            setup.Zones[3].DefectsCriteria.Add(new Criterion<Defect>());
            setup.Zones[3].DefectsCriteria[1].MinimumSize = 10;
            setup.Zones[3].DefectsCriteria[1].MaximumSize = 9999;
            setup.Zones[3].DefectsCriteria[1].ToleranceCount = 0;
            setup.Zones[3].ScratchesCriteria.Add(new Criterion<Scratch>());
            setup.Zones[3].ScratchesCriteria[0].MinimumSize = 0;
            setup.Zones[3].ScratchesCriteria[0].MaximumSize = 9999;
            setup.Zones[3].ScratchesCriteria[0].ToleranceCount = 9999;
            this.SetImages(setup, imageIn);
        }

        /// <summary>
        /// Builds imageProperties from the gray buffer and allocates the per-pixel buffers. It then
        /// finds the fiber center and radius, derives MicrometerPerPixel and, unless the image is
        /// 1920 pixels wide, corrects uneven illumination. Must run before Analyze, which reads
        /// everything stored here.
        /// </summary>
        public void SetImages(AnalysisSetup setup, DrawingImage imageIn)
        {
            // Every later step, including Analyze, works on this ImageProperties instance and its
            // pGrayscaleMatrix.
            imageProperties = new ImageProperties(imageIn.GrayScaleBuffer.Buffer, imageIn.Width, imageIn.Height);
            int ImageWidth = imageProperties.ImageWidth;
            int ImageHeight = imageProperties.ImageHeight;
            byte[] BitMapData = imageProperties.pGrayscaleMatrix;
            int centerConnX = 0;
            int centerConnY = 0;
            int radiusConn = 0;

            // Both buffers are sized to the whole image so they can be indexed as i + j * width.
            pLoGMatrix = new int[imageProperties.TotalPixels];
            pZoneAnalysisData = new int[imageProperties.TotalPixels];

            
            // Leaves a 10-pixel margin on every side; for a 640 by 480 image the bounds are
            // 10..630 and 10..470.
            imageProperties.setAnalysisBounds(10, ImageWidth - 10, 10, ImageHeight - 10);
            
            // Fiber-stub connectors use SFPFindFiber, which writes center, radius and the rest of
            // claddingProperties directly. The other connector types use SingleFiberFinder and
            // compute the scale below.
            if (setup.ConnectorType == ConnectorType.FiberStub)
            {
                CmaxV2Measure measure = new CmaxV2Measure();
                measure.AnalysisSetup = setup;

                // Find center for SFP connectors.
                SFPFindFiber sfpFindFiber = new SFPFindFiber(imageProperties);
                sfpFindFiber.FindFiber(measure.AnalysisSetup, ref claddingProperties);
                centerConnX = claddingProperties.CenterConnX;
                centerConnY = claddingProperties.CenterConnY;
                radiusConn = claddingProperties.RadiusConn;

                // Clamp the fiber radius to a minimum.
                if (radiusConn < 20)
                {
                    claddingProperties.RadiusConn = 20;
                }
            }
            else
            {
                int t_before = Environment.TickCount;
                SingleFiberFinder singleFiberFinder = new SingleFiberFinder(BitMapData, ImageWidth, ImageHeight);
                // Fills center and radius in pixels through the ref arguments.
                singleFiberFinder.QuickFindCladdingAndCenter(setup, ref centerConnX, ref centerConnY, ref radiusConn);
                int t_after = Environment.TickCount;

                // Calculate microns per pixel using the fiber data.
                double analysisDiameter = 0.0;
                // Picks the reference diameter. With three or more zones it is the midpoint of
                // zone 2's bounds; with exactly two zones it is the outer diameter of zone 1. A
                // value within 5 of 125 snaps to 125, so a midpoint of 123 becomes 125. With fewer
                // than two zones it stays 0, which makes the scale 0.
                if (setup.Zones.Count >= 3)
                {
                    analysisDiameter = (setup.Zones[2].InternalDiameter + setup.Zones[2].ExternalDiameter) / 2;
                    if (Math.Abs(analysisDiameter - 125.0) < 5)
                    {
                        analysisDiameter = 125;
                    }
                }
                else if (setup.Zones.Count >= 2)
                {
                    analysisDiameter = setup.Zones[1].ExternalDiameter;
                    if (Math.Abs(analysisDiameter - 125.0) < 5)
                    {
                        analysisDiameter = 125;
                    }
                }
                setup.Result.FiberCenter = new Point(centerConnX, centerConnY);
                // Reference radius divided by the fiber radius in pixels: a 125 diameter and a
                // 250-pixel radius give 62.5 / 250 = 0.25 micrometers per pixel. Because the
                // division is in double, a radius of 0 yields an infinite or NaN scale instead of
                // throwing.
                setup.Result.MicrometerPerPixel = (analysisDiameter / 2) / radiusConn;

                // Copy the microns per pixel and fiber data to claddingProperties for later (legacy) calculations.
                claddingProperties.MicrometerPerPixel = setup.Result.MicrometerPerPixel;
                claddingProperties.CenterConnX = centerConnX;
                claddingProperties.CenterConnY = centerConnY;
                claddingProperties.RadiusConn = radiusConn;
                // Hands the setup's zones to claddingProperties after center, radius and scale
                // have been stored.
                claddingProperties.setAnalysisZones(setup);
            }
            // Images exactly 1920 pixels wide return here with fiber and scale set but no
            // illumination correction.
            if (ImageWidth == 1920)
            {
                return;
            }

            // Fix illumination for connector classes with legacy classes.
            if (setup.Tip == Tip.FIPT_400_LC)
            {
                int iterationCount;

                // FIPT_400_LC gets two stages: a cladding fit around the center with argument 100,
                // then a contact fit outside the cladding. IlluminationTooSkew from the first
                // stage is swallowed, which leaves BitMapData as it was and lets the contact stage
                // still run.
                CladdingIlluminationFitting illuminationFitting = new CladdingIlluminationFitting(BitMapData, ImageWidth, ImageHeight, centerConnX, centerConnY);
                try
                {
                    illuminationFitting.SolveFit(100);
                    illuminationFitting.GetCorrectedByteArray(radiusConn, ref BitMapData);
                }
                catch (IlluminationTooSkew)
                {
                }
                
                // The contact fit starts from BitMapData as the cladding stage left it. Its radius
                // arguments come from dividing a diameter by scalingFactor, halving, and adding a
                // margin.
                LCAPCContactIlluminationFitting contactIlluminationFitting = new LCAPCContactIlluminationFitting(BitMapData, ImageWidth, ImageHeight, centerConnX, centerConnY);
                if (setup.Zones.Count > 3)
                {
                    double scalingFactor = 0.53;
                    // With a zone 3 outer diameter of 250: 250 / 0.53 / 2 + 10 = 245.8, truncated
                    // to 245. The cap from 260 is 255, so 245 is used. The correction radius is
                    // 250 / 0.53 / 2 + 25 = 260.8, truncated to 260. Outer diameters above 260 are
                    // held at the cap of 255 for the fit.
                    iterationCount = Math.Min((int)(((setup.Zones[3].ExternalDiameter) / scalingFactor) / 2 + 10), (int)(((260) / scalingFactor) / 2 + 10));
                    contactIlluminationFitting.SolveFit(iterationCount, radiusConn + 10);
                    contactIlluminationFitting.GetCorrectedByteArray((int)(((setup.Zones[3].ExternalDiameter) / scalingFactor) / 2 + 25), radiusConn, out BitMapData);
                }
                else
                {
                    double scalingFactor = 0.55;
                    // Without a fourth zone a diameter of 250 is assumed. 250 / 0.55 / 2 + 10 =
                    // 237.3 gives 237, and the correction radius is 227.3 + 25, truncated to 252.
                    iterationCount = (int)(((250) / scalingFactor) / 2 + 10);
                    contactIlluminationFitting.SolveFit(iterationCount, radiusConn + 10);
                    contactIlluminationFitting.GetCorrectedByteArray((int)(((250) / scalingFactor) / 2 + 25), radiusConn, out BitMapData);
                }
            }
            else if (setup.Tip == Tip.FIPT_400_LC_APC)
            {
                int iterationCount;
                // FIPT_400_LC_APC repeats the two-stage correction, using argument 75 for the
                // cladding fit and a factor of 0.55 in both branches.
                CladdingIlluminationFitting illuminationFitting = new CladdingIlluminationFitting(BitMapData, ImageWidth, ImageHeight, centerConnX, centerConnY);
                try
                {
                    illuminationFitting.SolveFit(75);
                    illuminationFitting.GetCorrectedByteArray(radiusConn, ref BitMapData);
                }
                catch (IlluminationTooSkew)
                {
                }

                LCAPCContactIlluminationFitting contactIlluminationFitting = new LCAPCContactIlluminationFitting(BitMapData, ImageWidth, ImageHeight, centerConnX, centerConnY);
                if (setup.Zones.Count > 3)
                {
                    double scalingFactor = 0.55;
                    // For an outer diameter of 250: 250 / 0.55 / 2 + 10 = 237.3 gives 237. That is
                    // below the cap 260 / 0.55 / 2 + 10 = 246.4, which gives 246. The correction
                    // radius is 227.3 + 25, truncated to 252.
                    iterationCount = Math.Min((int)(((setup.Zones[3].ExternalDiameter) / scalingFactor) / 2 + 10), (int)(((260) / scalingFactor) / 2 + 10));
                    contactIlluminationFitting.SolveFit(iterationCount, radiusConn + 10);
                    contactIlluminationFitting.GetCorrectedByteArray((int)(((setup.Zones[3].ExternalDiameter) / scalingFactor) / 2 + 25), radiusConn, out BitMapData);
                }
                else
                {
                    double scalingFactor = 0.55;
                    iterationCount = (int)(((250) / scalingFactor) / 2 + 10);
                    contactIlluminationFitting.SolveFit(iterationCount, radiusConn + 10);
                    contactIlluminationFitting.GetCorrectedByteArray((int)(((250) / scalingFactor) / 2 + 25), radiusConn, out BitMapData);
                }
            }
            else
            {
                int t_before = Environment.TickCount;
                // Fix illumination for the zones outside the core+cladding region.
                SFContactIlluminationFitting contactIlluminationFitting = new SFContactIlluminationFitting(BitMapData, ImageWidth, ImageHeight, centerConnX, centerConnY);
                // Other tips skip the cladding stage and correct only outside it with
                // SFContactIlluminationFitting; their correction radius adds 10 rather than 25.
                if (setup.Zones.Count > 3)
                {
                    double scalingFactor = 0.53;
                    // Here Min is taken on doubles and cast afterwards. For 250 that is min(245.8,
                    // 255.3) = 245.8, giving 245, and the correction radius is 235.8 + 10, giving
                    // 245.
                    int iterationCount = (int)Math.Min(((setup.Zones[3].ExternalDiameter) / scalingFactor) / 2 + 10, ((260) / scalingFactor) / 2 + 10);
                    contactIlluminationFitting.SolveFit(iterationCount, radiusConn + 10);
                    contactIlluminationFitting.GetCorrectedByteArray((int)(((setup.Zones[3].ExternalDiameter) / scalingFactor) / 2 + 10), radiusConn, out BitMapData);
                }
                else
                {
                    double scalingFactor = 0.55;
                    // Defaults to 250: the fit gets 237, and the correction radius is 227.3 + 10,
                    // truncated to 237.
                    int iterationCount = (int)(((250) / scalingFactor) / 2 + 10);
                    contactIlluminationFitting.SolveFit(iterationCount, radiusConn + 10);
                    contactIlluminationFitting.GetCorrectedByteArray((int)(((250) / scalingFactor) / 2 + 10), radiusConn, out BitMapData);
                }
                int t_after = Environment.TickCount;
            }
        }

        /// <summary>
        /// Runs the full analysis on the image prepared by SetImages. It writes imperfections,
        /// per-criterion and per-zone pass flags and the overall result into measure.AnalysisSetup,
        /// which is the setup graded here.
        /// </summary>
        public void Analyze(CmaxV2Measure measure)
        {
            AnalysisSetup setup = measure.AnalysisSetup;
            int ImageWidth = imageProperties.ImageWidth;
            int ImageHeight = imageProperties.ImageHeight;
            byte[] BitMapData = imageProperties.pGrayscaleMatrix;
            int centerConnX = claddingProperties.CenterConnX;
            int centerConnY = claddingProperties.CenterConnY;
            int radiusConn = claddingProperties.RadiusConn;

            int t_before = Environment.TickCount;
            FastMarrHildreth FMHDetector = new FastMarrHildreth(imageProperties, claddingProperties);
            // Fills pZoneAnalysisData and pLoGMatrix through ref, starting from the buffers
            // allocated in SetImages.
            FMHDetector.ComputeZoneCrossingsFast(ref pZoneAnalysisData, ref pLoGMatrix);
            int t_after = Environment.TickCount;
            
            t_before = Environment.TickCount;
            // ComputeSegmentation builds segmentationZones from both buffers, and every defect
            // pass that follows depends on it.
            zoneManagement = new ZoneManagement(setup, imageProperties, claddingProperties, pLoGMatrix, pZoneAnalysisData);
            zoneManagement.ComputeSegmentation();
            t_after = Environment.TickCount;

            t_before = Environment.TickCount;
            // The creator, merger and filler are shared by every later pass in this call. The
            // creator grows one current defect at a time, the merger collects defects to combine,
            // and the filler is passed along to TransferDefect and Merge.
            defectCreator = new DefectCreator(setup, zoneManagement, pLoGMatrix, claddingProperties, imageProperties);

            defectMerger = new DefectMerger(defectCreator, ImageWidth, ImageHeight);
            defectFiller = new DefectFiller(ImageWidth, ImageHeight);

            t_after = Environment.TickCount;
            
            t_before = Environment.TickCount;
            // Fills the setup's criteria with imperfections and sets a preliminary pass state; the
            // grading at the end of this method recomputes every pass flag.
            AnalyzeScratchesAndDefects(setup);
            t_after = Environment.TickCount;

            int z;

            // Fiber-stub connectors discard what the general pass put in zones 0 and 1. Those
            // zones get fresh results and emptied imperfection lists, and SFPFindDefects then
            // fills them again. Requires at least two zones.
            if (setup.ConnectorType == ConnectorType.FiberStub)
            {
                measure.AnalysisSetup.Zones[0].Result = new ZoneAnalysisResult();
                measure.AnalysisSetup.Zones[1].Result = new ZoneAnalysisResult();
                int i,j;
                for(i=0;i<measure.AnalysisSetup.Zones[0].DefectsCriteria.Count;i++)
                {
                    measure.AnalysisSetup.Zones[0].DefectsCriteria[i].Results.Imperfections.Clear();
                }
                for(j=0;j<measure.AnalysisSetup.Zones[0].ScratchesCriteria.Count;j++)
                {
                     measure.AnalysisSetup.Zones[0].ScratchesCriteria[j].Results.Imperfections.Clear();
                }
                for(i=0;i<measure.AnalysisSetup.Zones[1].DefectsCriteria.Count;i++)
                {
                    measure.AnalysisSetup.Zones[1].DefectsCriteria[i].Results.Imperfections.Clear();
                }
                for(j=0;j<measure.AnalysisSetup.Zones[1].ScratchesCriteria.Count;j++)
                {
                     measure.AnalysisSetup.Zones[1].ScratchesCriteria[j].Results.Imperfections.Clear();
                }

                // Removes every zone 1 scratch whose radial extent, MaxDistanceFromCenter minus
                // MinDistanceFromCenter, is under 10. After each removal the scan restarts from
                // index 0, since RemoveAt shifts the later entries.
                for (j = 0; j < measure.AnalysisSetup.Zones[1].ScratchesCriteria.Count; j++)
                {
                    Criterion<Scratch> scratch = measure.AnalysisSetup.Zones[1].ScratchesCriteria[j];
                    bool slicedRemoved = false;
                    do
                    {
                        slicedRemoved = false;
                        for (int iScratch = 0; iScratch < scratch.Results.Imperfections.Count; iScratch++)
                        {
                            Scratch currScratch = scratch.Results.Imperfections[iScratch];

                            if (currScratch.MaxDistanceFromCenter - currScratch.MinDistanceFromCenter < 10)
                            {
                                scratch.Results.Imperfections.RemoveAt(iScratch);
                                slicedRemoved = true; 
                                break;
                            }
                        }
                    } while (slicedRemoved);
                }
                measure.AnalysisSetup.Result.MicrometerPerPixel = claddingProperties.MicrometerPerPixel;
                double index1 = measure.AnalysisSetup.Zones[0].ExternalDiameter / (claddingProperties.MicrometerPerPixel * 2);
                // Zone 1 outer radius in pixels, for example 120 / (0.25 * 2) = 240. The search
                // window extends 1.25 times that, 300 pixels, on each side of the center and is
                // clamped to the same 10-pixel margin that SetImages set.
                int iradius2 = (int)(measure.AnalysisSetup.Zones[1].ExternalDiameter / (claddingProperties.MicrometerPerPixel * 2));
                byte targetGrayscale = 160;

                int i_min = (int)(centerConnX-1.25*iradius2);
                if (i_min < 10)
                {
                    i_min = 10;
                }
                int i_max = (int)(centerConnX+1.25*iradius2);
                if (i_max > ImageWidth - 10)
                {
                    i_max = ImageWidth - 10;
                }

                int j_min = (int)(centerConnY-1.25*iradius2);
                if (j_min < 10)
                {
                    j_min = 10;
                }
                int j_max = (int)(centerConnY+1.25*iradius2);
                if (j_max > ImageHeight - 10)
                {
                    j_max = ImageHeight - 10;
                }
                // This narrows the bounds on the shared imageProperties, so the Hough and
                // large-area passes below receive the narrowed object.
                imageProperties.setAnalysisBounds(i_min, i_max, j_min, j_max);

                SFPFindDefects sfpFindDefects = new SFPFindDefects(imageProperties, claddingProperties);

                sfpFindDefects.setTargetGrayscale(targetGrayscale);
                sfpFindDefects.FindDefects(measure);

            }

            t_before = Environment.TickCount;

            // Every defect larger than 5.0 in diameter, in any zone, is filled and registered with
            // the merger under its zone, criterion and list index. The merger uses these to locate
            // the defect again.
            for (int zoneIndex = 0; zoneIndex < setup.Zones.Count; zoneIndex++)
            {
                for (int criteriaIndex = 0; criteriaIndex < setup.Zones[zoneIndex].DefectsCriteria.Count;
                    criteriaIndex++)
                {
                    for (int defectIndex = 0;
                        defectIndex < setup.Zones[zoneIndex].DefectsCriteria[criteriaIndex].Results.Imperfections.Count;
                        defectIndex++)
                    {
                        Defect currDefect =
                            setup.Zones[zoneIndex].DefectsCriteria[criteriaIndex].Results.Imperfections[
                                defectIndex];
                        if (currDefect.Diameter > 5.0)
                        {
                            defectFiller.FillCombinedDefect(currDefect);
                            defectMerger.AddNewDefect(currDefect, zoneIndex, criteriaIndex, defectIndex);
                        }
                    }
                }
            }
            t_after = Environment.TickCount;

            t_before = Environment.TickCount;

            // Merging nearby imperfections
            if (setup.ConnectorType != ConnectorType.FiberStub)
            {
                // Fiber-stub results are not merged at this point.
                defectMerger.Merge(setup, defectFiller);
            }
            t_after = Environment.TickCount;

            t_before = Environment.TickCount;
          
            // LINE HOUGH TRANSFORM DEFECT DETECTION START
            LineHoughTransform lineHoughTransform = new LineHoughTransform(imageProperties, claddingProperties);
            List<Defect> houghTransformLineDefects = new List<Defect>();

            
            // Each returned scratch is a list of points. Every point is added to the creator's
            // current defect, which is not reset within this loop.
            List<List<Point>> foundScratches = lineHoughTransform.GetSensitiveScratches(measure);
            for (int foundScratch = 0; foundScratch < foundScratches.Count; foundScratch++)
            {
                List<Point> scratchPoints = foundScratches[foundScratch];
                for (int foundScratchPoint = 0;
                     foundScratchPoint < scratchPoints.Count;
                     foundScratchPoint++)
                {
                    Point scratchPoint = scratchPoints[foundScratchPoint];
                    defectCreator.AddPointInDefect(scratchPoint.X, scratchPoint.Y);
                }

                // GetCoarseScratchParameters may return null, and such scratches are dropped.
                // Otherwise the width is scaled by 1.5 and the scratch is placed by distance
                // alone: zone 0 when its MinDistanceFromCenter is under half of zone 0's outer
                // diameter, else zone 1, however far out it lies.
                Scratch scratch =
                    MTPDefectMeasurement.GetCoarseScratchParameters(imageProperties,
                                                                    claddingProperties, scratchPoints);

                if (scratch != null)
                {
                    scratch.Width *= 1.5;
                    if (scratch.MinDistanceFromCenter < measure.AnalysisSetup.Zones[0].ExternalDiameter / 2.0)
                    {
                        for (int j = 0; j < measure.AnalysisSetup.Zones[0].ScratchesCriteria.Count; j++)
                        {
                            Criterion<Scratch> scratchCriteria =
                                measure.AnalysisSetup.Zones[0].ScratchesCriteria[j];
                            // The first matching band wins, with MinimumSize inclusive and
                            // MaximumSize exclusive. A width of 2 becomes 3 after scaling and, in
                            // the default zone 1, lands in the [3, 9999) band with tolerance 0. A
                            // width that matches no band is discarded.
                            if (scratch.Width >= scratchCriteria.MinimumSize &&
                                scratch.Width < scratchCriteria.MaximumSize)
                            {
                                measure.AnalysisSetup.Zones[0].ScratchesCriteria[j].
                                    Results.Imperfections.Add(scratch);
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < measure.AnalysisSetup.Zones[1].ScratchesCriteria.Count; j++)
                        {
                            Criterion<Scratch> scratchCriteria =
                                measure.AnalysisSetup.Zones[1].ScratchesCriteria[j];
                            if (scratch.Width >= scratchCriteria.MinimumSize &&
                                scratch.Width < scratchCriteria.MaximumSize)
                            {
                                measure.AnalysisSetup.Zones[1].ScratchesCriteria[j].Results.Imperfections.Add(scratch);
                                break;
                            }
                        }
                    }
                }
            }
            // LINE HOUGH TRANSFORM DEFECT DETECTION END
            t_after = Environment.TickCount;

            // The epoxy pass works on a radial image from EpoxyZoneCompensation with full-image
            // bounds, restricted to zone 2's band in pixels. At 0.25 micrometers per pixel,
            // diameters of 120 and 130 give 240 and 260.
            if (setup.Zones.Count > 2 && setup.Zones[2].IsDefectsAnalysisActive)
            {
                EpoxyZoneCompensation epoxyZoneCompensation = new EpoxyZoneCompensation(imageProperties, claddingProperties);
                ImageProperties newImageProperties =
                    new ImageProperties(epoxyZoneCompensation.convertToRadial(), imageProperties.ImageWidth, imageProperties.ImageHeight);

                newImageProperties.setAnalysisBounds(10, ImageWidth - 10, 10, ImageHeight - 10);

                int epoxyInnerBorder = (int)(measure.AnalysisSetup.Zones[2].InternalDiameter / claddingProperties.MicrometerPerPixel / 2.0);
                int epoxyOuterBorder = (int)(measure.AnalysisSetup.Zones[2].ExternalDiameter / claddingProperties.MicrometerPerPixel / 2.0);

                EpoxyFindDefects epoxyFindDefects = new EpoxyFindDefects(newImageProperties, claddingProperties);
                epoxyFindDefects.setEpoxyBorders(epoxyInnerBorder, epoxyOuterBorder);
                epoxyFindDefects.setZoneIndex(2);
                epoxyFindDefects.FindDefects(measure);

                // Once the epoxy pass has run, the defect lists of every zone except 2 are
                // emptied, leaving only epoxy defects; scratch lists are kept.
                for (int index = 0; index < measure.AnalysisSetup.Zones.Count; index++)
                {
                    if(index != 2)
                    {
                        Zone zone = measure.AnalysisSetup.Zones[index];
                        for (int criterionIndex =0 ;criterionIndex < zone.DefectsCriteria.Count;criterionIndex++)
                        {
                            zone.DefectsCriteria[criterionIndex].Results.Imperfections.Clear();
                        }
                    }
                }
            }

            // Zone 4, when present and active, gets a large-area search between its diameters
            // converted to pixel radii, with a decimation factor of 3.
            if ( setup.Zones.Count > 4 && setup.Zones[4].IsDefectsAnalysisActive)
            {
                int innerBorder =
                    (int)(measure.AnalysisSetup.Zones[4].InternalDiameter / claddingProperties.MicrometerPerPixel / 2);
                int outerBorder =
                    (int)(measure.AnalysisSetup.Zones[4].ExternalDiameter / claddingProperties.MicrometerPerPixel / 2);
                LargeAreaFindDefects largeAreaFindDefects = new LargeAreaFindDefects(imageProperties, claddingProperties);
                largeAreaFindDefects.setAnalysisBorders(innerBorder, outerBorder);
                largeAreaFindDefects.setZoneIndex(4);
                largeAreaFindDefects.setDecimationFactor(3);
                largeAreaFindDefects.FindDefects(measure);
            }

            // Setting analysisCompleted to true for all zones
            bool analysisCompleted = true;
            // Final grading: a criterion fails when its imperfection count exceeds ToleranceCount,
            // so with tolerance 5, six defects fail and five pass. A failing criterion fails its
            // zone and the whole result. Under the edition 3 threshold standard, zone index 3
            // never fails. Each zone's Result is written to, so a null Result would throw here.
            for (z = 0; z < setup.Zones.Count; z++)
            {
                Zone currentZone = setup.Zones[z];
                currentZone.Result.AnalysisCompleted = true;
                bool localPass = true;

                for (int d = 0; d < currentZone.DefectsCriteria.Count; d++)
                {
                    Criterion<Defect> defectCriterium = currentZone.DefectsCriteria[d];
                    if (setup.FipThresholdStandard.IsThresholdStandardEdition3())
                    {
                        if (defectCriterium.Results.Imperfections.Count > defectCriterium.ToleranceCount && z != 3)
                        {
                            defectCriterium.Results.Pass = false;
                            localPass = false;
                            analysisCompleted = false;
                        }
                        else
                        {
                            defectCriterium.Results.Pass = true;
                        }
                    }
                    else if (defectCriterium.Results.Imperfections.Count > defectCriterium.ToleranceCount)
                    {
                        defectCriterium.Results.Pass = false;
                        localPass = false;
                        analysisCompleted = false;
                    }
                    else
                    {
                        defectCriterium.Results.Pass = true;
                    }
                }

                for (int d = 0; d < currentZone.ScratchesCriteria.Count; d++)
                {
                    Criterion<Scratch> scratchCriterium = currentZone.ScratchesCriteria[d];
                    if (setup.FipThresholdStandard.IsThresholdStandardEdition3())
                    {
                        if (scratchCriterium.Results.Imperfections.Count > scratchCriterium.ToleranceCount && z != 3)
                        {
                            scratchCriterium.Results.Pass = false;
                            localPass = false;
                            analysisCompleted = false;
                        }
                        else
                        {
                            scratchCriterium.Results.Pass = true;
                        }
                    }
                    else if (scratchCriterium.Results.Imperfections.Count > scratchCriterium.ToleranceCount)
                    {
                        scratchCriterium.Results.Pass = false;
                        localPass = false;
                        analysisCompleted = false;
                    }
                    else
                    {
                        scratchCriterium.Results.Pass = true;
                    }
                }

                // localPass collects failures from both the defect criteria and the scratch
                // criteria of this zone.
                currentZone.Result.Pass = localPass;
            }

            // analysisCompleted turns false as soon as any criterion in any zone fails, and it
            // becomes the overall Pass.
            setup.Result.Pass = analysisCompleted;
            setup.Result.AnalysisError = AnalysisError.NoError;
            setup.Result.MicrometerPerPixel = claddingProperties.MicrometerPerPixel;
            setup.Result.FiberCenter = new Point(claddingProperties.CenterConnX, claddingProperties.CenterConnY);

            // Runs after grading and only replaces list entries, so counts and pass flags stand.
            RemoveExtendedImperfections(setup);
        }

        /// <summary>
        /// Replaces each ExtendedDefect or ExtendedScratch in every criterion's list with what its
        /// GetBase returns, at the same index, so callers get base-type entries. Criteria with null
        /// Results or null lists are skipped, and other entries are left as they are.
        /// </summary>
        private void RemoveExtendedImperfections(AnalysisSetup setup)
        {
            foreach (Zone zone in setup.Zones)
            {
                foreach (Criterion<Defect> criterion in zone.DefectsCriteria)
                {
                    if (criterion.Results != null && criterion.Results.Imperfections != null)
                    {
                        for (int index = 0; index < criterion.Results.Imperfections.Count; index++)
                        {
                            ExtendedDefect extendedDefect = criterion.Results.Imperfections[index] as ExtendedDefect;
                            if (extendedDefect != null)
                            {
                                criterion.Results.Imperfections[index] = extendedDefect.GetBase();
                            }
                        }
                    }
                }

                foreach (Criterion<Scratch> criterion in zone.ScratchesCriteria)
                {
                    if (criterion.Results != null && criterion.Results.Imperfections != null)
                    {
                        for (int index = 0; index < criterion.Results.Imperfections.Count; index++)
                        {
                            ExtendedScratch extendedScratch =
                                criterion.Results.Imperfections[index] as ExtendedScratch;
                            if (extendedScratch != null)
                            {
                                criterion.Results.Imperfections[index] = extendedScratch.GetBase();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the pGrayscaleMatrix of the ImageProperties built in SetImages; before SetImages
        /// it comes from the constructor's empty instance.
        /// </summary>
        public byte[] GetBitmapData()
        {
            return imageProperties.pGrayscaleMatrix;
        }

        /// <summary>
        /// Recomputes both buffers from the current image and fiber geometry without running
        /// segmentation or defect detection. It belongs after SetImages, because before that the
        /// buffers are null.
        /// </summary>
        public void ComputeLoGMatrix()
        {
            FastMarrHildreth FMHDetector = new FastMarrHildreth(imageProperties, claddingProperties);
            FMHDetector.ComputeZoneCrossingsFast(ref pZoneAnalysisData, ref pLoGMatrix);
        }

        public Int32[] GetLoGMatrix()
        {
            return pLoGMatrix;
        }

        /// <summary>
        /// Center and radius in pixels as stored by SetImages, including the 20-pixel floor on the
        /// radius for fiber stubs.
        /// </summary>
        public int CenterConnX
        {
            get { return claddingProperties.CenterConnX; }
        }

        public int CenterConnY
        {
            get { return claddingProperties.CenterConnY; }
        }

        public int RadiusConn
        {
            get { return claddingProperties.RadiusConn; }
        }

        /// <summary>
        /// Passes through claddingProperties.FiberFound; nothing in this class assigns it.
        /// </summary>
        public bool FiberFound
        {
            get { return claddingProperties.FiberFound; }
        }

        /// <summary>
        /// Core defect and scratch search. From segmentationZones it takes darkConfidenceLimit from
        /// region 1 zones, brightConfidenceLimit from region 2 zones and a 32 by 16 grid of local
        /// references, then builds histogram-based thresholds. Candidate zones are ranked by
        /// contrast and grown into defects through defectCreator in five blocks, followed by
        /// LoG-based speck searches and a merge. Relies on zoneManagement, defectCreator,
        /// defectMerger and defectFiller as set by Analyze.
        /// </summary>
        public void AnalyzeScratchesAndDefects(AnalysisSetup setup)
        {
            int CXConn = claddingProperties.CenterConnX;
            int CYConn = claddingProperties.CenterConnY;
            int RConn = claddingProperties.RadiusConn;
            int w = imageProperties.ImageWidth;
            int h = imageProperties.ImageHeight;
            byte[] pGrayScaleBitMap = imageProperties.pGrayscaleMatrix;

            double average_outDark;
            int countPointsDark;

            // KList holds region 2 zone indices ranked by descending contrast in
            // KList_ConfidenceLevels. At most 1024 are kept, and a zone appears twice if both its
            // dark test and its white test pass.
            int[] KList = new int[1024];
            int KListLength = 0;

            
            double[] KList_ConfidenceLevels = new double[1024];

            // The same ranking for region 1 zones, used by the neighbour reordering and by Block
            // 5.
            int[] ScratchList = new int[1024];
            int ScratchListLength = 0;
            double[] ScratchList_ConfidenceLevels = new double[1024];
            int Threshold_sensitive;

            int it;

            // Every loop in this method skips zones below index 11. Region codes 1 and 2 in
            // inABOrDZone equal the ZonePositionEnum constants.
            List<SegmentationZone> segmentationZones = zoneManagement.segmentationZones;

            int[] HistogramDarkZonesScatterCounter = new int[256];
            int[] HistogramDarkZonesShortScatterCounter = new int[256];

            int[] HistogramBrightZonesScatterCounter = new int[256];
            int[] HistogramBrightZonesShortScatterCounter = new int[256];

            double[] GradientContribution;
            int[] GradientContribution_Population;

            for (it = 0; it < 256; it++)
            {
                HistogramBrightZonesScatterCounter[it] = 0;
                HistogramBrightZonesShortScatterCounter[it] = 0;
                HistogramDarkZonesScatterCounter[it] = 0;
                HistogramDarkZonesShortScatterCounter[it] = 0;
            }

            double averageGradientContribution = 0;
            int averageGradientContributionPopulation = 0;
            
            // The cell index is QuadrantOfZone + RDivisionOfZone * 16, so QuadrantOfZone must stay
            // below 16 and RDivisionOfZone below 32.
            GradientContribution = new double[32 * 16];
            GradientContribution_Population = new int[32 * 16];
            int gLenientThreshold, gThreshold, gSensitiveThreshold;
            int gWhiteMax, gWhiteMin;
            int unusedSensitiveThreshold, unusedThreshold;

            average_outDark = 0;
            countPointsDark = 0;

            for (int z = 11; z < segmentationZones.Count; z++)
            {
                if (segmentationZones[z].populationInZone != 0)
                {
                    // Region 1 zones that keep both LoG extremes inside the core-cladding bound,
                    // and are not reduced-sensitivity, add their gray sum and pixel count to the
                    // mean that becomes darkConfidenceLimit.
                    if (segmentationZones[z].inABOrDZone == 1 && segmentationZones[z].darkLoGInZone < Threshold_LoG_sharpedges_corecladding &&
                        segmentationZones[z].whiteLoGInZone > -Threshold_LoG_sharpedges_corecladding && !segmentationZones[z].isReducedSensitivityZone)
                    {
                        average_outDark += segmentationZones[z].sumOfGrayInZone;
                        countPointsDark += segmentationZones[z].populationInZone;
                    }

                    // Region 2 zones within the wider contact bound feed the global mean and, when
                    // QuadrantOfZone is non-negative, their own grid cell.
                    if (segmentationZones[z].inABOrDZone == 2 && segmentationZones[z].darkLoGInZone < Threshold_LoG_sharpedges_contact &&
                        segmentationZones[z].whiteLoGInZone > -Threshold_LoG_sharpedges_contact && !segmentationZones[z].isReducedSensitivityZone)
                    {
                        averageGradientContribution +=
                            segmentationZones[z].sumOfGrayInZone;
                        averageGradientContributionPopulation +=
                            segmentationZones[z].populationInZone;

                        if (segmentationZones[z].QuadrantOfZone >= 0)
                        {
                            GradientContribution[segmentationZones[z].QuadrantOfZone + segmentationZones[z].RDivisionOfZone * 16] +=
                                                            segmentationZones[z].sumOfGrayInZone;
                            GradientContribution_Population[segmentationZones[z].QuadrantOfZone + segmentationZones[z].RDivisionOfZone * 16] +=
                                                                            segmentationZones[z].populationInZone;
                        }

                    }
                }
            }

            // To avoid dividing by zero
            double darkConfidenceLimit;
            // Mean gray of the qualifying region 1 pixels; for example, a sum of 150000 over 1000
            // pixels gives 150. With no qualifying pixels the limit is 255.
            if (countPointsDark != 0)
            {
                darkConfidenceLimit = average_outDark / countPointsDark;
            }
            else
            {
                darkConfidenceLimit = 255;
            }

            // To avoid dividing by zero

            double brightConfidenceLimit;
            // With no qualifying region 2 pixels, the bright reference falls back to 205.
            if (averageGradientContributionPopulation == 0)
            {
                brightConfidenceLimit = 205.0;
            }
            else
            {
                brightConfidenceLimit = averageGradientContribution / averageGradientContributionPopulation;
            }

            // Cells with more than 5 pixels take their mean, so 1800 over 10 pixels gives 180;
            // sparser cells take brightConfidenceLimit.
            for (int dq = 0; dq < 16; dq++)
                for (int dw = 0; dw < 32; dw++)
                {
                    if (GradientContribution_Population[dq + dw * 16] > 5)
                    {
                        GradientContribution[dq + dw * 16] =
                            GradientContribution[dq + dw * 16] / GradientContribution_Population[dq + dw * 16];
                    }
                    else
                    {
                        GradientContribution[dq + dw * 16] = brightConfidenceLimit;
                    }

                }


            // Smooths each RDivision row along the quadrant index so that neighbours differ by at
            // most 30. Cell 0 is first pulled to within 30 of cell 1, then each cell is clamped
            // against its already clamped predecessor. A row of 100, 180, 200 becomes 150, 180,
            // 200, and 100, 100, 170 becomes 100, 100, 130.
            for (int dw = 0; dw < 32; dw++)
            {

                if (GradientContribution[dw * 16] - GradientContribution[1 + dw * 16] > 30.0)
                {
                    GradientContribution[dw * 16] = GradientContribution[1 + dw * 16] + 30;
                }

                if (GradientContribution[dw * 16] - GradientContribution[1 + dw * 16] < -30.0)
                {
                    GradientContribution[dw * 16] = GradientContribution[1 + dw * 16] - 30;
                }

                for (int dq = 1; dq < 16; dq++)
                {
                    if (GradientContribution[dq + dw * 16] - GradientContribution[(dq - 1) + dw * 16] > 30.0)
                    {
                        GradientContribution[dq + dw * 16] = GradientContribution[(dq - 1) + dw * 16] + 30;
                    }

                    if (GradientContribution[dq + dw * 16] - GradientContribution[(dq - 1) + dw * 16] < -30.0)
                    {
                        GradientContribution[dq + dw * 16] = GradientContribution[(dq - 1) + dw * 16] - 30;
                    }
                }
            }

            // Then applies the same clamp along the RDivision index for each quadrant column. This
            // pass may reopen row differences above 30, since the rows are not revisited.
            for (int dq = 0; dq < 16; dq++)
            {

                if (GradientContribution[dq] - GradientContribution[dq + 16] > 30.0)
                {
                    GradientContribution[dq] = GradientContribution[dq + 16] + 30;
                }

                if (GradientContribution[dq] - GradientContribution[dq + 16] < -30.0)
                {
                    GradientContribution[dq] = GradientContribution[dq + 16] - 30;
                }


                for (int dw = 1; dw < 32; dw++)
                {
                    if (GradientContribution[dq + dw * 16] - GradientContribution[dq + (dw - 1) * 16] > 30.0)
                    {
                        GradientContribution[dq + dw * 16] = GradientContribution[dq + (dw - 1) * 16] + 30;
                    }

                    if (GradientContribution[dq + dw * 16] - GradientContribution[dq + (dw - 1) * 16] < -30.0)
                    {
                        GradientContribution[dq + dw * 16] = GradientContribution[dq + (dw - 1) * 16] - 30;
                    }
                }
            }


           // Sums absolute neighbour differences along each row. The pair of cells 0 and 1 is
           // counted by the first term and again at dq = 1, so 32 rows give 512 terms.
           List<double> sideGradients = new List<double>();
            illuminationGradientFactor = 0;

            for (int dw = 0; dw < 32; dw++)
            {
                illuminationGradientFactor += Math.Abs(GradientContribution[dw * 16] - GradientContribution[1 + dw * 16]);
                sideGradients.Add(Math.Abs(GradientContribution[dw * 16] - GradientContribution[1 + dw * 16]));
                for (int dq = 1; dq < 16; dq++)
                {
                    illuminationGradientFactor +=
                        Math.Abs(GradientContribution[dq - 1 + dw * 16] - GradientContribution[dq + dw * 16]);
                    sideGradients.Add(Math.Abs(GradientContribution[dq - 1 + dw * 16] - GradientContribution[dq + dw * 16]));
                }
            }
            // Sorted descending so that the 30 largest differences come first.
            sideGradients.Sort();
            sideGradients.Reverse();

            // FIPT_400_LC uses a fixed 4.0, which is above the 3.5 switch in Block 3. Otherwise
            // the 30 largest terms are removed and the rest averaged; 512 − 30 = 482 terms gives
            // the divisor.
            if (setup.Tip == Tip.FIPT_400_LC)
            {
                illuminationGradientFactor = 4.00;
            }
            else
            {
                for (int dq = 0; dq < 30; dq++)
                {
                    illuminationGradientFactor -= sideGradients[dq];
                }
                illuminationGradientFactor /= 482.00;
            }

            int threshold;
            // Builds four contrast histograms. For region 1, one counts round(darkConfidenceLimit
            // − blackestInZone) and the ShortScatter one counts round(whitestInZone −
            // darkConfidenceLimit); region 2 does the same against brightConfidenceLimit. Adding
            // 0.5 before truncation rounds the value, so 150.3 − 120 = 30.3 goes to bin 30.
            // Negative values go to bin 0, which ComputeThresholds ignores. A limit of at most 255
            // and gray values of 0..255 keep every bin within 0..255.
            for (int dt = 11; dt < segmentationZones.Count; dt++)
            {
                if (segmentationZones[dt].populationInZone != 0)
                {
                    if (segmentationZones[dt].inABOrDZone == 1)
                    {
                        threshold = (int)(darkConfidenceLimit - segmentationZones[dt].blackestInZone + 0.5);
                        if (threshold < 0)
                        {
                            HistogramDarkZonesScatterCounter[0]++;
                        }
                        else
                        {
                            HistogramDarkZonesScatterCounter[threshold]++;
                        }

                        threshold = (int)(segmentationZones[dt].whitestInZone - darkConfidenceLimit + 0.5);
                        if (threshold < 0)
                        {
                            HistogramDarkZonesShortScatterCounter[0]++;
                        }
                        else
                        {
                            HistogramDarkZonesShortScatterCounter[threshold]++;
                        }
                    }

                    if (segmentationZones[dt].inABOrDZone == 2)
                    {
                        threshold = (int)(brightConfidenceLimit - segmentationZones[dt].blackestInZone + 0.5);
                        if (threshold < 0)
                        {
                            HistogramBrightZonesScatterCounter[0]++;
                        }
                        else
                        {
                            HistogramBrightZonesScatterCounter[threshold]++;
                        }

                        threshold = (int)(segmentationZones[dt].whitestInZone - brightConfidenceLimit + 0.5);
                        if (threshold < 0)
                        {
                            HistogramBrightZonesShortScatterCounter[0]++;
                        }
                        else
                        {
                            HistogramBrightZonesShortScatterCounter[threshold]++;
                        }
                    }
                }
            }


            // Only the third, lenient output of ComputeThresholds is kept from this call and the
            // next. That output is at most 25, so the floor of 30 makes gLenientThreshold 30 for
            // every image, and gSensitiveThreshold likewise below.
            ComputeThresholds(HistogramBrightZonesScatterCounter, 
                0.64,
                out unusedSensitiveThreshold, out unusedThreshold,
                out gLenientThreshold);
            gLenientThreshold = Math.Max(gLenientThreshold, 30);


            ComputeThresholds(HistogramBrightZonesShortScatterCounter, 
                0.64,
                out unusedSensitiveThreshold, out unusedThreshold,
                out gSensitiveThreshold);
            gSensitiveThreshold = Math.Max(gSensitiveThreshold, 30);


            // The dark threshold scales the histogram spread by 0.81 when the setup has one zone
            // and by 0.49 otherwise. The floor of 14 and the cap of 25 from ComputeThresholds keep
            // gThreshold in 14..25, so Threshold_sensitive is 28..50.
            if (setup.Zones.Count == 1)
            {
                ComputeThresholds(HistogramDarkZonesScatterCounter,
                    0.81,
                    out unusedSensitiveThreshold, out unusedThreshold,
                    out gThreshold);
            }
            else
            {
                ComputeThresholds(HistogramDarkZonesScatterCounter,
                    0.49,
                    out unusedSensitiveThreshold, out unusedThreshold,
                    out gThreshold);
            }
            
            // Making sure the threshold is confortably above noise level
            gThreshold = Math.Max(gThreshold, 14);
            Threshold_sensitive = 2 * gThreshold;

            // For lenient value L, the second output, 2 * L / 3 in integer division, becomes
            // gWhiteMin, and L itself is clamped to 9..15 for gWhiteMax. L = 12 gives gWhiteMin 8
            // and gWhiteMax 12; L = 25 gives gWhiteMin 16 and gWhiteMax 15.
            ComputeThresholds(HistogramDarkZonesShortScatterCounter,
                0.49,
                out unusedSensitiveThreshold, out gWhiteMin,
                out gWhiteMax);

            // Making sure the threshold is confortably above noise level
            gWhiteMax = Math.Max(gWhiteMax, 9);
            gWhiteMax = Math.Min(gWhiteMax, 15);

            #region 
            /*
        BLOCK 2        
             */


            for (int dt = 11; dt < segmentationZones.Count; dt++)
            {
                if (segmentationZones[dt].populationInZone != 0)
                {
                    // Region 2 zones are ranked into KList on two tests: dark depth against
                    // gLenientThreshold and white excess against gSensitiveThreshold. Each test
                    // uses its own contrast value as the key.
                    if (segmentationZones[dt].inABOrDZone == 2)
                    {

                        double dPixelTest;
                        dPixelTest = brightConfidenceLimit - segmentationZones[dt].blackestInZone;

                        double dPixelTestWhite;
                        dPixelTestWhite = segmentationZones[dt].whitestInZone - brightConfidenceLimit;

                        if ((dPixelTest > gLenientThreshold) || (dPixelTest > 30))
                        {
                            // Sorted insertion: find the first entry with a smaller level, shift
                            // the tail right by one and insert. Levels 50, 40, 35 with a new 45
                            // become 50, 45, 40, 35, and equal levels stay ahead of the newcomer.
                            // When the list is full the shift starts at slot 1023, so the last
                            // entry is dropped and the length stays 1024.
                            for (it = 0; (it < 1024) && (it < KListLength); it++)
                            {
                                if (dPixelTest > KList_ConfidenceLevels[it])
                                {
                                    for (int of = Math.Min(KListLength, 1023); of > it; of--)
                                    {
                                        KList[of] = KList[of - 1];
                                        KList_ConfidenceLevels[of] = KList_ConfidenceLevels[of - 1];
                                    }
                                    KList_ConfidenceLevels[it] = dPixelTest;
                                    KList[it] = dt;
                                    if (KListLength >= 1024)
                                    {
                                        break;
                                    }
                                    KListLength++;
                                    break;
                                }
                            }
                            // If no smaller level was found, the value is appended when there is
                            // room. After an insertion, it is below KListLength, so the value is
                            // not added twice.
                            if ((it == KListLength) && (it < 1024))
                            {
                                KList_ConfidenceLevels[it] = dPixelTest;
                                KList[it] = dt;
                                KListLength++;
                            }
                        }

                        if (dPixelTestWhite > gSensitiveThreshold)
                        {
                            for (it = 0; (it < 1024) && (it < KListLength); it++)
                            {
                                if (dPixelTestWhite > KList_ConfidenceLevels[it])
                                {
                                    for (int of = Math.Min(KListLength, 1023); of > it; of--)
                                    {
                                        KList[of] = KList[of - 1];
                                        KList_ConfidenceLevels[of] = KList_ConfidenceLevels[of - 1];
                                    }
                                    KList_ConfidenceLevels[it] = dPixelTestWhite;
                                    KList[it] = dt;
                                    if (KListLength >= 1024)
                                    {
                                        break;
                                    }
                                    KListLength++;
                                    break;
                                }
                            }
                            if ((it == KListLength) && (it < 1024))
                            {

                                KList_ConfidenceLevels[it] = dPixelTestWhite;
                                KList[it] = dt;
                                KListLength++;

                            }
                        }

                    }
                    // Region 1 zones go into ScratchList with the same insertion, by dark depth
                    // above gThreshold and by white excess above gWhiteMax.
                    if (segmentationZones[dt].inABOrDZone == 1)
                    {

                        double dPixelTestWhite;
                        dPixelTestWhite = segmentationZones[dt].whitestInZone - darkConfidenceLimit;

                        double dPixelTest;
                        dPixelTest = darkConfidenceLimit - segmentationZones[dt].blackestInZone;

                        if ((dPixelTest > gThreshold))
                        {
                            for (it = 0; (it < 1024) && (it < ScratchListLength); it++)
                            {
                                if (dPixelTest > ScratchList_ConfidenceLevels[it])
                                {
                                    for (int of = Math.Min(ScratchListLength, 1023); of > it; of--)
                                    {
                                        ScratchList[of] = ScratchList[of - 1];
                                        ScratchList_ConfidenceLevels[of] = ScratchList_ConfidenceLevels[of - 1];
                                    }
                                    ScratchList_ConfidenceLevels[it] = dPixelTest;
                                    ScratchList[it] = dt;

                                    if (ScratchListLength >= 1024)
                                    {
                                        break;
                                    }
                                    ScratchListLength++;
                                    break;
                                }
                            }
                            if ((it == ScratchListLength) && (it < 1024))
                            {

                                ScratchList_ConfidenceLevels[it] = dPixelTest;
                                ScratchList[it] = dt;
                                ScratchListLength++;

                            }
                        }

                        if ((dPixelTestWhite > gWhiteMax))
                        {
                            for (it = 0; (it < 1024) && (it < ScratchListLength); it++)
                            {
                                if (dPixelTestWhite > ScratchList_ConfidenceLevels[it])
                                {
                                    for (int of = Math.Min(ScratchListLength, 1023); of > it; of--)
                                    {
                                        ScratchList[of] = ScratchList[of - 1];
                                        ScratchList_ConfidenceLevels[of] = ScratchList_ConfidenceLevels[of - 1];
                                    }
                                    ScratchList_ConfidenceLevels[it] = dPixelTestWhite;
                                    ScratchList[it] = dt;

                                    if (ScratchListLength >= 1024)
                                    {
                                        break;
                                    }
                                    ScratchListLength++;
                                    break;
                                }
                            }
                            if ((it == ScratchListLength) && (it < 1024))
                            {

                                ScratchList_ConfidenceLevels[it] = dPixelTestWhite;
                                ScratchList[it] = dt;
                                ScratchListLength++;

                            }
                        }
                    }
                }
            }


            // Reorders ScratchList before Block 5 for zones with exactly one neighbour, as
            // returned by ListNeighbouringZones with true. A faintly bright neighbour leaves the
            // order alone: its white excess is positive, under 15, above its own dark depth and
            // under half the current zone's depth. If instead both zones are darker than
            // gThreshold and the neighbour is not reduced-sensitivity, the neighbour's entry, if
            // found at or after this position, is swapped into this slot so it is processed first.
            for (it = 0; it < ScratchListLength; it++)
            {
                int currentScratch = ScratchList[it];
                int testScratch = 0;

                var dPixelTestWhite = segmentationZones[currentScratch].whitestInZone - darkConfidenceLimit;
                var darkPixelTest = darkConfidenceLimit - segmentationZones[currentScratch].blackestInZone;

                var neighbourZones = new List<int> { };

                zoneManagement.ListNeighbouringZones(currentScratch, ref neighbourZones, true);

                if (neighbourZones.Count == 1)
                {
                    testScratch = neighbourZones[0];
                    var darktestPixelTest = 
                        darkConfidenceLimit - segmentationZones[testScratch].blackestInZone;
                    var darktestPixelTestWhite =
                        segmentationZones[testScratch].whitestInZone - darkConfidenceLimit;

                    if (darktestPixelTestWhite > darktestPixelTest &&
                        darktestPixelTestWhite > 0 &&
                        darktestPixelTestWhite < 15 &&
                        darktestPixelTestWhite < darkPixelTest / 2)
                    {
                        continue;
                    }

                    if ((darktestPixelTest > gThreshold) &&
                        (darkPixelTest > gThreshold) &&
                        (segmentationZones[testScratch].isReducedSensitivityZone == false))
                    {
                        //swap
                        int of;
                        // Only this and later positions are searched, so a neighbour already
                        // processed is not moved back. The current zone takes the neighbour's old
                        // slot and is visited again later.
                        for (of = it; of < ScratchListLength; of++)
                        {
                            if (ScratchList[of] == testScratch)
                            {
                                double aux = ScratchList_ConfidenceLevels[of];
                                ScratchList_ConfidenceLevels[of] = ScratchList_ConfidenceLevels[it];
                                ScratchList_ConfidenceLevels[it] = aux;

                                int auxi = ScratchList[of];
                                ScratchList[of] = ScratchList[it];
                                ScratchList[it] = auxi;

                                break;
                            }
                        }
                    }
                }
            }

            #endregion

            // Block 3 runs only for setups with more than one zone and grows the region 2
            // candidates from KList.
            if (setup.Zones.Count > 1)
            {
                #region 3

                /*
                 BLOCK 3        
                 */


                for (it = 0; it < KListLength; it++)
                {
                    int HighlightedScratch = KList[it];
                    double dPixelTest = (brightConfidenceLimit - segmentationZones[HighlightedScratch].blackestInZone);
                    double dPixelTestWhite = (segmentationZones[HighlightedScratch].whitestInZone - brightConfidenceLimit);

                    int zoneThreshold = gLenientThreshold;
                    // Dark event: growth starts at the zone's blackest pixel.
                    // MeasureDefectiveZoneDarkerThan returns the next start position, and the loop
                    // repeats until it reports flag true. With gLenientThreshold at 30 and a
                    // bright limit of 200, the threshold passed is 170.
                    if (dPixelTest > zoneThreshold)
                    {
                        defectCreator.ResetCurrentDefect();
                        int HighlightedScratchI = segmentationZones[HighlightedScratch].blackestInZoneI;
                        int HighlightedScratchJ = segmentationZones[HighlightedScratch].blackestInZoneJ;
                        bool flag = false;

                        while (flag == false)
                        {
                            int lastPosition_i = HighlightedScratchI;
                            int lastPosition_j = HighlightedScratchJ;


                            defectCreator.MeasureDefectiveZoneDarkerThan(HighlightedScratch,
                                                                        brightConfidenceLimit - zoneThreshold,
                                                                        brightConfidenceLimit - zoneThreshold,
                                                                        out flag,
                                                                         out HighlightedScratchI,
                                                                         out HighlightedScratchJ,
                                                                        illuminationGradientFactor);



                            if (defectCreator.GetTotalPixels() != 0)
                            {

                                // Defects under 15 pixels are remeasured from the previous start
                                // position with the threshold raised by the shortfall, so 9 pixels
                                // give 30 + 6 = 36. ZT_enlarged and ZT are equal, so both
                                // arguments get the same value.
                                if (defectCreator.GetTotalPixels() < 15)
                                {
                                    HighlightedScratchI = lastPosition_i;
                                    HighlightedScratchJ = lastPosition_j;
                                    int ZT_enlarged = zoneThreshold + (15 - defectCreator.GetTotalPixels());
                                    int ZT = zoneThreshold + (15 - defectCreator.GetTotalPixels());

                                    defectCreator.ReactivateAbandonedPoints();
                                    defectCreator.ResetCurrentDefect();
                                    // With illuminationGradientFactor above 3.5, the reference is
                                    // the smoothed grid cell at the start position instead of
                                    // brightConfidenceLimit. The cell is found from
                                    // DetermineQuadrantOfPosition plus
                                    // DetermineRdivisionOfPosition times 16, and a cell of 190
                                    // with ZT 36 gives 154.
                                    if (illuminationGradientFactor > 3.5)
                                    {
                                        defectCreator.MeasureDefectiveZoneDarkerThan(
                                            HighlightedScratch,
                                            GradientContribution[zoneManagement.DetermineQuadrantOfPosition(HighlightedScratchI,
                                                                                     HighlightedScratchJ) +
                                                                 (zoneManagement.DetermineRdivisionOfPosition(3, HighlightedScratchI, 
                                                                                     HighlightedScratchJ) * 16)] - ZT_enlarged,
                                            GradientContribution[zoneManagement.DetermineQuadrantOfPosition(HighlightedScratchI,
                                                                                     HighlightedScratchJ) +
                                                                 (zoneManagement.DetermineRdivisionOfPosition(3, HighlightedScratchI, 
                                                                                     HighlightedScratchJ) * 16)] - ZT,
                                            out flag,
                                            out HighlightedScratchI,
                                            out HighlightedScratchJ,
                                            illuminationGradientFactor);
                                    }
                                    else
                                    {
                                        defectCreator.MeasureDefectiveZoneDarkerThan(
                                            HighlightedScratch,
                                            brightConfidenceLimit - ZT_enlarged,
                                            brightConfidenceLimit - ZT,
                                            out flag,
                                            out HighlightedScratchI,
                                            out HighlightedScratchJ,
                                            illuminationGradientFactor);
                                    }
                                }


                                // Marks the zone analyzed. This branch is entered only when
                                // dPixelTest exceeds 30, so the sensitivity reduction with
                                // argument 20 below always runs here.
                                segmentationZones[HighlightedScratch].isAnalyzedZone = true;
                                if (dPixelTest > 20)
                                {
                                    defectCreator.ReduceSensitivityAroundDefect(20);
                                }

                                defectCreator.TransferDefect(setup,
                                    defectMerger, defectFiller,
                                                        false, true, true);
                                defectCreator.ResetCurrentDefect();
                            }
                        }
                    }

                    //WHITE DEFECT
                    if (dPixelTestWhite > gSensitiveThreshold)
                    {
                        defectCreator.ResetCurrentDefect();
                        // White event: ZonesThreshold starts at gSensitiveThreshold, which is 30,
                        // so the floor of 20 leaves it at 30. Growth uses brightConfidenceLimit +
                        // 30 and + 48 (1.6 times), for example 230 and 248 for a limit of 200.
                        int ZonesThreshold = gSensitiveThreshold;

                        if (brightConfidenceLimit < 240)
                        {
                            if (ZonesThreshold < 20)
                            {
                                ZonesThreshold = 20;
                            }
                        }

                        if ((dPixelTestWhite > gSensitiveThreshold) && (dPixelTestWhite > ZonesThreshold))
                        {
                            defectCreator.MeasureDefectiveZoneWhiterThan(HighlightedScratch,
                                                                         brightConfidenceLimit + ZonesThreshold,
                                                                         brightConfidenceLimit +
                                                                         1.6 * ZonesThreshold,
                                                                         illuminationGradientFactor);

                            // A big defect with weak contrast, meaning white excess under 25 and
                            // dark depth under 20, is dropped.
                            if ((defectCreator.IsABigDefect()) && (dPixelTestWhite < 25) && (dPixelTest < 20))
                            {
                                defectCreator.ResetCurrentDefect();
                            }
                            
                            // GetMaxDistanceFromCenter is square-rooted, so it returns a squared
                            // distance; 10000 gives 100 pixels. The pixel that far left of the
                            // center on the center row is looked up in pReducedSensitivityZone. A
                            // value of 2 there drops the defect when its white excess is under 20.
                            if (defectCreator.GetMaxDistanceFromCenter() > 0 && dPixelTestWhite < 20)
                            {
                                double temp_distance = Math.Sqrt(defectCreator.GetMaxDistanceFromCenter());
                                int i = CXConn - (int)(temp_distance);
                                if (zoneManagement.pReducedSensitivityZone[i + CYConn * w] == 2)
                                {
                                        defectCreator.ResetCurrentDefect();
                                }
                            }

                            if (defectCreator.GetTotalPixels() != 0)
                            {
                                segmentationZones[HighlightedScratch].isAnalyzedZone = true;
                                defectCreator.TransferDefect(setup,
                                    defectMerger, defectFiller,
                                                            false, true, false);
                                defectCreator.ResetCurrentDefect();
                            }

                        }
                    }

                }



                #endregion

            }
            #region 4


            // thresholdFound_Scratches and isTransformed are set together below and steer later
            // passes. Block 5 raises its white threshold and keeps core-only white defects out,
            // and the speck passes treat core defects differently.
            bool thresholdFound_Scratches = false;
            bool isTransformed = false;
            /*
       BLOCK 4        
            */

            int dk = pZoneAnalysisData[CXConn + CYConn * w];
            // Picks the segmentation zone at the fiber center. While the value read is 1, it tries
            // the pixels at offsets (+1, 0), (−1, 0), (0, +1) and (+1, −1), stopping at the first
            // other value; if all read 1, zone 1 is used.
            if (dk == 1)
            {
                dk = pZoneAnalysisData[(CXConn + 1) + CYConn * w];
            }
            if (dk == 1)
            {
                dk = pZoneAnalysisData[(CXConn - 1) + CYConn * w];
            }
            if (dk == 1)
            {
                dk = pZoneAnalysisData[CXConn + (CYConn + 1) * w];
            }
            if (dk == 1)
            {
                dk = pZoneAnalysisData[(CXConn + 1) + (CYConn - 1) * w];
            }

            double dPixelWhiteTest = segmentationZones[dk].whitestInZone - darkConfidenceLimit;
            double tempVar_z = (darkConfidenceLimit - segmentationZones[dk].blackestInZone);

            // A bright center zone is grown with darkConfidenceLimit + ST and + 2 * ST. Since
            // gWhiteMax is at most 15, ST is always 25, giving 175 and 200 for a limit of 150. A
            // scratch-like result leaves the zone unmarked, so the dark-speck pass, which skips
            // analyzed zones, can still reach it. Otherwise white sensitivity is lowered on zone
            // dk. A dark center zone deeper than gThreshold only sets the flags.
            if (dPixelWhiteTest > gWhiteMax)
            {
                segmentationZones[dk].isAnalyzedZone = true;
                thresholdFound_Scratches = true;
                isTransformed = true;
                int ST = gWhiteMax;
                ST = Math.Max(ST, 25);
                defectCreator.MeasureDefectiveZoneWhiterThan(dk, darkConfidenceLimit + ST, darkConfidenceLimit + 2 * ST,
                illuminationGradientFactor);
                defectCreator.ReactivateAbandonedPoints();
                if (defectCreator.IsDefectAScratchCandidate())
                {
                    segmentationZones[dk].isAnalyzedZone = false;
                }
                else
                {
                    defectCreator.ReduceWhiteSensitivityOnDefect(dk);
                }
                defectCreator.ResetCurrentDefect();

            }
            else if (tempVar_z > gThreshold)
            {
                thresholdFound_Scratches = true;
                isTransformed = true;
            }

            if (setup.ConnectorType == ConnectorType.FiberStub)
            {
                // For fiber stubs, sensitivity is reduced inside zone 0's radius in pixels, for
                // example 25 / 0.25 / 2 = 50.
                defectCreator.ReducedSensitivityInCore((int)(setup.Zones[0].ExternalDiameter / claddingProperties.MicrometerPerPixel / 2));
            }

            #endregion

            #region 5

            /*
             BLOCK 5       
            */

            for (it = 0; it < ScratchListLength; it++)
            {
                // Block 5 grows the region 1 candidates in ScratchList order, as reordered above.
                int HighlightedScratch = ScratchList[it];
                double tempVar_z2 = (darkConfidenceLimit - segmentationZones[HighlightedScratch].blackestInZone);
                double tempVar_z1 = (segmentationZones[HighlightedScratch].whitestInZone - darkConfidenceLimit);

                defectCreator.ResetCurrentDefect();

                int zoneThreshold = gThreshold;

                // Dark event: each round restarts at the position returned by the previous round
                // and recomputes tempVar_z2 from that pixel's gray value. Growth uses
                // darkConfidenceLimit − gThreshold and − Threshold_sensitive, so a limit of 150
                // with gThreshold 14 gives 136 and 122. The depth at the start pixel decides
                // whether sensitivity is reduced around the defect.
                if (tempVar_z2 > gThreshold)
                {
                    int HighlightedScratchI = segmentationZones[HighlightedScratch].blackestInZoneI;
                    int HighlightedScratchJ = segmentationZones[HighlightedScratch].blackestInZoneJ;
                    bool flag = false;

                    while (flag == false)
                    {

                        defectCreator.ResetCurrentDefect();
                        tempVar_z2 = darkConfidenceLimit - pGrayScaleBitMap[HighlightedScratchI + HighlightedScratchJ * w];

                        defectCreator.MeasureDefectiveZoneDarkerThan(HighlightedScratch,
                                                                     darkConfidenceLimit - zoneThreshold,
                                                                     darkConfidenceLimit - Threshold_sensitive,
                                                                    out flag,
                                                                 out HighlightedScratchI, out HighlightedScratchJ,
                                                                 illuminationGradientFactor);

                        segmentationZones[HighlightedScratch].isAnalyzedZone = true;
                        if (tempVar_z2 > 20)
                        {
                            defectCreator.ReduceSensitivityAroundDefect(20);
                        }
                        defectCreator.TransferDefect(setup,
                            defectMerger, defectFiller, 
                            false, false, true);

                        defectCreator.ResetCurrentDefect();
                    }

                }

                // White event. If any dark round ran, tempVar_z2 now holds the depth at its last
                // start pixel, and the big-defect test below uses that value.
                if ((tempVar_z1 > gWhiteMax))
                {
                    defectCreator.ResetCurrentDefect();
                    int ST = gWhiteMax;
                    if ((tempVar_z1 > gWhiteMax) )
                    {
                        // gWhiteMax is at most 15, so ST starts at 15. It becomes 20 when the
                        // center check found a contrast, or when the zone's whitest pixel lies in
                        // a nonzero reduced-sensitivity area.
                        ST = Math.Max(ST, 15);
                        if (thresholdFound_Scratches || zoneManagement.pReducedSensitivityZone[segmentationZones[HighlightedScratch].whitestInZoneI
                            + segmentationZones[HighlightedScratch].whitestInZoneJ * w] != 0)
                        {
                            ST = Math.Max(ST, 20);
                        }

                        double newDarkConfidenceLimit = darkConfidenceLimit;
                        // Weak candidates, below gWhiteMax + 2 * (gWhiteMax − gWhiteMin), are
                        // judged against ComputeLocalAverage instead; with gWhiteMax 12 and
                        // gWhiteMin 8 the bound is 20. When gWhiteMin exceeds gWhiteMax, the bound
                        // falls below gWhiteMax and the local average is never taken.
                        if ((tempVar_z1 < (gWhiteMax + 2 * (gWhiteMax - gWhiteMin))))
                        {
                            newDarkConfidenceLimit = zoneManagement.ComputeLocalAverage(HighlightedScratch);
                        }

                        // A higher local reference must still leave enough margin. With global
                        // 150, local 156 and whitest 175, 19 > 12 + 6, so growth uses 171 and 186
                        // with ST 15. If the margin is too small, nothing is measured.
                        if (newDarkConfidenceLimit > darkConfidenceLimit)
                        {
                            if ((segmentationZones[HighlightedScratch].whitestInZone - newDarkConfidenceLimit) >
                                gWhiteMax + (newDarkConfidenceLimit - darkConfidenceLimit))
                            {

                                defectCreator.MeasureDefectiveZoneWhiterThan(HighlightedScratch,
                                                                             newDarkConfidenceLimit + ST,
                                                                             newDarkConfidenceLimit + 2 * ST,
                                                                            illuminationGradientFactor);

                            }
                        }
                        else if (setup.Zones.Count > 2)
                        {
                            // With zone 2 starting below 112, both thresholds are
                            // darkConfidenceLimit + ST. Otherwise, as in the default setup with
                            // 120, the second one is + 2 * ST.
                            if (setup.Zones[2].InternalDiameter < 112)
                            {
                                defectCreator.MeasureDefectiveZoneWhiterThan(HighlightedScratch,
                                                                             darkConfidenceLimit + ST,
                                                                             darkConfidenceLimit + ST,
                                                                            illuminationGradientFactor);
                            }
                            else
                            {
                                defectCreator.MeasureDefectiveZoneWhiterThan(HighlightedScratch,
                                                                             darkConfidenceLimit + ST,
                                                                             darkConfidenceLimit + 2 * ST,
                                                                            illuminationGradientFactor);
                            }

                        }
                        else
                        {
                            defectCreator.MeasureDefectiveZoneWhiterThan(HighlightedScratch,
                                                                         darkConfidenceLimit + ST,
                                                                         darkConfidenceLimit + 2 * ST,
                                                                            illuminationGradientFactor);
                        }

                        // Repeats while the current defect holds pixels; the break for a big faint
                        // defect is the other exit.
                        while (defectCreator.GetTotalPixels() != 0)
                        {
                            if (defectCreator.IsABigDefect() && (tempVar_z1 < 25) && (tempVar_z2 < 20))
                            {
                                segmentationZones[HighlightedScratch].isAnalyzedZone = true;
                                break;

                            }

                            // Accepts when white excess times pixel count exceeds 30: 16 × 2 = 32
                            // passes, while 16 × 1 does not and the points are reactivated. An
                            // accepted defect lying entirely in the core, or in the 25 or 65 core
                            // for single-mode or multi-mode fiber, is not transferred when the
                            // center check set thresholdFound_Scratches; its white sensitivity is
                            // lowered instead. Other accepted defects are transferred, and with
                            // white excess above 20, sensitivity around them is reduced with 21.
                            if ((tempVar_z1 * defectCreator.GetTotalPixels()) > 30)
                            {
                                segmentationZones[HighlightedScratch].isAnalyzedZone = true;
                                bool bCondition = false;
                                if (defectCreator.IsAllInCore())
                                {
                                    bCondition = true;
                                }
                                if (setup.FiberType == FiberType.SingleMode)
                                {
                                    if (defectCreator.IsAllIn25umCore())
                                    {
                                        bCondition = true;
                                    }
                                }
                                else if (setup.FiberType == FiberType.MultipleMode )
                                {
                                    if (defectCreator.IsAllIn65umCore())
                                    {
                                        bCondition = true;
                                    }
                                }

                                if (bCondition && (thresholdFound_Scratches != false))
                                {
                                    defectCreator.ReactivateAbandonedPoints();
                                    defectCreator.ReduceWhiteSensitivityOnDefect(0);
                                }
                                else
                                {
                                    defectCreator.TransferDefect(setup,
                                        defectMerger, defectFiller,
                                                                true, false, false);

                                    if (tempVar_z1 > 20)
                                    {
                                        defectCreator.ReduceSensitivityAroundDefect(21);
                                    }
                                }

                            }
                            else
                            {
                                defectCreator.ReactivateAbandonedPoints();
                            }

                            defectCreator.ResetCurrentDefect();
                        }
                    }
                }
            }
            #endregion

            #region delete

            // Preliminary grading within this method counts only zones with an outer diameter
            // under 145, so in the default setup zone 3 passes here whatever it holds. Analyze
            // overwrites every pass flag afterwards.
            bool analysisCompleted = true;

            for (int zoneIndex = 0; zoneIndex < setup.Zones.Count; zoneIndex++)
            {
                Zone zone = setup.Zones[zoneIndex];
                bool zonePass = true;

                if (zone.ExternalDiameter < 145)
                {
                    for (int criteriaIndex = 0; criteriaIndex < zone.DefectsCriteria.Count; criteriaIndex++)
                    {
                        Criterion<Defect> defectCriterion = zone.DefectsCriteria[criteriaIndex];

                        if (defectCriterion.Results.Imperfections.Count > defectCriterion.ToleranceCount)
                        {
                            defectCriterion.Results.Pass = false;
                            zonePass = false;
                            analysisCompleted = false;
                        }
                        else
                        {
                            defectCriterion.Results.Pass = true;
                        }
                    }

                    for (int criteriaIndex = 0; criteriaIndex < zone.ScratchesCriteria.Count; criteriaIndex++)
                    {
                        Criterion<Scratch> scratchCriterion = zone.ScratchesCriteria[criteriaIndex];

                        if (scratchCriterion.Results.Imperfections.Count > scratchCriterion.ToleranceCount)
                        {
                            scratchCriterion.Results.Pass = false;
                            zonePass = false;
                            analysisCompleted = false;
                        }
                        else
                        {
                            scratchCriterion.Results.Pass = true;
                        }
                    }
                }
                zone.Result.Pass = zonePass;
            }

            setup.Result.Pass = analysisCompleted;
            setup.Result.AnalysisError = AnalysisError.NoError;
#endregion


            int t_Minimum, t_Maximum;

            // LoG bounds for the speck passes. OutsidePlant narrows them to −16000 and 8000, so
            // more zones reach darkLoGInZone > t_Maximum and whiteLoGInZone < t_Minimum.
            t_Minimum = -19840;
            t_Maximum = 13500;

            if (setup.AnalysisSensitivityMode == AnalysisSensitivityMode.OutsidePlant)
            {
                t_Minimum = -16000;
                t_Maximum = 8000;
            }

            int l = 11;


            for (; l < segmentationZones.Count; l++)
            {
                if (segmentationZones[l].populationInZone != 0)
                {
                    double whiteConfTest = segmentationZones[l].whitestInZone - darkConfidenceLimit;
                    double darkDiffTest = darkConfidenceLimit - segmentationZones[l].blackestInZone;

                    //LOOK FOR BRIGHT SPECKS
                    if ((segmentationZones[l].inABOrDZone == 1) && (segmentationZones[l].darkLoGInZone > t_Maximum))
                    {
                        // Speck search on region 1 zones whose darkLoGInZone exceeds t_Maximum,
                        // starting at that extreme's pixel. For FIPT_400_LC_APC, nothing is grown
                        // where pReducedSensitivityZone is 1.
                        defectCreator.ResetCurrentDefect();
                        int PointX = segmentationZones[l].darkLoGInZoneI;
                        int PointY = segmentationZones[l].darkLoGInZoneJ;

                        if (setup.Tip == Tip.FIPT_400_LC_APC)
                        {
                            if (zoneManagement.pReducedSensitivityZone[PointX + PointY * w] != 1)
                            {
                                defectCreator.SensitiveDefectDetection2(l, t_Minimum,
                                                                        t_Maximum,
                                                                        PointX, PointY);
                            }
                        }

                        else
                        {
                            defectCreator.SensitiveDefectDetection2(l, t_Minimum,
                                                                    t_Maximum,
                                                                    PointX, PointY); 
                        }

                        if (defectCreator.GetTotalPixels() != 0)
                        {
                            int tolerance = 0;
                            if ((darkDiffTest * defectCreator.GetTotalPixels()) > 25)
                            {
                                tolerance++;
                            }
                            if (defectCreator.GetTotalPixels() > 3)
                            {
                                tolerance++;
                            }
                            if (darkDiffTest > 4)
                            {
                                tolerance++;
                            }
 
                             // The defect is dropped when its start pixel lies in
                             // reduced-sensitivity area 1 or when it holds more than 250 pixels.
                             if (zoneManagement.pReducedSensitivityZone[PointX + PointY * w] == 1)
                            {
                                defectCreator.ResetCurrentDefect();
                            }
                            
                            if (defectCreator.GetTotalPixels() > 250)
                            {
                                defectCreator.ResetCurrentDefect();
                            }
                            int brightestNeighbour = 0;
                            // The defect is kept only when GetWhitestNeighbour reports 0. After a
                            // center finding, a defect fully in the core with darkLoGInZone under
                            // 225 is reactivated, and one in the core gets
                            // ApplyGradientConstraintToDefect before transfer; others are
                            // transferred as they are. Sensitivity is then reduced around it and
                            // the zone is marked analyzed, which keeps it out of the next pass.
                            defectCreator.GetWhitestNeighbour(l, out brightestNeighbour);
                            if (brightestNeighbour == 0)
                            {
                                if ((defectCreator.IsAllInCore()) && 
                                    (isTransformed != false) &&
                                    (segmentationZones[l].darkLoGInZone < 225))      
                                {
                                    defectCreator.ReactivateAbandonedPoints();
                                }
                                else if ((defectCreator.IsInCore()) &&
                                         (isTransformed != false))
                                {
                                    defectCreator.ApplyGradientConstraintToDefect(l);
                                    defectCreator.TransferDefect(setup,
                                        defectMerger,
                                        defectFiller,
                                                            true, false, true);

                                }
                                else
                                {
                                    defectCreator.TransferDefect(setup,
                                        defectMerger, 
                                        defectFiller,
                                        true, false, true);
                                }
                                defectCreator.ReduceSensitivityAroundDefect(20);
                                defectCreator.ResetCurrentDefect();
                                segmentationZones[l].isAnalyzedZone = true;
                            }
                        }
                    }
                }
            }

            // LOOK FOR Dark SPECKS
            for (int z = 11; z < segmentationZones.Count; z++)
            {
                // Second speck search on region 1 zones not yet analyzed whose whiteLoGInZone is
                // below t_Minimum. It repeats from the returned point until
                // SensitiveDefectDetectionClear reports stop.
                if (segmentationZones[z].populationInZone != 0)
                {
                    double whiteConfTest = segmentationZones[z].whitestInZone - darkConfidenceLimit;
                    double darkDiffTest = darkConfidenceLimit - segmentationZones[z].blackestInZone;
                    
                    if (segmentationZones[z].inABOrDZone == 1 && segmentationZones[z].isAnalyzedZone == false &&
                        segmentationZones[z].whiteLoGInZone < t_Minimum)
                    {
                        int PointX = segmentationZones[z].whiteLoGInZoneI;
                        int PointY = segmentationZones[z].whiteLoGInZoneJ;
                        bool stopFurtherDetections = false;
                        while (stopFurtherDetections == false)
                        {
                            defectCreator.ResetCurrentDefect();

                            int lastPosition_i = PointX;
                            int lastPosition_j = PointY;
                            whiteConfTest = pGrayScaleBitMap[PointX + PointY * w] - darkConfidenceLimit; //max
                            if (setup.Tip == Tip.FIPT_400_LC_APC)
                            {
                                if (zoneManagement.pReducedSensitivityZone[PointX + PointY * w] != 1)
                                {
                                    defectCreator.SensitiveDefectDetectionClear(z, t_Minimum,
                                                                                out stopFurtherDetections,
                                                                                out PointX, out PointY);
                                }
                            }
                            else
                            {
                                defectCreator.SensitiveDefectDetectionClear(z, t_Minimum,
                                                                            out stopFurtherDetections,
                                                                            out PointX, out PointY);
                            }

                            int tolerance = 0;
                            if ((whiteConfTest * defectCreator.GetTotalPixels()) > 25)
                            {
                                tolerance++;
                            }
                            if (defectCreator.GetTotalPixels() > 3)
                            {
                                tolerance++;
                            }
                            if (whiteConfTest > 10)
                            {
                                tolerance++;
                            }
    
                            // Under 10 pixels, the search restarts from the previous point with
                            // the bound multiplied by 1 + (10 − n), so 4 pixels give 7 × −19840 =
                            // −138880.
                            if (defectCreator.GetTotalPixels() < 10)
                            {
                                PointX = lastPosition_i;
                                PointY = lastPosition_j;
                                int localt_Minimum = t_Minimum * (1 + (10 - defectCreator.GetTotalPixels()));

                                defectCreator.ReactivateAbandonedPoints();
                                defectCreator.ResetCurrentDefect();
                                defectCreator.SensitiveDefectDetectionClear(z, localt_Minimum,
                                                                            out stopFurtherDetections,
                                                                            out PointX, out PointY);
                            }

                            // The defect is dropped when the final point lies in
                            // reduced-sensitivity area 1. It is transferred unless it lies
                            // entirely in the core after a center finding.
                            if (zoneManagement.pReducedSensitivityZone[PointX + PointY * w] == 1)
                            {
                                defectCreator.ResetCurrentDefect();
                            }

                            if (!(defectCreator.IsAllInCore() && (thresholdFound_Scratches != false)))
                            {  
                                defectCreator.TransferDefect(setup,
                                    defectMerger,
                                    defectFiller,
                                                        true, false, false);
                            }
                            defectCreator.ResetCurrentDefect();
                        }
                    }
                }
            }

            // Merges everything collected in this method, fiber stubs included.
            defectMerger.Merge(setup, defectFiller);
        }
#region

        /// <summary>
        /// Derives three thresholds from a contrast histogram. It takes the root mean square of
        /// bins 2..253 (the count-weighted mean of d squared), multiplies by 3 and the scaling
        /// factor, then truncates and clamps to 5..25 as lenientThreshold. One third and two thirds
        /// of it, in integer division, become the sensitive and regular thresholds. Example: 100
        /// counts in bin 10 give an RMS of 10, and 3 × 0.49 × 10 = 14.7 gives 14, 4 and 9. With no
        /// counts in 2..253 the sum becomes NaN, but whatever integer that converts to, the clamp
        /// still yields 5..25.
        /// </summary>
        private void ComputeThresholds(int[] histogram, 
            double scalingFactor,
            out int sensitiveThreshold,
            out int threshold,
            out int lenientThreshold)
        {
            int numberOfHistogramSamples = 0;
            double meanSquaredDeviation;
            for (int d = 2; d < 254; d++)
                numberOfHistogramSamples += histogram[d];

            meanSquaredDeviation = 0;
            for (int d = 2; d < 254; d++)
                meanSquaredDeviation += d * d * histogram[d] * ((1.0) / numberOfHistogramSamples);

            lenientThreshold = (int)(3 * scalingFactor * (Math.Sqrt(meanSquaredDeviation)));
            lenientThreshold = Math.Max(lenientThreshold, 5);
            lenientThreshold = Math.Min(lenientThreshold, 25);
            sensitiveThreshold = lenientThreshold / 3;
            threshold = 2 * lenientThreshold / 3;
        }

        /// <summary>
        /// Its values equal the region codes tested through inABOrDZone.
        /// </summary>
        private class ZonePositionEnum
        {
            public const int INTHECORECLADDING = 1;
            public const int INTHECONTACT = 2;
        }

        private class ScratchLikelinessEnum
        {
            public const bool SCRATCH_IS_LIKELY = true;
            public const bool SCRATCH_IS_NOT_LIKELY = false;
        }

        private class DarkEventEnum
        {
            public const bool DARK_EVENT = true;
            public const bool NOT_DARK_EVENT = false;
        }

        private class InContactZoneEnum
        {
            public const bool IS_IN_CONTACT_ZONE = true;
            public const bool IS_NOT_IN_CONTACT_ZONE = false;
        }
#endregion
    }
}
