namespace Ralsanex.FastReporter.OLMPlug
{
    public class Enums
    {
        /// <summary>
        /// Flags enum: certification types can be combined, e.g. ICert | ApplicationThresholds is
        /// 0x06.
        /// </summary>
        [System.Flags]
        public enum SelectedFileCertificationType
        {
            NoniCert = 0x01,
            ICert = 0x02,
            ApplicationThresholds = 0x04,
            // No file read yet: the job validator's thresholds (157) start with it.
            Default = 0
        }

        public enum SelectionType
        {
            Element,
            Section
        }

        public enum BdrFileMessage
        {
            SaveOnDisk,
            VirtualBdr,
            None,
            // The menus the iOLM plug-in's bidirectional creation (157) starts from.
            CreateBidirMenu,
            SaveAsMenu
        }
    }
}
