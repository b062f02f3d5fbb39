/*
 * Runs one fiber-image analysis on a measure, dispatching by connector type to single-fiber or
 * multi-fiber analysis, then colors each zone border by its pass result. Execute first resets the
 * state the analysis writes into: it creates result objects where none exist and empties every
 * criterion's imperfection list, so a new run never mixes with old findings. In the single-fiber
 * path any exception becomes UnknownError. In the multi-fiber path only SingleFiberDetected is
 * caught, and it switches to the single-fiber path. A static tick counter lets consecutive calls
 * log the time spent between analyses.
 */
using System;
using System.Drawing;
using Ralsanex.Fip.Models;
using ModelT = Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing
{
    using Ralsanex.Fip.SignalProcessing.MTPAnalysis;
    using SingleMode = Ralsanex.Fip.SignalProcessing.SingleFiber;
    using Ralsanex.Fip.Extensions;

    public static class Analyze
    {
        /// <summary>
        /// Tick count when the previous Execute finished. 0 means no run has completed, so no gap
        /// is logged.
        /// </summary>
        static int endAnalysis = 0;

        #region [PUBLIC METHODS]

        public static void Execute(ref CmaxV2Measure measure)
	    {
            if (endAnalysis != 0)
            {
                System.Console.WriteLine("FipAnalysis - Duration outside analysis : " + (Environment.TickCount - endAnalysis).ToString() + "ms");
            }

            var startAnalysis = Environment.TickCount;

            var singleMode = new SingleMode.SingleImageAnalysis();

            #region Reinitialize analyse conditions
            // Without an analysis setup, only the result image is cleared; no error code can be
            // set because there is no result object to hold it.
            if (measure.AnalysisSetup == null)
            {
                measure.ResultDrawingImage = null;
                return;
            }

            if (measure.AnalysisSetup.Result == null)
            {
                measure.AnalysisSetup.Result = new AnalysisResult();                
            }

            // Every zone gets a result object here, which the coloring loop at the end relies on
            // when it reads z.Result.Pass.
            for (int i = 0; i < measure.AnalysisSetup.Zones.Count; i++)
            {
                Zone z = measure.AnalysisSetup.Zones[i];
                if (z.Result == null)
                {
                    z.Result = new ZoneAnalysisResult();
                }

                for (int j = 0; j < z.DefectsCriteria.Count; j++)
                {
                    z.DefectsCriteria[j].Results.Imperfections.Clear();
                }

                for (int j = 0; j < z.ScratchesCriteria.Count; j++)
                {
                    z.ScratchesCriteria[j].Results.Imperfections.Clear();
                }
            }

            // On n'a pas d'image
            if ((measure.CapturedDrawingImage == null) || (measure.AnalysisSetup == null))
            {
                // A run without a captured image ends with BadImage, before any zone is colored or
                // endAnalysis is updated.
                measure.ResultDrawingImage = null;
                measure.AnalysisSetup.Result.AnalysisError = AnalysisError.BadImage;
                return;
            }
            #endregion
            // analyse des images      
            if (measure.AnalysisSetup.ConnectorType.IsSf())
            {
                try
                {
                    int startImageLoad = Environment.TickCount;
                    singleMode.SetImages(measure.AnalysisSetup, measure.CapturedDrawingImage);
                    int elapsedImageLoad = Environment.TickCount - startImageLoad;

                    // UnknownError is in place when the analysis starts, so the result carries an
                    // error code unless the analysis writes another value.
                    measure.AnalysisSetup.Result.AnalysisError = AnalysisError.UnknownError;
                    // If no fiber is located in the image, the outcome is BadImage instead of an
                    // analysis.
                    if (!singleMode.FiberFound)
                    {
                        measure.AnalysisSetup.Result.AnalysisError = AnalysisError.BadImage;
                    }
                    else
                    {
                        singleMode.Analyze(measure);
                    }

                }
                catch
                {
                    measure.AnalysisSetup.Result.AnalysisError = AnalysisError.UnknownError;
                }
            }
            else if (measure.AnalysisSetup.ConnectorType.IsMf())
            {
                // Only SingleFiberDetected is caught here. Any other exception leaves Execute
                // without coloring zones or updating endAnalysis.
                try
                {
                    var mtpAnalysis = new MTPAnalysis.MTPAnalysis();
                    mtpAnalysis.Analyze(measure);
                }
                catch (SingleFiberDetected)
                {
                    // When the multi-fiber analysis reports a single fiber, the image is loaded
                    // and analysed exactly as in the single-fiber branch.
                    try
                    {
                        singleMode.SetImages(measure.AnalysisSetup, measure.CapturedDrawingImage);
                        measure.AnalysisSetup.Result.AnalysisError = AnalysisError.UnknownError;
                        if (!singleMode.FiberFound)
                        {
                            measure.AnalysisSetup.Result.AnalysisError = AnalysisError.BadImage;
                        }
                        else
                        {
                            singleMode.Analyze(measure);
                        }
                    }
                    catch
                    {
                        measure.AnalysisSetup.Result.AnalysisError = AnalysisError.UnknownError;
                    }
                }
            }

            // Runs for any connector type, including one that is neither single- nor multi-fiber;
            // in that case zones keep the Pass value their result already has.
            for (int i = 0; i < measure.AnalysisSetup.Zones.Count; i++)
            {
                Zone z = measure.AnalysisSetup.Zones[i];
                if (z.Result.Pass)
                {
                    z.ExternalBorderColor = Color.Green;
                }
                else
                {
                    z.ExternalBorderColor = Color.Red;
                }
            }

            // Recorded last, so the next call measures the time outside analysis from here.
            endAnalysis = Environment.TickCount;
        }

        #endregion [PUBLIC METHODS]
    }
}
