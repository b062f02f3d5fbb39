/*
 * Brackets a test change: BeginChangingTest opens it, and EndChangingTest closes it with a
 * notification object.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    public interface ITestReadyController
    {
        void BeginChangingTest();
        void EndChangingTest(IDbObject notificationObject);
    }
}
