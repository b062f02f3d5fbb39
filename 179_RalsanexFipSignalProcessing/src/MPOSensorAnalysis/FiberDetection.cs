/*
 * Front end for fiber-line detection on the left, middle and right fields of an image. The
 * Set*Image methods store each field's grayscale buffer and overwrite one shared width and height,
 * so all fields are expected to match the size of the last image set. Each query method hands
 * these buffers to one FiberLinesAlgorithms instance, collects results into a fixed 256-entry
 * array and trims the array to the reported count. GetFinalFiberLines and
 * GetFinalFiberLinesWithoutAssumption pass no image, so their results depend on what earlier calls
 * gave that instance. Helpers also recolour zones and copy or scale zone and criterion sizes of an
 * analysis setup.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Images;

namespace Ralsanex.Fip.SignalProcessing.MPOSensorAnalysis
{
    public class FiberDetection
    {
        private byte[] pFrameLeft;

        private byte[] pFrameMiddle;

        private byte[] pFrameRight;

        private byte[] pSource;

        private FiberInfo[] fibersLeft;

        private FiberInfo[] fibersMiddle;

        private FiberInfo[] fibersRight;

        private FiberLinesAlgorithms fiberLinesDetection;

        /// <summary>
        /// Holds the width and height of the most recently set image; all fields share them.
        /// </summary>
        private int width;

        private int height;

        private AnalysisSetup internalSetup = new AnalysisSetup();

        public FiberDetection()
        {
            pFrameLeft = null;
            pFrameMiddle = null;
            pFrameRight = null;
            fibersLeft = null;
            fibersMiddle = null;
            fibersRight = null;
            width = 0;
            height = 0;
            fiberLinesDetection = new FiberLinesAlgorithms();
            internalSetup = new AnalysisSetup();
        }

        public void SetLeftImage(DrawingImage leftImage)
        {
            // Only the buffer and the size are kept; the image object itself is not stored.
            pFrameLeft = leftImage.GrayScaleBuffer.Buffer;
            width = leftImage.Width;
            height = leftImage.Height;
        }

        public void SetMiddleImage(DrawingImage middleImage)
        {
            pFrameMiddle = middleImage.GrayScaleBuffer.Buffer;
            width = middleImage.Width;
            height = middleImage.Height;
        }

        public void SetRightImage(DrawingImage rightImage)
        {
            pFrameRight = rightImage.GrayScaleBuffer.Buffer;
            width = rightImage.Width;
            height = rightImage.Height;
        }

        public void SetSourceImage(DrawingImage sourceImage)
        {
            pSource = sourceImage.GrayScaleBuffer.Buffer;
            width = sourceImage.Width;
            height = sourceImage.Height;
        }

        /// <summary>
        /// Runs line detection on one field. A field other than Left, Middle or Right leaves the
        /// count at 0. Any exception from detection is caught and turns into an empty array, so an
        /// empty result covers both an error and a field with no detected fibers.
        /// </summary>
        public FiberInfo[] GetFiberLines(Field field, int expectedLines, int expectedFibersPerLine)
        {
            int startTime = Environment.TickCount;
            // Sets the maximum number of fibers per call. GetFibersLines receives this capacity
            // and reports through totalDetectedFibers how many entries it filled.
            const int MAX_DETECTED_FIBERS = 256;
            int totalDetectedFibers = 0;

            FiberInfo[] easyDetectedFibers = new FiberInfo[MAX_DETECTED_FIBERS];

            int time1 = Environment.TickCount;

            try
            {
                if (field == Field.Left)
                {
                    fiberLinesDetection.setFibersConfiguration(expectedLines, expectedFibersPerLine);
                    fiberLinesDetection.setLeftImage(pFrameLeft, width, height);
                    fiberLinesDetection.GetFibersLines(field, easyDetectedFibers, MAX_DETECTED_FIBERS, ref totalDetectedFibers);
                }
                else if (field == Field.Middle)
                {
                    fiberLinesDetection.setFibersConfiguration(expectedLines, expectedFibersPerLine);
                    fiberLinesDetection.setMiddleImage(pFrameMiddle, width, height);
                    fiberLinesDetection.GetFibersLines(field, easyDetectedFibers, MAX_DETECTED_FIBERS, ref totalDetectedFibers);
                }
                else if (field == Field.Right)
                {
                    fiberLinesDetection.setFibersConfiguration(expectedLines, expectedFibersPerLine);
                    fiberLinesDetection.setRightImage(pFrameRight, width, height);
                    fiberLinesDetection.GetFibersLines(field, easyDetectedFibers, MAX_DETECTED_FIBERS, ref totalDetectedFibers);
                }
                
                // Trims the array to the entries actually filled; with a count of 0 the result is
                // an empty array.
                Array.Resize<FiberInfo>(ref easyDetectedFibers, totalDetectedFibers);
            }
            catch (Exception)
            {
                return new FiberInfo[0];
            }

            int endTime = Environment.TickCount;
            return easyDetectedFibers;
        }
        public FiberInfo[] GetFinalFiberLines()
        {
            const int MAX_DETECTED_FIBERS = 256;
            FiberInfo[] easyDetectedFibers = new FiberInfo[MAX_DETECTED_FIBERS];
            int totalDetectedFibers = 0;

            short leftMiddleDeltaX = 0;
            short leftMiddleDeltaY = 0;
            short middleRightDeltaX = 0;
            short middleRightDeltaY = 0;

            // A return of -1 means the fields could not be registered against each other, and it
            // is raised as ImageRegistrationException. The four offsets filled through ref stay
            // local to this method.
            int hr = fiberLinesDetection.GetFinalFibersLines(ref leftMiddleDeltaX, ref leftMiddleDeltaY, ref middleRightDeltaX, ref middleRightDeltaY, ref easyDetectedFibers, MAX_DETECTED_FIBERS, ref totalDetectedFibers);
            if (hr == -1)
            {
                throw new ImageRegistrationException();
            }

            Array.Resize<FiberInfo>(ref easyDetectedFibers, totalDetectedFibers);
            return easyDetectedFibers;
        }

        public FiberInfo[] GetFinalFiberLinesWithoutAssumption()
        {
            int startTime = Environment.TickCount;
            const int MAX_DETECTED_FIBERS = 256;
            FiberInfo[] easyDetectedFibers = new FiberInfo[MAX_DETECTED_FIBERS];
            int totalDetectedFibers = 0;

            short leftMiddleDeltaX = 0;
            short leftMiddleDeltaY = 0;
            short middleRightDeltaX = 0;
            short middleRightDeltaY = 0;

            int time1 = Environment.TickCount;
            // Follows the same flow as GetFinalFiberLines through the WithoutAssumption variant,
            // and -1 again becomes ImageRegistrationException.
            int hr = fiberLinesDetection.GetFinalFibersLinesWithoutAssumption(ref leftMiddleDeltaX, ref leftMiddleDeltaY, ref middleRightDeltaX, ref middleRightDeltaY, ref easyDetectedFibers, MAX_DETECTED_FIBERS, ref totalDetectedFibers);
            if (hr == -1)
            {
                throw new ImageRegistrationException();
            }

            int time2 = Environment.TickCount;

            Array.Resize<FiberInfo>(ref easyDetectedFibers, totalDetectedFibers);

            int endTime = Environment.TickCount;
            return easyDetectedFibers;
        }

        public FiberInfo[] InvertFiberNumbers(FiberInfo[] initialFibersInfo)
        {
            if (initialFibersInfo == null) throw new NullReferenceException();

            FiberInfo[] invertedFibersInfo = new FiberInfo[initialFibersInfo.Length];

            int lastFibersPerLine = 0;
            int lastLineNumber = 0;
            for (int i = 0; i < initialFibersInfo.Length; i++)
            {
                if (initialFibersInfo[i].fiberNumber > lastFibersPerLine)
                {
                    lastFibersPerLine = initialFibersInfo[i].fiberNumber;
                }

                if (initialFibersInfo[i].lineNumber > lastLineNumber)
                {
                    lastLineNumber = initialFibersInfo[i].lineNumber;
                }
            }

            for (int i = 0; i < initialFibersInfo.Length; i++)
            {
                invertedFibersInfo[i] = initialFibersInfo[i];

                invertedFibersInfo[i].lineNumber = (byte)(-initialFibersInfo[i].lineNumber + 1 + lastLineNumber);
                invertedFibersInfo[i].fiberNumber = (byte)(-initialFibersInfo[i].fiberNumber + 1 + lastFibersPerLine);
            }

            return invertedFibersInfo;
        }

        /// <summary>
        /// Loads all three fields into the detector before comparing them. The three flags report
        /// which pairs match, and the result is true when at least one pair does.
        /// </summary>
        public bool SameFieldDetected(ref bool bLeftMiddleIdentical, ref bool bMiddleRightIdentical, ref bool bLeftRightIdentical)
        {
            int startTime = Environment.TickCount;

            fiberLinesDetection.setLeftImage(pFrameLeft, width, height);
            fiberLinesDetection.setMiddleImage(pFrameMiddle, width, height);
            fiberLinesDetection.setRightImage(pFrameRight, width, height);

            fiberLinesDetection.VerifyFieldSimilitude(ref bLeftMiddleIdentical, ref bMiddleRightIdentical, ref bLeftRightIdentical);

            int endTime = Environment.TickCount;

            if (bLeftMiddleIdentical || bMiddleRightIdentical || bLeftRightIdentical) return true;
            return false;
        }

        /// <summary>
        /// Loads all three fields and asks the detector for the offsets between left and middle and
        /// between middle and right.
        /// </summary>
        public void GetFieldsRegistration(out short leftMiddleDeltaX, out short leftMiddleDeltaY, out short middleRightDeltaX, out short middleRightDeltaY)
        {
            leftMiddleDeltaX = -32768;
            leftMiddleDeltaY = -32768;
            middleRightDeltaX = -32768;
            middleRightDeltaY = -32768;
            fiberLinesDetection.setLeftImage(pFrameLeft, width, height);
            fiberLinesDetection.setMiddleImage(pFrameMiddle, width, height);
            fiberLinesDetection.setRightImage(pFrameRight, width, height);
            fiberLinesDetection.GetImageDeviations(out leftMiddleDeltaX, out leftMiddleDeltaY, out middleRightDeltaX, out middleRightDeltaY);
        }

        /// <summary>
        /// Sets fixed display colours on the setup and colours each zone border. A zone is blue
        /// when neither defect nor scratch analysis is active; otherwise it is green if the zone's
        /// result passed and red if it failed.
        /// </summary>
        private void ChangeSetupColor(AnalysisSetup setup)
        {
            //Setup Color
            setup.DefectColors.PassColor = System.Drawing.Color.Green;
            setup.DefectColors.FailColor = System.Drawing.Color.Green;
            setup.DefectColors.DisasterColor = System.Drawing.Color.Red;
            setup.ScratchColors.PassColor = System.Drawing.Color.Aquamarine;
            setup.ScratchColors.FailColor = System.Drawing.Color.Aquamarine;
            setup.ScratchColors.DisasterColor = System.Drawing.Color.Red;

            foreach (Zone z in setup.Zones)
            {
                if ((z.IsDefectsAnalysisActive == true) || (z.IsScratchesAnalysisActive == true))
                {
                    if (z.Result.Pass == true)
                    {
                        z.ExternalBorderColor = System.Drawing.Color.Green;
                    }
                    else
                    {
                        z.ExternalBorderColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    z.ExternalBorderColor = System.Drawing.Color.Blue;
                }
            }
        }

        /// <summary>
        /// Copia a calibração do setup de referência (que possui a calibração já efetuada em tempo de execução pela engine nativa) para o setup utilizada durante o teste
        /// </summary>
        private void FixSetup(CmaxV2Measure measure, AnalysisSetup setup)
        {
            // Pairs zones by index, so setup.Zones must have at least as many entries as the
            // measure's zones. The measure's zones receive the diameters and criterion sizes of
            // the setup's zones.
            for (int i = 0; i < measure.AnalysisSetup.Zones.Count; i++)
            {
                Zone targetZone = measure.AnalysisSetup.Zones[i];
                Zone referenceZone = setup.Zones[i];

                targetZone.ExternalDiameter = referenceZone.ExternalDiameter;
                targetZone.InternalDiameter = referenceZone.InternalDiameter;

                FixCriteria<Defect>(targetZone.DefectsCriteria, referenceZone.DefectsCriteria);
                FixCriteria<Scratch>(targetZone.ScratchesCriteria, referenceZone.ScratchesCriteria);
            }
        }

        /// <summary>
        /// Copies minimum and maximum sizes by position. Nothing happens if either list is null,
        /// and setupCriteria must be at least as long as measureCriteria.
        /// </summary>
        private void FixCriteria<T>(List<Criterion<T>> measureCriteria, List<Criterion<T>> setupCriteria) where T : Imperfection
        {
            if (measureCriteria != null && setupCriteria != null)
            {
                for (int i = 0; i < measureCriteria.Count; i++)
                {
                    measureCriteria[i].MaximumSize = setupCriteria[i].MaximumSize;
                    measureCriteria[i].MinimumSize = setupCriteria[i].MinimumSize;
                }
            }
        }

        /// <summary>
        /// Scales both size limits of every criterion in place, so a multiplier of 0.5 turns limits
        /// 4 and 10 into 2 and 5. A null list is skipped.
        /// </summary>
        private void FixCriteria<T>(List<Criterion<T>> criteria, double multiplier) where T : Imperfection
        {
            if(criteria != null)
            {
                foreach (Criterion<T> criterion in criteria)
                {
                    criterion.MaximumSize *= multiplier;
                    criterion.MinimumSize *= multiplier;
                }
            }
        }

        /// <summary>
        /// Altera o setup passado multiplicando o diâmetro interno e externo dos zonas e os diâmetros máximo e mínimo dos criterios de defeitos e ralhas,
        /// que são todos eles em micron, pelo multiplier passado. Em geral o multiplier mais usado para isto é: 
        /// 1 / nm.DPS.PixelsPerMicron
        /// </summary>
        private void FixSetup(CmaxV2Measure measure, double multiplier)
        {
            // Scaling changes the measure's setup in place, so calling this twice applies the
            // multiplier twice.
            foreach (Zone zone in measure.AnalysisSetup.Zones)
            {
                zone.ExternalDiameter *= multiplier;
                zone.InternalDiameter *= multiplier;

                FixCriteria<Defect>(zone.DefectsCriteria, multiplier);
                FixCriteria<Scratch>(zone.ScratchesCriteria, multiplier);
            }
        }
    }
}
