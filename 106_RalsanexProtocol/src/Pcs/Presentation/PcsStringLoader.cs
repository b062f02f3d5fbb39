/*
 * Supplies the PCS page's texts by calling the base GetString with a language set ID and a key.
 * Alarm and error labels come from the Ethernet alarms-and-errors set. Column headings such as
 * Errors, Count, Rate, Alarms and Seconds come from the shared design set. Each property performs
 * a new lookup every time it is read, and nothing is cached here.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Pcs.Presentation
{
    public class PcsStringLoader : StringLoader, IPcsStringLoader
    {
        #region Constructor

        public PcsStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        #endregion

        #region IPcsStringLoader Members

        /// <see cref="IPcsAlarmsAndErrorsStringLoader.LinkDown"/>
        public string LinkDown
        {
            // PcsPageModel.LoadStrings assigns this text as the label of its LinkDown element.
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.LinkDown"); }
        }

        /// <see cref="IPcsAlarmsAndErrorsStringLoader.Symbol"/>
        public string Symbol
        {
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.Symbol"); }
        }

        /// <see cref="IPcsAlarmsAndErrorsStringLoader.LocalFault"/>
        public string LocalFault
        {
            // Local and remote fault are separate keys in the Ethernet set and label two separate
            // alarm elements.
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.LocalFault"); }
        }

        /// <see cref="IPcsAlarmsAndErrorsStringLoader.RemoteFault"/>
        public string RemoteFault
        {
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.RemoteFault"); }
        }

        /// <see cref="IPcsStringLoader.Errors"/>
        public string Errors
        {
            // This and the following heading texts come from the design language set; Alarms and
            // Seconds use the same keys as the no-traffic page.
            get { return GetString(LanguageDesign.ID, "Design.Common.Errors"); }
        }

        /// <see cref="IPcsStringLoader.Count"/>
        public string Count
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Count"); }
        }

        /// <see cref="IPcsStringLoader.Rate"/>
        public string Rate
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Rate"); }
        }

        /// <see cref="IPcsStringLoader.Alarms"/>
        public string Alarms
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Alarms"); }
        }
        /// <see cref="IPcsStringLoader.Seconds"/>
        public string Seconds
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Seconds"); }
        }

        /// <see cref="IPcsStringLoader.BlockError"/>
        public string BlockError
        {
            // The key ends in "BlockErr", not "BlockError". PcsPageModel uses this text as the
            // label of its block error element.
            get { return GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.BlockErr"); }
        }
        #endregion
    }
}
