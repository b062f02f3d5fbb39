/*
 * Holds the partial-load activation threshold as a static copy of the OLM setting, read once at
 * type initialization; SetPartialLoadCount updates both so they stay equal.
 */
namespace Ralsanex.FastReporter.iOLM.Classes
{
    public static class OlmPartialLoadSetting
    {
        public static int PartialLoadActivationCount = BaseServiceRepository.OlmSettings.OlmFilePartialLoadActivationCount;
        public static int LoadedRawDataCount = 0;

        public static void SetPartialLoadCount(int count)
        {
            BaseServiceRepository.OlmSettings.OlmFilePartialLoadActivationCount = count;
            PartialLoadActivationCount = count;
        }
    }
}
