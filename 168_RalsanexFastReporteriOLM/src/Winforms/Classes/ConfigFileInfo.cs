namespace Ralsanex.FastReporter.iOLM.Winforms.Classes
{
    /// <summary>
    /// What the configuration list shows of an .iolmcfg file (ApplyConfiguration.GetInformation fills it): its name and
    /// path, identifiers, splitter ratios, port, thresholds name and whether it is an iCERT configuration.
    /// </summary>
    public class ConfigFileInfo
    {
        public string FileName { get; set; }

        public string FullFileName { get; set; }

        public string IdentifierList { get; set; }

        public string SplitterRatio { get; set; }

        public string Port { get; set; }

        public string ThresholdName { get; set; }

        public bool IsICert { get; set; }
    }
}
