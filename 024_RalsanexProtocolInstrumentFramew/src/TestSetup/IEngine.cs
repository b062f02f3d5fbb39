/*
 * Declares an engine that applies a test template to hardware, has a hardware configuration
 * switch, and handles element change notifications.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public interface IEngine : ITSElementChangeNotificationHandler
    {
        bool EnableHardwareConfiguration { get; set; }
        void ApplyTestToHardware(ITestTemplateFwk testTemplate);
    }
}
