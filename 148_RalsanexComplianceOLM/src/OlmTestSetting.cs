namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// The iOLM test settings a template checks and corrects (OlmTestSettingValidator, OlmTestSettingCorrector).
    /// </summary>
    internal enum OlmTestSetting
    {
        FiberCoreSize,
        Ior,
        Backscatter
    }
}
