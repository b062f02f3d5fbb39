/*
 * Receives the test setup element that raised a change; elements register handlers through
 * RegisterNotificationHandler.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public interface ITSElementChangeNotificationHandler
    {
        void NotifyTSElement(ITestSetupElement referenceCaller);
    }
}
