/*
 * Builds an OlmMeasurementTest in four ways: empty, from a list of OlmDataFile, from one
 * OlmMeasurement with a completed flag, or from two loopback tests. The last three match
 * SetOlmData and the first and third SetMeasurement overloads of IOlmMeasurementService.
 */
namespace Ralsanex.Catalog.Olm
{
    using System.Collections.Generic;
    using Ralsanex.Olm;

    #region ----------- IOlmMeasurementTestFactory -----------
    public interface IOlmMeasurementTestFactory
    {
        OlmMeasurementTest Create();
        OlmMeasurementTest Create(List<OlmDataFile> newOlmDataFileList);
        OlmMeasurementTest Create(OlmMeasurement olmMeasurement, bool completed);
        OlmMeasurementTest CreateBidirLoopbackMeasurementTest(OlmLoopbackMeasurementTest olmLoopbackMeasurementTest1, OlmLoopbackMeasurementTest olmLoopbackMeasurementTest2, bool completed);
    }
    #endregion
}
