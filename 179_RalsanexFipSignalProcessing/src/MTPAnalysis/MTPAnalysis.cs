/*
 * Runs the full inspection of one captured image. MTPFindFiber locates the connector circle,
 * AnalyzableRegionAlgorithms builds a usable-region byte mask, SaturatedCoreIlluminationFitting
 * flattens the illumination, and the image is replaced by its corrected bytes. MTPFindDefects then
 * fills each zone criterion with imperfections. Analyze turns the imperfection counts into
 * per-criterion, per-zone and overall pass flags, and finally swaps extended defect and scratch
 * objects for their base objects. The fields imageProperties, pUsableRegionMask, targetGrayscale
 * and isGoodIlluminationFit carry state from the illumination stage to the defect stage. A
 * three-capture connector type changes the fit radius, the RMS radius, the exception handling and
 * the fallback gray level.
 */
using System;
using System.Linq;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.SignalProcessing;
using Ralsanex.Fip.Extensions;

using System.Drawing;
using Ralsanex.Fip.Images;



namespace Ralsanex.Fip.SignalProcessing.MTPAnalysis
{
    /// <summary>
    /// Per-label record of bounds, pixel counts, gray levels and distances. The constructor seeds
    /// every minimum with Int32.MaxValue and every maximum with Int32.MinValue, so the first value
    /// compared replaces it. zoneAdded and criterionAdded start at -1.
    /// </summary>
    class labelinfo
    {
        public int minX;
        public int maxX;

        public int minY;
        public int maxY;

        public int pixelcount;
        public int pixelcountExcludedZone;

        public int centroidX;
        public int centroidY;

        public int darkestPixel;
        public int darkestAbsolutePixel;
        public int whitestPixel;

        public int averageDarkPixel;
        public int averageDarkAbsolutePixel;
        public int averageWhitePixel;

        public int weight;

        public int lowestLoG;
        public int highestLoG;

        public int minimumDistancesquaredFromCenter;
        public int maximumDistancesquaredFromCenter;

        public bool isDefect;
        public bool isScratch;

        public int zoneAdded;
        public int criterionAdded;

        public labelinfo()
        {
            this.minX = Int32.MaxValue;
            this.maxX = Int32.MinValue;
            this.minY = Int32.MaxValue;
            this.maxY = Int32.MinValue;

            this.pixelcount = 0;
            this.pixelcountExcludedZone = 0;

            this.centroidX = 0;
            this.centroidY = 0;

            this.darkestPixel = Int32.MaxValue;
            this.darkestAbsolutePixel = Int32.MaxValue;
            this.whitestPixel = Int32.MinValue;

            this.averageDarkPixel = 0;
            this.averageDarkAbsolutePixel = 0;
            this.averageWhitePixel = 0;

            this.weight = 0;

            this.lowestLoG = Int32.MaxValue;
            this.highestLoG = Int32.MinValue;

            this.minimumDistancesquaredFromCenter = Int32.MaxValue;
            this.maximumDistancesquaredFromCenter = Int32.MinValue;

            this.isDefect = false;
            this.isScratch = false;

            this.zoneAdded = -1;
            this.criterionAdded = -1;
        }
    }


    /// <summary>
    /// Holds per-call state that Analyze sets during the illumination stage and then passes to the
    /// defect finder.
    /// </summary>
    class MTPAnalysis
    {
        ImageProperties imageProperties;
        CladdingProperties claddingProperties;
        byte[] pUsableRegionMask;
        byte targetGrayscale;

        bool isGoodIlluminationFit;

        /// <summary>
        /// Starts with empty properties, no mask and the fit marked bad; Analyze replaces the
        /// properties and allocates the mask.
        /// </summary>
        public MTPAnalysis()
        {
            this.imageProperties = new ImageProperties();
            this.claddingProperties = new CladdingProperties();
            this.isGoodIlluminationFit = false;
            this.pUsableRegionMask = null;
        }

        public void Analyze(CmaxV2Measure measure)
        {
            // Three-capture connectors take a separate path in the fit, the RMS check and the
            // exception handling below.
            bool thirdMeasurementParameterDecided = false;
            if (measure.AnalysisSetup.ConnectorType.IsThreeCapture())
            {
                thirdMeasurementParameterDecided = true;
            }

            imageProperties = new ImageProperties(measure.CapturedDrawingImage.GrayScaleBuffer.Buffer, measure.CapturedDrawingImage.Width, measure.CapturedDrawingImage.Height);
            // Keeps a 10-pixel margin on every side for the fiber search; e.g. a 1280 x 960 image
            // gives x 10..1270 and y 10..950.
            imageProperties.setAnalysisBounds(10, imageProperties.ImageWidth - 10, 10, imageProperties.ImageHeight - 10);
            MTPFindFiber findFiber = new MTPFindFiber(imageProperties, thirdMeasurementParameterDecided);

            findFiber.FindFiber(measure.AnalysisSetup, ref claddingProperties);
            claddingProperties.setAnalysisZones(measure.AnalysisSetup);

            // Without a found fiber the result is marked BadImage, and nothing else in the
            // measurement is written.
            if (!claddingProperties.FiberFound)
            {
                measure.AnalysisSetup.Result.AnalysisError = AnalysisError.BadImage;
                return;
            }

            try
            {
                {
                    //This section finds out what is the current usable region for the following analysis of the image
                    //Initial Conditions

                    //Start the illumination correction process.

                    int consX = claddingProperties.CenterConnX;
                    int consY = claddingProperties.CenterConnY;
                    int consRad = claddingProperties.RadiusConn;

                    int fullWidth = imageProperties.ImageWidth;
                    int fullHeight = imageProperties.ImageHeight;

                    //Set the analysis region to the whole fiber

                    imageProperties.setAnalysisBounds(Math.Max(consX - consRad, 0), Math.Min(consX + consRad, fullWidth),
                        Math.Max(consY - consRad, 0), Math.Min(consY + consRad, fullHeight));


                    //First stage - Dark Region Mask is allocated and filled.
                    pUsableRegionMask = new byte[imageProperties.TotalPixels];
                    // The mask covers the full image and is indexed x + y * width; a value above
                    // zero counts as usable in the check below.
                    AnalyzableRegionAlgorithms.FindUsableRegion(imageProperties, claddingProperties, thirdMeasurementParameterDecided, ref pUsableRegionMask);

                    //Check if the dark region mask is valid.
                    int totalInitialRegionCount;
                    int totalDarkRegionCount;

                    totalInitialRegionCount = 0;
                    totalDarkRegionCount = 0;
                    int initialRegionRadius;

                    // Radius in pixels of zone 0's outer diameter, defaulting to 25 when there are
                    // no zones; e.g. 50 µm at 0.5 µm per pixel gives (50 / 2) / 0.5 = 50 pixels.
                    initialRegionRadius = 25;
                    if (measure.AnalysisSetup.Zones.Count > 0)
                    {
                        initialRegionRadius = (int)((measure.AnalysisSetup.Zones[0].ExternalDiameter / 2) / measure.AnalysisSetup.Result.MicrometerPerPixel);
                    }

                    // The check circle is never smaller than 70 pixels, so the 50-pixel example
                    // becomes 70.
                    int setRadius = Math.Max(initialRegionRadius, 70);

                    // Counts the pixels strictly inside the check circle, clipped to the image,
                    // and how many of them the mask marks usable.
                    for (int x = Math.Max((consX - setRadius), 0); x < Math.Min(consX + setRadius, fullWidth); x++)
                    {
                        for (int y = Math.Max((consY - setRadius), 0); y < Math.Min(consY + setRadius, fullHeight); y++)
                        {
                            if ((x - consX) * (x - consX) + (y - consY) * (y - consY) < (setRadius * setRadius))
                            {
                                totalInitialRegionCount++;
                                if (pUsableRegionMask[x + y * fullWidth] > 0)
                                {
                                    totalDarkRegionCount++;
                                }
                            }
                        }
                    }


                    // Set mask to whole region if necessary.
                    if (totalDarkRegionCount < 0.5 * totalInitialRegionCount)
                    {
                        // If under half of the check circle is usable, the computed mask is
                        // discarded and every pixel is set to 200; e.g. 7000 usable out of 15000
                        // triggers this.
                        for (int x = 0; x < fullWidth; x++)
                        {
                            for (int y = 0; y < fullHeight; y++)
                            {
                                pUsableRegionMask[x + y * fullWidth] = 200;
                            }
                        }
                    }


                    // Saturated core radius in pixels. It is passed to the fit only when above 10,
                    // and it is forced to 0 for three-capture connectors.
                    int saturatedCoreRadius = MTPSaturatedCore.FindSaturatedCoreRadius(imageProperties, claddingProperties);


                    //Now allocate the memory needed for the current proceeding.
                    SaturatedCoreIlluminationFitting pIlluminationCorrection = new SaturatedCoreIlluminationFitting(imageProperties, claddingProperties, pUsableRegionMask);

                    try
                    {
                        if (thirdMeasurementParameterDecided)
                        {
                            saturatedCoreRadius = 0;
                            pIlluminationCorrection.SolveFit(100, 0);
                        }
                        else if (saturatedCoreRadius > 10)
                        {
                            pIlluminationCorrection.SolveFit(100, saturatedCoreRadius);
                        }
                        else
                        {
                            pIlluminationCorrection.SolveFit(100, 0);
                        }
                    }
                    catch (IlluminationTooSkew)
                    {
                        // For three-capture connectors a too-skewed fit is tolerated and
                        // correction proceeds. Otherwise the exception goes to the outer handler
                        // and skips the rest of this block.
                        if (thirdMeasurementParameterDecided == false)  //else, throw the exception.
                            throw;
                    }

                    // From here on imageProperties holds the corrected image rather than the
                    // captured one, with the same width and height.
                    imageProperties = new ImageProperties(pIlluminationCorrection.GetCorrectedByteArray(claddingProperties.RadiusConn, saturatedCoreRadius), fullWidth, fullHeight);

                    // The fit residual is measured within radius 85 for three-capture connectors
                    // and 110 otherwise; a value below 7 counts as a good fit.
                    double RMS = 0;
                    //Hard-code a check for bad illumination patterns
                    if (thirdMeasurementParameterDecided)
                        RMS = pIlluminationCorrection.GetRMS(85, saturatedCoreRadius);
                    else
                        RMS = pIlluminationCorrection.GetRMS(110, saturatedCoreRadius);

                    targetGrayscale = pIlluminationCorrection.TargetGrayscale;
                    if (RMS < 7)
                        isGoodIlluminationFit = true;
                    else
                        isGoodIlluminationFit = false;

                }
            }
            catch (IlluminationTooSkew)
            {
                // Three-capture connectors fall back to a target gray level of 150; other
                // connector types keep whatever value the field already held.
                isGoodIlluminationFit = false;
                if (thirdMeasurementParameterDecided)
                    targetGrayscale = 150;

            }

            // When no mask exists at this point, every pixel is marked usable with 200, so the
            // defect finder always receives a mask.
            if (pUsableRegionMask == null)
            {
                int width = imageProperties.ImageWidth;
                int height = imageProperties.ImageHeight;
                pUsableRegionMask = new byte[width * height];
                for (int x = 0; x < width; x++)
                {
                    for (int y = 0; y < height; y++)
                    {
                        pUsableRegionMask[x + y * width] = 200;
                    }
                }
            }


            int usableCenterX = claddingProperties.CenterConnX;
            int usableCenterY = claddingProperties.CenterConnY;

            int usableRadius = claddingProperties.RadiusConn;

            int usableWidth = imageProperties.ImageWidth;
            int usableHeight = imageProperties.ImageHeight;

            // Defect-search bounds span 1.25 times zone 1's outer radius around the centre,
            // clipped to a 10-pixel margin. E.g. 250 µm at 0.5 µm per pixel gives 250 px, so a
            // centre at x 640 yields x 327..952.
            int usableAnalysisOuterZoneRadius = (int)(measure.AnalysisSetup.Zones[1].ExternalDiameter / measure.AnalysisSetup.Result.MicrometerPerPixel / 2);
            imageProperties.setAnalysisBounds((int)Math.Max((usableCenterX - 1.25 * usableAnalysisOuterZoneRadius), 10), (int)Math.Min((usableCenterX + 1.25 * usableAnalysisOuterZoneRadius), usableWidth - 10),
                (int)Math.Max((usableCenterY - 1.25 * usableAnalysisOuterZoneRadius), 10), (int)Math.Min((usableCenterY + 1.25 * usableAnalysisOuterZoneRadius), usableHeight - 10));



            // The mask, tip flag, transceiver flag, fit quality and target gray level are handed
            // over through setters before FindDefects runs on the measurement.
            MTPFindDefects findDefect = new MTPFindDefects(imageProperties, claddingProperties);
            findDefect.setUsableRegionMask(pUsableRegionMask);
            findDefect.setNewMTPTip(thirdMeasurementParameterDecided);
            if (measure.AnalysisSetup.ConnectorType == ConnectorType.MultipleFiber)
            {
                findDefect.setMPOTransceiver(true);
            }

            findDefect.setGoodIlluminationFit(isGoodIlluminationFit);
            findDefect.setTargetGrayscale(targetGrayscale);

            findDefect.FindDefects(measure);

            
            
            // A criterion fails only when its imperfection count exceeds ToleranceCount: with
            // tolerance 2, two imperfections pass and three fail. Any failing criterion fails its
            // zone and the whole analysis.
            bool analysisCompleteAllPass = true;

            //Decide per zone Pass
            foreach(Zone zone in measure.AnalysisSetup.Zones)
            {

                // Every zone is marked completed; a zone with no criteria therefore passes.
                zone.Result.AnalysisCompleted = true;
                bool zonePass = true;

                foreach (Criterion<Defect> defect in zone.DefectsCriteria)
                {
                    if (defect.Results.Imperfections.Count > defect.ToleranceCount)
                    { defect.Results.Pass = false; zonePass = false; analysisCompleteAllPass = false; }
                    else
                        defect.Results.Pass = true;
                }

                foreach (Criterion<Scratch> scratch in zone.ScratchesCriteria)
                {
                    if (scratch.Results.Imperfections.Count > scratch.ToleranceCount)
                    { scratch.Results.Pass = false; zonePass = false; analysisCompleteAllPass = false; }
                    else
                        scratch.Results.Pass = true;
                }

                zone.Result.Pass = zonePass;
                
            }

            measure.AnalysisSetup.Result.Pass = analysisCompleteAllPass;
            // Reaching this point always reports NoError, since the BadImage case returned
            // earlier.
            measure.AnalysisSetup.Result.AnalysisError = AnalysisError.NoError;
            
            //LIBRARY SPECIFIC-CODE (Always add here)

            for (int i = 0; i < measure.AnalysisSetup.Zones.Count; i++)
            {
                // Replaces each ExtendedDefect and ExtendedScratch in the result lists, in place,
                // with the object GetBase returns; other entries are left unchanged.
                Zone currZone = measure.AnalysisSetup.Zones[i];

                for (int j = 0; j < currZone.DefectsCriteria.Count; j++)
                {
                    Criterion<Defect> currCrit = currZone.DefectsCriteria[j];

                    for (int k = 0; k < currCrit.Results.Imperfections.Count; k++)
                    {
                        ExtendedDefect extdf = currCrit.Results.Imperfections[k] as ExtendedDefect;
                        if (extdf != null)
                            currCrit.Results.Imperfections[k] = extdf.GetBase();
                    }
                }

                for (int j = 0; j < currZone.ScratchesCriteria.Count; j++)
                {
                    Criterion<Scratch> currCrit = currZone.ScratchesCriteria[j];

                    for (int k = 0; k < currCrit.Results.Imperfections.Count; k++)
                    {
                        ExtendedScratch extdf = currCrit.Results.Imperfections[k] as ExtendedScratch;
                        if (extdf != null)
                            currCrit.Results.Imperfections[k] = extdf.GetBase();
                    }
                }
            }
        }
    }
}
