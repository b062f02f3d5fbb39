/*
 * Finds fiber centres in one grayscale frame. The frame is decimated by 4 and passed through the
 * DiscoveryPreparation steps, and the resulting maps feed several Hough transforms. Five detection
 * methods each append candidate fibers to one shared list. Candidates that lie close together are
 * then merged into single averaged positions, and up to maxFibers of them are copied into the
 * caller's array.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    class FiberDiscovery
    {
        public static int GetFibers(byte[] pGrayscaleMatrix, int width, int height, FiberPosition[] fibersPositions, int maxFibers, ref int totalDetectedFibers)
        {
            List<Fiber> rawDetectedFibers = new List<Fiber>();

            const int DECIMATION = 4;
            const int MAX_INNERFIBER_RADIUS = 95;
            // Integer division makes this 95 / 4 = 23, the radius in decimated cells passed to
            // every transform and detector.
            const int MIN_INNERFIBER_RADIUS = MAX_INNERFIBER_RADIUS / DECIMATION;


            int xsize = width / DECIMATION;
            int ysize = height / DECIMATION;

            int[] decimatedImage = new int[xsize * ysize];

            // Each preparation step reads the array produced by the previous one, so this order
            // must be kept.
            DiscoveryPreparation.Decimate(pGrayscaleMatrix, width, height, DECIMATION, decimatedImage, xsize, ysize);

            int[] backgroundConv = new int[xsize * ysize];
            DiscoveryPreparation.Filter(decimatedImage, xsize, ysize, backgroundConv);

            int[] relativeConv = new int[xsize * ysize];
            DiscoveryPreparation.ComputeGrayscaleRatio(decimatedImage, backgroundConv, relativeConv, xsize, ysize);

            int[] sobelxMatrix = new int[xsize * ysize];
            int[] sobelyMatrix = new int[xsize * ysize];
            int[] sobelTotal = new int[xsize * ysize];
            DiscoveryPreparation.ComputeGradient(relativeConv, sobelxMatrix, sobelyMatrix, sobelTotal, xsize, ysize);

            int[] hough_positive_circles = new int[xsize * ysize];
            HoughTransforms.HoughTransformBlackBorder(relativeConv, hough_positive_circles, MIN_INNERFIBER_RADIUS, xsize, ysize);

            int[] hough_bolder_circles = new int[xsize * ysize];
            int[] hough_low_gradient_circles = new int[xsize * ysize];
            HoughTransforms.HoughTransformSharpEdge(sobelTotal, hough_bolder_circles, hough_low_gradient_circles, MIN_INNERFIBER_RADIUS, xsize, ysize);

            int[] hough_low_gradient_containing_circles = new int[xsize * ysize];
            int[] hough_low_gradient_edges = new int[xsize * ysize];
            HoughTransforms.HoughTransformLowGradientInsideFiber(sobelTotal, hough_low_gradient_edges, hough_low_gradient_containing_circles, MIN_INNERFIBER_RADIUS, xsize, ysize);

            int[] hough_vetorizacao_tangente = new int[xsize * ysize];
            HoughTransforms.HoughTransformIlluminatedCore(relativeConv, hough_vetorizacao_tangente, MIN_INNERFIBER_RADIUS, xsize, ysize);

            DetectionAlgorithms.DetectionMethodLowGradientInsideFiber(hough_low_gradient_circles, hough_low_gradient_containing_circles, DECIMATION, MIN_INNERFIBER_RADIUS, xsize, ysize, ref rawDetectedFibers);
            DetectionAlgorithms.DetectionMethodBlackBorder(hough_positive_circles, hough_bolder_circles, hough_low_gradient_edges, DECIMATION, MIN_INNERFIBER_RADIUS, xsize, ysize, ref rawDetectedFibers);

            // lines_adjust must be computed before the last three detectors, because all of them
            // read it.
            int[] lines_adjust = new int[xsize * ysize];
            HoughTransforms.HoughTransformDirectionalEdge(sobelxMatrix, sobelyMatrix, sobelTotal, lines_adjust, MIN_INNERFIBER_RADIUS, xsize, ysize);
            DetectionAlgorithms.DetectionMethodDirtyFibers(hough_positive_circles, hough_bolder_circles, lines_adjust, DECIMATION, MIN_INNERFIBER_RADIUS, xsize, ysize, ref rawDetectedFibers);
            DetectionAlgorithms.DetectionMethodDirectionalEdge(lines_adjust, DECIMATION, MIN_INNERFIBER_RADIUS, xsize, ysize, ref rawDetectedFibers);
            DetectionAlgorithms.DetectionMethodIlluminatedCore(decimatedImage, hough_positive_circles, hough_low_gradient_containing_circles, hough_vetorizacao_tangente, lines_adjust, DECIMATION, MIN_INNERFIBER_RADIUS, xsize, ysize, ref rawDetectedFibers);

            List<Fiber> detectedFibers = new List<Fiber>();

            // Candidates are clustered greedily. The first remaining candidate is the anchor, and
            // every candidate within 107 of the anchor in both X and Y joins its cluster;
            // distances are measured from the anchor, not the running average. For (100, 200),
            // (150, 230) and (300, 200), the first two merge into (125, 215) and the third starts
            // the next cluster. Averages use integer division.
            while (rawDetectedFibers.Count > 0)
            {
                int avergeFiberPositionX = rawDetectedFibers[0].Position.X;
                int avergeFiberPositionY = rawDetectedFibers[0].Position.Y;
                int numberOfFibersFound = 1;
                List<int> listOfFibersFound = new List<int>();
                listOfFibersFound.Add(0);

                // Buscamos os outros objetos que possuem a mesma posição que o primeiro;
                for (int j = 1; j < rawDetectedFibers.Count; j++)
                {
                    if ((Math.Abs(rawDetectedFibers[0].Position.X - rawDetectedFibers[j].Position.X) < 107))
                        if ((Math.Abs(rawDetectedFibers[0].Position.Y - rawDetectedFibers[j].Position.Y) < 107))
                        {
                            avergeFiberPositionX += rawDetectedFibers[j].Position.X;
                            avergeFiberPositionY += rawDetectedFibers[j].Position.Y;
                            numberOfFibersFound++;

                            listOfFibersFound.Add(j);
                        }
                }


                avergeFiberPositionX /= numberOfFibersFound;
                avergeFiberPositionY /= numberOfFibersFound;

                detectedFibers.Add(new Fiber(new FiberPosition(avergeFiberPositionX, avergeFiberPositionY), DetectionMethod.DMUndefined));

                // Indices were collected in increasing order, so removing from the end keeps the
                // earlier indices valid. The anchor at index 0 is always removed, so the outer
                // loop ends.
                for (int j = listOfFibersFound.Count - 1; j >= 0; j--)
                {
                    rawDetectedFibers.RemoveAt(listOfFibersFound[j]);
                }
            }

            // Positions beyond maxFibers are dropped, and fibersPositions must hold at least
            // min(cluster count, maxFibers) entries. The method always returns 0.
            totalDetectedFibers = 0;
            for (int i = 0; i < detectedFibers.Count; i++)
            {
                if (i < maxFibers)
                {
                    fibersPositions[i] = detectedFibers[i].Position;
                    totalDetectedFibers++;
                }
                else break;
            }

            return 0;
        }
    }
}
