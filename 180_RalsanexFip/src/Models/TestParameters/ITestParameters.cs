/*
 * Declares the settings a test uses (automatic analysis, capture, centering and focus flags,
 * magnification, brightness and connector) plus Clone returning another ITestParameters.
 */
namespace Ralsanex.Fip.Models.TestParameters
{
    public interface ITestParameters
    {
        bool AutoAnalysis { get; set; }
        bool AutoCapture { get; set; }
        bool AutoCenter { get; set; }
        bool AutoFocus { get; set; }
        Ralsanex.Fip.Device.Magnification MagnificationLevel { get; set; }
        BrightnessModel Brightness { get; set; }
        ConnectorModel Connector { get; set; }
        ITestParameters Clone();
    }
}
