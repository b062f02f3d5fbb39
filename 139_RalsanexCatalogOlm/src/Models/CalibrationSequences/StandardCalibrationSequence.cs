/*
 * Builds the calibration for the standard setup: an OlmCalibration on the test parameters' port
 * covering a launch test fiber followed by a receive test fiber. Each fiber's FiberEnabled is
 * copied from the matching selected test fiber, so a disabled fiber still appears in the list.
 */
using System.Collections.Generic;
using Ralsanex.Catalog.Olm.Property;

namespace Ralsanex.Catalog.Olm.Models.CalibrationSequences
{
    public class StandardCalibrationSequence : CalibrationSequence
    {
        public StandardCalibrationSequence(OlmTestParameters olmTestParameters, IOlmOptionService olmOptionService)
        {
            var olmTestFiberList = new List<OlmTestFiber>
            {
                new OlmTestFiber
                {
                    TestFiberType = TestFiberType.Launch,
                    FiberEnabled = olmTestParameters.SelectedLaunchTestFiber.FiberEnabled,
                },
            };

            olmTestFiberList.Add(new OlmTestFiber
            {
                TestFiberType = TestFiberType.Receive,
                FiberEnabled = olmTestParameters.SelectedReceiveTestFiber.FiberEnabled,
            });

            this.OlmCalibration = new OlmCalibration(olmTestParameters.Port, olmTestFiberList, true);
        }
    }
}
