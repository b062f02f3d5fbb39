/*
 * Declares a factory tied to one feature ID that builds a test feature's parts. The setup
 * controller comes from the feature, the hardware configuration from an instrument plus the
 * feature, the data object from a context ID, and the app container from the feature and a test
 * app context ID.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Def.Interop;
    using Ralsanex.Protocol.Instrument.Framework.Database;

    public interface ITestFeatureFactory
    {
        ICtrlTestFeatureSetup CreateCtrlTestFeatureSetup(ITestFeature testFeature);
        ITestFeatureHardwareConfiguration CreateTestFeatureHardwareConfiguration(IComProtocolInstrument instrument, ITestFeature testFeature);
        IAttributedDbObject CreateTestFeatureObjectData(IDbObjectID testFeatureContextID);
        ITestAppContainer CreateTestFeatureAppContainer(ITestFeature testFeature, IDbObjectID testAppContext);

        ITestFeatureID TestFeatureId { get; }
    }
}
