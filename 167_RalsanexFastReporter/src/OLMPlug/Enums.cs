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
            // Names the OLM thresholds page (176), project properties, standard details and job validator (157) set: no
            // file read yet, files that are not iCert, iCert files (or a standard's or the application's thresholds), and
            // the application's pass/fail thresholds applied.
            Default = 0, Normal = NoniCert, IsIcertorIsTitanFile = ICert, Icert = ICert, IcertThresholds = ICert,
            AppDefinedPassFailThresholds = ApplicationThresholds
        }

        public enum SelectionType
        {
            Element,
            Section,
            // Names the OTDR/OLM element grid (176) reads.
            FiberSelection = Element, SectionSelection = Section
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
