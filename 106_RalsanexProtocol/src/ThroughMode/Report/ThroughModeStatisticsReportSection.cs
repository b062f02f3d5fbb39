/*
 * Builds a statistics report that sets two port directions side by side: frame counts by address
 * type, a frame-size distribution with per-port percentages, and flow-control pause time and
 * pause-frame counts. The constructor fetches five page models by type with instance 1 and a
 * pause-time unit setting, calls Update on each model, and then runs three table builders in a
 * fixed order, each adding one child section. The port 1 model fills the P1-to-P2 columns and the
 * port 2 model the P2-to-P1 columns, while the general MAC model supplies row labels. The
 * flow-control header and both pause-time helpers read the same unit setting.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.ThroughMode.Presentation;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ThroughMode.Report
{
    /// <summary>
    /// The constructor does all of the work. Once it returns, the section holds its title and three
    /// child sections in the order frame counts, frame sizes, flow control, and nothing in this
    /// class rebuilds them afterwards.
    /// </summary>
    public class ThroughModeStatisticsReportSection : ReportSection
    {
        private const string BLANK_SPACE = " ";
        /// <summary>
        /// Appended to the text of the first-column label in the data rows, so a label text L
        /// becomes "L:". Header rows are built without it.
        /// </summary>
        private const string COLON_SEPERATOR = ":";

        /// <summary>
        /// The port models supply the value columns: port 1 under the P1-to-P2 header and port 2
        /// under the P2-to-P1 header.
        /// </summary>
        private readonly MacPort1PageModel m_macPort1PageModel;
        private readonly MacPort2PageModel m_macPort2PageModel;
        private readonly PcsPort1PageModel m_pcsPort1PageModel;
        private readonly PcsPort2PageModel m_pcsPort2PageModel;
        /// <summary>
        /// Used only for row labels and shared wording, such as the frame-size bucket labels and
        /// the pause, maximum, total and abort words. It is never used for the per-port numbers.
        /// </summary>
        private readonly MacPageModel m_macPageModel;

        /// <summary>
        /// An integer setting whose value is cast to SuiConversionEthernet.PauseTimeUnit each time
        /// it is read. It picks the unit name shown in the pause-time header and the branch taken
        /// by getMaxPauseTime and getTotalPauseTime.
        /// </summary>
        private readonly SuiSetting<int> m_pauseTimeUnit;

        public ThroughModeStatisticsReportSection(
            IPageModelProvider provider,
            ICommonServicesProvider servicesProvider
            )
            : base(provider, servicesProvider)
        {
            // The section title is looked up through the globalization service at construction
            // time. Later language changes do not alter it from here.
            this.Title = this.Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Statistics");

            // Each model is requested by its type plus instance 1 and then cast. A provider that
            // returns another type makes the cast throw InvalidCastException, while a null passes
            // the cast and only fails at the Update calls further down.
            PageModelID ownerID = new PageModelID (typeof(MacPageModel), 1) ;
            m_macPageModel = (MacPageModel)this.PageModelProvider.GetPageModel(ownerID);

            PageModelID mp1ID = new PageModelID (typeof(MacPort1PageModel), 1) ;
            m_macPort1PageModel = (MacPort1PageModel)this.PageModelProvider.GetPageModel(mp1ID);

            PageModelID mp2ID = new PageModelID (typeof(MacPort2PageModel), 1) ;
            m_macPort2PageModel = (MacPort2PageModel)this.PageModelProvider.GetPageModel(mp2ID);

            PageModelID pp1ID = new PageModelID (typeof(PcsPort1PageModel), 1) ;
            m_pcsPort1PageModel = (PcsPort1PageModel)this.PageModelProvider.GetPageModel(pp1ID);

            PageModelID pp2ID = new PageModelID (typeof(PcsPort2PageModel), 1) ;
            m_pcsPort2PageModel = (PcsPort2PageModel)this.PageModelProvider.GetPageModel(pp2ID);

            // Fetched by name and cast to SuiSetting<int>. Only the reference is kept here; its
            // Value is read later by the flow-control builder and the pause-time helpers.
            m_pauseTimeUnit = (SuiSetting<int>)this.Services.SettingManager.GetSuiSetting("ThroughMode_PauseTimeStatisticsUnit");

            // Update must run on every model before the three Add calls, because those calls read
            // Value, Count and DisplayState while they build the cells. Moving the Add calls above
            // these lines would fill the tables from models that have not yet been updated.
            m_macPageModel.Update();

            m_macPort1PageModel.Update();
            m_macPort2PageModel.Update();

            m_pcsPort1PageModel.Update();
            m_pcsPort2PageModel.Update();

            // The call order sets the order of the child sections in the report: frame counts
            // first, then frame sizes, then flow control.
            this.AddReportSectionFrameCounts();
            this.AddReportSectionFrameSize();
            this.AddReportSectionFlowControl();
        }

        /// <summary>
        /// Builds a seven-row, three-column table. Column 0 holds the row label, column 1 the port
        /// 1 value and column 2 the port 2 value. The table is wrapped in its own child section.
        /// </summary>
        private void AddReportSectionFrameCounts()
        {
            ReportSection reportSection = new ReportSection(this.Services);
            // The 7 and 3 match the row and column indexes used below (0 to 6 and 0 to 2). Adding
            // a row or column means changing these numbers together with the indexing.
            ReportTable frameCountTable = new ReportTable(this.Services, 7, 3, false, false);

            //First Row
            frameCountTable[0][0] = new ReportTableRowItem(this.m_macPort1PageModel.StringLoader.FrameCount);
            // Label and header cells are forced to ObjectStateEditable, while value cells below
            // take their state from the model counter they show.
            frameCountTable[0][0].State = EObjectState.ObjectStateEditable;
            frameCountTable[0][1] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.ReportP1ToP2 + " " + m_macPort1PageModel.StringLoader.Count);
            frameCountTable[0][1].State = EObjectState.ObjectStateEditable;
            frameCountTable[0][2] = new ReportTableRowItem(m_macPort2PageModel.StringLoader.ReportP2ToP1 + " " + m_macPort1PageModel.StringLoader.Count);
            frameCountTable[0][2].State = EObjectState.ObjectStateEditable;
            frameCountTable[0].State = EObjectState.ObjectStateEditable;
            //Second Row
            frameCountTable[1][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Multicast + COLON_SEPERATOR );
            frameCountTable[1][0].State = EObjectState.ObjectStateEditable;
            frameCountTable[1][1] = new ReportTableRowItem(m_macPort1PageModel.MulticastRxCount.Value);
            // DisplayState is converted with a plain enum cast, which maps by numeric value. The
            // counter's display state and EObjectState must keep matching numbers for the cell
            // state to mean the same thing.
            frameCountTable[1][1].State = (EObjectState)(m_macPort1PageModel.MulticastRxCount.DisplayState);
            frameCountTable[1][2] = new ReportTableRowItem(m_macPort2PageModel.MulticastRxCount.Value);
            frameCountTable[1][2].State = (EObjectState)(m_macPort2PageModel.MulticastRxCount.DisplayState);
            frameCountTable[1].State = EObjectState.ObjectStateEditable;
            //Third Row
            frameCountTable[2][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Broadcast + COLON_SEPERATOR );
            frameCountTable[2][0].State = EObjectState.ObjectStateEditable;
            frameCountTable[2][1] = new ReportTableRowItem(m_macPort1PageModel.BroadcastRxCount.Value);
            frameCountTable[2][1].State = (EObjectState)(m_macPort1PageModel.BroadcastRxCount.DisplayState);
            frameCountTable[2][2] = new ReportTableRowItem(m_macPort2PageModel.BroadcastRxCount.Value);
            frameCountTable[2][2].State = (EObjectState)(m_macPort2PageModel.BroadcastRxCount.DisplayState);
            frameCountTable[2].State = EObjectState.ObjectStateEditable;
            //Fourth Row
            frameCountTable[3][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Unicast + COLON_SEPERATOR );
            frameCountTable[3][0].State = EObjectState.ObjectStateEditable;
            frameCountTable[3][1] = new ReportTableRowItem(m_macPort1PageModel.UnicastRxCount.Value);
            frameCountTable[3][1].State = (EObjectState)(m_macPort1PageModel.UnicastRxCount.DisplayState);
            frameCountTable[3][2] = new ReportTableRowItem(m_macPort2PageModel.UnicastRxCount.Value);
            frameCountTable[3][2].State = (EObjectState)(m_macPort2PageModel.UnicastRxCount.DisplayState);
            frameCountTable[3].State = EObjectState.ObjectStateEditable;
            //Fifth Row
            frameCountTable[4][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.NonUnicast + COLON_SEPERATOR);
            frameCountTable[4][0].State = EObjectState.ObjectStateEditable;
            frameCountTable[4][1] = new ReportTableRowItem(m_macPort1PageModel.NUnicastRxCount.Value);
            frameCountTable[4][1].State = (EObjectState)(m_macPort1PageModel.NUnicastRxCount.DisplayState);
            frameCountTable[4][2] = new ReportTableRowItem(m_macPort2PageModel.NUnicastRxCount.Value);
            frameCountTable[4][2].State = (EObjectState)(m_macPort2PageModel.NUnicastRxCount.DisplayState);
            frameCountTable[4].State = EObjectState.ObjectStateEditable;
            //Sixth Rows
            frameCountTable[5][0] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.Total + COLON_SEPERATOR);
            frameCountTable[5][0].State = EObjectState.ObjectStateEditable;
            frameCountTable[5][1] = new ReportTableRowItem(m_macPort1PageModel.TotalRxCount.Value);
            frameCountTable[5][1].State = (EObjectState)(m_macPort1PageModel.TotalRxCount.DisplayState);
            frameCountTable[5][2] = new ReportTableRowItem(m_macPort2PageModel.TotalRxCount.Value);
            frameCountTable[5][2].State = (EObjectState)(m_macPort2PageModel.TotalRxCount.DisplayState);
            frameCountTable[5].State = EObjectState.ObjectStateEditable;         
            //Seventh Row
            frameCountTable[6].State = EObjectState.ObjectStateEditable;

            // The table goes into a fresh child section, and that section goes into this one, so
            // each table appears as its own sub-section rather than directly under the title.
            reportSection.AddComponent(frameCountTable);
            this.AddComponent(reportSection);
        }

        /// <summary>
        /// Builds a ten-row, five-column frame-size table: label, port 1 count, port 1 percentage,
        /// port 2 count and port 2 percentage. Rows 1 to 8 are size buckets and row 9 is the total.
        /// Each percentage divides a bucket by that same port's MacCounterFramesTotalOctets count.
        /// </summary>
        private void AddReportSectionFrameSize()
        {
            ReportSection reportSection = new ReportSection(this.Services);
            ReportTable frameSizeTable = new ReportTable(this.Services, 10, 5, false, false);

            //First Row
            frameSizeTable[0][0] = new ReportTableRowItem(this.Services.Globalization.GetString(LanguageStream.ID, "Stream.Title.Stream.Abbreviate.FrameSize"));
            // Unlike the frame-count header, this corner cell is marked ObjectStateUnapplicable.
            // The "." and empty texts fill the percentage columns, which have no heading of their
            // own.
            frameSizeTable[0][0].State = EObjectState.ObjectStateUnapplicable;
            frameSizeTable[0][1] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.ReportP1ToP2 + " " + m_macPort1PageModel.StringLoader.Count);
            frameSizeTable[0][1].State = EObjectState.ObjectStateEditable;
            frameSizeTable[0][2] = new ReportTableRowItem(".");
            frameSizeTable[0][2].State = EObjectState.ObjectStateEditable;
            frameSizeTable[0][3] = new ReportTableRowItem(m_macPort2PageModel.StringLoader.ReportP2ToP1 + " " + m_macPort1PageModel.StringLoader.Count);
            frameSizeTable[0][3].State = EObjectState.ObjectStateEditable;
            frameSizeTable[0][4] = new ReportTableRowItem(""); ;
            frameSizeTable[0][4].State = EObjectState.ObjectStateEditable;
            frameSizeTable[0].State = EObjectState.ObjectStateEditable;
            //Second Row
            frameSizeTable[1][0] = new ReportTableRowItem(m_macPageModel.MacCounterFramesLess64Octets.Label + COLON_SEPERATOR );
            frameSizeTable[1][0].State = EObjectState.ObjectStateEditable;
            frameSizeTable[1][1] = new ReportTableRowItem(m_macPort1PageModel.MacCounterFramesLess64Octets.Count);
            frameSizeTable[1][1].State = (EObjectState)(m_macPort1PageModel.MacCounterFramesLess64Octets.DisplayState);
            frameSizeTable[1][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFramesLess64Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[1][2].State = (EObjectState)(m_macPort1PageModel.MacCounterFramesLess64Octets.DisplayState);
            frameSizeTable[1][3] = new ReportTableRowItem(m_macPort2PageModel.MacCounterFramesLess64Octets.Count);
            frameSizeTable[1][3].State = (EObjectState)(m_macPort2PageModel.MacCounterFramesLess64Octets.DisplayState);
            frameSizeTable[1][4] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFramesLess64Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[1][4].State = (EObjectState)(m_macPort2PageModel.MacCounterFramesLess64Octets.DisplayState);
            frameSizeTable[1].State = EObjectState.ObjectStateEditable;
            //Third Row
            frameSizeTable[2][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames64Octets.Label + COLON_SEPERATOR);
            frameSizeTable[2][0].State = EObjectState.ObjectStateEditable;
            frameSizeTable[2][1] = new ReportTableRowItem(m_macPort1PageModel.MacCounterFrames64Octets.Count);
            frameSizeTable[2][1].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames64Octets.DisplayState);
            frameSizeTable[2][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames64Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[2][2].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames64Octets.DisplayState);
            frameSizeTable[2][3] = new ReportTableRowItem(m_macPort2PageModel.MacCounterFrames64Octets.Count);
            frameSizeTable[2][3].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames64Octets.DisplayState);
            frameSizeTable[2][4] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames64Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[2][4].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames64Octets.DisplayState);
            frameSizeTable[2].State = EObjectState.ObjectStateEditable;
            //Fourth Row
            frameSizeTable[3][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames65to127Octets.Label + COLON_SEPERATOR);
            frameSizeTable[3][0].State = EObjectState.ObjectStateEditable;
            frameSizeTable[3][1] = new ReportTableRowItem(m_macPort1PageModel.MacCounterFrames65to127Octets.Count);
            frameSizeTable[3][1].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames65to127Octets.DisplayState);
            frameSizeTable[3][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames65to127Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[3][2].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames65to127Octets.DisplayState);
            frameSizeTable[3][3] = new ReportTableRowItem(m_macPort2PageModel.MacCounterFrames65to127Octets.Count);
            frameSizeTable[3][3].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames65to127Octets.DisplayState);
            frameSizeTable[3][4] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames65to127Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[3][4].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames65to127Octets.DisplayState);
            frameSizeTable[3].State = EObjectState.ObjectStateEditable;
            //Fifth Row
            frameSizeTable[4][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames128to255Octets.Label + COLON_SEPERATOR);
            frameSizeTable[4][0].State = EObjectState.ObjectStateEditable;
            frameSizeTable[4][1] = new ReportTableRowItem(m_macPort1PageModel.MacCounterFrames128to255Octets.Count);
            frameSizeTable[4][1].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames128to255Octets.DisplayState);
            frameSizeTable[4][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames128to255Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[4][2].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames128to255Octets.DisplayState);
            frameSizeTable[4][3] = new ReportTableRowItem(m_macPort2PageModel.MacCounterFrames128to255Octets.Count);
            frameSizeTable[4][3].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames128to255Octets.DisplayState);
            frameSizeTable[4][4] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames128to255Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[4][4].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames128to255Octets.DisplayState);
            frameSizeTable[4].State = EObjectState.ObjectStateEditable;
            //Sixth Row
            frameSizeTable[5][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames256to511Octets.Label + COLON_SEPERATOR);
            frameSizeTable[5][0].State = EObjectState.ObjectStateEditable;
            frameSizeTable[5][1] = new ReportTableRowItem(m_macPort1PageModel.MacCounterFrames256to511Octets.Count);
            frameSizeTable[5][1].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames256to511Octets.DisplayState);
            frameSizeTable[5][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames256to511Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[5][2].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames256to511Octets.DisplayState);
            frameSizeTable[5][3] = new ReportTableRowItem(m_macPort2PageModel.MacCounterFrames256to511Octets.Count);
            frameSizeTable[5][3].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames256to511Octets.DisplayState);
            frameSizeTable[5][4] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames256to511Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[5][4].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames256to511Octets.DisplayState);
            frameSizeTable[5].State = EObjectState.ObjectStateEditable;
            //Seventh Row
            frameSizeTable[6][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames512to1023Octets.Label + COLON_SEPERATOR);
            frameSizeTable[6][0].State = EObjectState.ObjectStateEditable;
            frameSizeTable[6][1] = new ReportTableRowItem(m_macPort1PageModel.MacCounterFrames512to1023Octets.Count);
            frameSizeTable[6][1].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames512to1023Octets.DisplayState);
            frameSizeTable[6][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames512to1023Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[6][2].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames512to1023Octets.DisplayState);
            frameSizeTable[6][3] = new ReportTableRowItem(m_macPort2PageModel.MacCounterFrames512to1023Octets.Count);
            frameSizeTable[6][3].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames512to1023Octets.DisplayState);
            frameSizeTable[6][4] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames512to1023Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[6][4].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames512to1023Octets.DisplayState);
            frameSizeTable[6].State = EObjectState.ObjectStateEditable;
            //Eighth Row
            frameSizeTable[7][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames1024to1518Octets.Label + COLON_SEPERATOR);
            frameSizeTable[7][0].State = EObjectState.ObjectStateEditable;
            frameSizeTable[7][1] = new ReportTableRowItem(m_macPort1PageModel.MacCounterFrames1024to1518Octets.Count);
            frameSizeTable[7][1].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames1024to1518Octets.DisplayState);
            frameSizeTable[7][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames1024to1518Octets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[7][2].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames1024to1518Octets.DisplayState);
            frameSizeTable[7][3] = new ReportTableRowItem(m_macPort2PageModel.MacCounterFrames1024to1518Octets.Count);
            frameSizeTable[7][3].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames1024to1518Octets.DisplayState);
            frameSizeTable[7][4] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames1024to1518Octets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[7][4].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames1024to1518Octets.DisplayState);
            frameSizeTable[7].State = EObjectState.ObjectStateEditable;
            //Nineth Row
            frameSizeTable[8][0] = new ReportTableRowItem(m_macPageModel.MacCounterFrames1519toMaxOctets.Label + COLON_SEPERATOR);
            frameSizeTable[8][0].State = EObjectState.ObjectStateEditable;
            frameSizeTable[8][1] = new ReportTableRowItem(m_macPort1PageModel.MacCounterFrames1519toMaxOctets.Count);
            frameSizeTable[8][1].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames1519toMaxOctets.DisplayState);
            frameSizeTable[8][2] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort1PageModel.MacCounterFrames1519toMaxOctets.Count), Convert.ToDouble(m_macPort1PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[8][2].State = (EObjectState)(m_macPort1PageModel.MacCounterFrames1519toMaxOctets.DisplayState);
            frameSizeTable[8][3] = new ReportTableRowItem(m_macPort2PageModel.MacCounterFrames1519toMaxOctets.Count);
            frameSizeTable[8][3].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames1519toMaxOctets.DisplayState);
            frameSizeTable[8][4] = new ReportTableRowItem(GetFramePercent(Convert.ToDouble(m_macPort2PageModel.MacCounterFrames1519toMaxOctets.Count), Convert.ToDouble(m_macPort2PageModel.MacCounterFramesTotalOctets.Count)));
            frameSizeTable[8][4].State = (EObjectState)(m_macPort2PageModel.MacCounterFrames1519toMaxOctets.DisplayState);
            frameSizeTable[8].State = EObjectState.ObjectStateEditable;
            //Tenth Row
            frameSizeTable[9][0] = new ReportTableRowItem(m_macPageModel.MacCounterFramesTotalOctets.Label + COLON_SEPERATOR);
            frameSizeTable[9][0].State = EObjectState.ObjectStateEditable;
            frameSizeTable[9][1] = new ReportTableRowItem(m_macPort1PageModel.MacCounterFramesTotalOctets.Count);
            frameSizeTable[9][1].State = (EObjectState)(m_macPort1PageModel.MacCounterFramesTotalOctets.DisplayState);
            frameSizeTable[9][2] = new ReportTableRowItem("."); ;
            frameSizeTable[9][2].State = EObjectState.ObjectStateEditable;
            frameSizeTable[9][3] = new ReportTableRowItem(m_macPort2PageModel.MacCounterFramesTotalOctets.Count);
            frameSizeTable[9][3].State = (EObjectState)(m_macPort2PageModel.MacCounterFramesTotalOctets.DisplayState);
            frameSizeTable[9][4] = new ReportTableRowItem();
            frameSizeTable[9][4].State = EObjectState.ObjectStateEditable;
            frameSizeTable[9].State = EObjectState.ObjectStateEditable;

            reportSection.AddComponent(frameSizeTable);
            this.AddComponent(reportSection);
        }

        /// <summary>
        /// Builds an outer section titled from the ThroughMode language table with two nested
        /// sub-sections. The first holds a 3-by-3 pause-time table (maximum and total), and the
        /// second a 4-by-3 pause-frame table (pause, abort and total frame counts).
        /// </summary>
        private void AddReportSectionFlowControl()
        {
            //Create outermost section
            ReportSection reportSection = new ReportSection(this.Services);
            reportSection.Title = this.Services.Globalization.GetString(LanguageThroughMode.ID, "ThroughMode.FlowControl");

            //Add Flow Control Pause Maximum & Total value to outremost section
            ReportSection fcPauseFramesSection = new ReportSection(this.Services);
            ReportTable fcPauseFramesTable = new ReportTable(this.Services, 3, 3, false, false);

            // The unit enum is formatted through string.Format, which prints the member name for a
            // defined value. A value with no matching member prints as its number. The header's
            // unit therefore follows the same setting that getMaxPauseTime and getTotalPauseTime
            // switch on.
            fcPauseFramesTable[0][0] = new ReportTableRowItem(string.Format("{0} ({1})", m_macPageModel.StringLoader.PauseTime, (SuiConversionEthernet.PauseTimeUnit)m_pauseTimeUnit.Value) + COLON_SEPERATOR);
            fcPauseFramesTable[0][0].State = EObjectState.ObjectStateUnapplicable;
            fcPauseFramesTable[0][1] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.ReportP1ToP2);
            fcPauseFramesTable[0][1].State = EObjectState.ObjectStateEditable;
            fcPauseFramesTable[0][2] = new ReportTableRowItem(m_macPort2PageModel.StringLoader.ReportP2ToP1);
            fcPauseFramesTable[0][2].State = EObjectState.ObjectStateEditable;
            fcPauseFramesTable[0].State = EObjectState.ObjectStateEditable;
            //Second Row
            fcPauseFramesTable[1][0] = new ReportTableRowItem(m_macPageModel.StringLoader.Maximum + COLON_SEPERATOR );
            // The text comes from the unit-dependent helper, but the state comes from
            // MaximumPauseTimeTyped.DisplayState. When the setting matches neither handled unit,
            // the cell is empty and still carries the model's state.
            fcPauseFramesTable[1][1] = new ReportTableRowItem(getMaxPauseTime(1));
            fcPauseFramesTable[1][1].State = (EObjectState)(m_macPort1PageModel.MaximumPauseTimeTyped.DisplayState);
            fcPauseFramesTable[1][2] = new ReportTableRowItem(getMaxPauseTime(2));
            fcPauseFramesTable[1][2].State = (EObjectState)(m_macPort2PageModel.MaximumPauseTimeTyped.DisplayState);
            fcPauseFramesTable[1].State = EObjectState.ObjectStateEditable;
            //Third Row
            fcPauseFramesTable[2][0] = new ReportTableRowItem(m_macPageModel.StringLoader.Total + COLON_SEPERATOR);
            // Same pairing as the maximum row, using TotalPauseTimeTyped for both the helper's
            // value and the cell state.
            fcPauseFramesTable[2][1] = new ReportTableRowItem(getTotalPauseTime(1));
            fcPauseFramesTable[2][1].State = (EObjectState)(m_macPort1PageModel.TotalPauseTimeTyped.DisplayState);
            fcPauseFramesTable[2][2] = new ReportTableRowItem(getTotalPauseTime(2));
            fcPauseFramesTable[2][2].State = (EObjectState)(m_macPort2PageModel.TotalPauseTimeTyped.DisplayState);
            fcPauseFramesTable[2].State = EObjectState.ObjectStateEditable;

            fcPauseFramesSection.AddComponent(fcPauseFramesTable);
            // The first table is attached here, so reassigning both local variables below leaves
            // it in place inside reportSection.
            reportSection.AddComponent(fcPauseFramesSection);

            //Add Flow Control Pause Frames to outremost section
            fcPauseFramesSection = new ReportSection(this.Services);
            fcPauseFramesTable = new ReportTable(this.Services, 4, 3, false, false);


            // The header row mirrors the pause-time table: the corner label is
            // ObjectStateUnapplicable and the two direction headers are editable.
            fcPauseFramesTable[0][0] = new ReportTableRowItem(m_macPageModel.StringLoader.PauseFrames);
            fcPauseFramesTable[0][0].State = EObjectState.ObjectStateUnapplicable;
            fcPauseFramesTable[0][1] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.ReportP1ToP2);
            fcPauseFramesTable[0][1].State = EObjectState.ObjectStateEditable;
            fcPauseFramesTable[0][2] = new ReportTableRowItem(m_macPort1PageModel.StringLoader.ReportP2ToP1);
            fcPauseFramesTable[0][2].State = EObjectState.ObjectStateEditable;
            fcPauseFramesTable[0].State = EObjectState.ObjectStateEditable;
            fcPauseFramesTable[1][0] = new ReportTableRowItem(m_macPageModel.StringLoader.PauseFrames + COLON_SEPERATOR);
            // Pause and abort rows read each port model's receive counters, with cell states taken
            // from the same counters, following the pattern used in the frame-count table.
            fcPauseFramesTable[1][1] = new ReportTableRowItem(m_macPort1PageModel.PauseFramesRxCount.Value);
            fcPauseFramesTable[1][1].State = (EObjectState)(m_macPort1PageModel.PauseFramesRxCount.DisplayState);
            fcPauseFramesTable[1][2] = new ReportTableRowItem(m_macPort2PageModel.PauseFramesRxCount.Value);
            fcPauseFramesTable[1][2].State = (EObjectState)(m_macPort2PageModel.PauseFramesRxCount.DisplayState);
            fcPauseFramesTable[1].State = EObjectState.ObjectStateEditable;
            //Third Row
            fcPauseFramesTable[2][0] = new ReportTableRowItem(m_macPageModel.StringLoader.AbortFrames + COLON_SEPERATOR);
            fcPauseFramesTable[2][1] = new ReportTableRowItem(m_macPort1PageModel.AbortFramesRxCount.Value);
            fcPauseFramesTable[2][1].State = (EObjectState)(m_macPort1PageModel.AbortFramesRxCount.DisplayState);
            fcPauseFramesTable[2][2] = new ReportTableRowItem(m_macPort2PageModel.AbortFramesRxCount.Value);
            fcPauseFramesTable[2][2].State = (EObjectState)(m_macPort2PageModel.AbortFramesRxCount.DisplayState);
            fcPauseFramesTable[2].State = EObjectState.ObjectStateEditable;
            //Fourth Row
            fcPauseFramesTable[3][0] = new ReportTableRowItem(m_macPageModel.StringLoader.Total + COLON_SEPERATOR);
            // This total reads TotalRxFrameCount, a property separate from the TotalRxCount used
            // in the frame-count table. It is shown as the model reports it and is not summed from
            // the two rows above.
            fcPauseFramesTable[3][1] = new ReportTableRowItem(m_macPort1PageModel.TotalRxFrameCount.Value);
            fcPauseFramesTable[3][1].State = (EObjectState)(m_macPort1PageModel.TotalRxFrameCount.DisplayState);
            fcPauseFramesTable[3][2] = new ReportTableRowItem(m_macPort2PageModel.TotalRxFrameCount.Value);

            fcPauseFramesTable[3][2].State = (EObjectState)(m_macPort2PageModel.TotalRxFrameCount.DisplayState);
            fcPauseFramesTable[3].State = EObjectState.ObjectStateEditable;

            fcPauseFramesSection.AddComponent(fcPauseFramesTable);
            reportSection.AddComponent(fcPauseFramesSection);

            // Added last, so the flow-control block follows the two tables added earlier by the
            // constructor.
            this.AddComponent(reportSection);
        }

		/// <summary>
		/// Returns a share as text, computing currentCount divided by totalCount and multiplied by
		/// 100, then appending " %". For 30 of 120, this is 0.25 times 100, which is 25, passed to
		/// a DoubleFormatter built with 2.
		/// </summary>
		private string GetFramePercent(double currentCount, double totalCount)
        {
            string temp = "";
            // A total of zero or less skips the division, and the cell gets the initial empty
            // text. Without the guard, double division by zero would produce NaN or Infinity
            // instead of throwing.
            if (totalCount > 0)
            {
                // A new formatter is made on every call. The 2 passed to it is the only format
                // setting used for every percentage in the frame-size table.
                DoubleFormatter df = new DoubleFormatter(2);
                temp = df.GetString((currentCount / totalCount) * 100) + " %";
            }

            return temp ;
        }       

		/// <summary>
		/// Returns the maximum pause time as text in the unit chosen by the setting. Port 1 reads
		/// the port 1 model, and any other port number reads the port 2 model.
		/// </summary>
		private string getMaxPauseTime(int port)
		{
			switch ((SuiConversionEthernet.PauseTimeUnit)m_pauseTimeUnit.Value)
			{
				// For quanta, the model's text for that unit is returned unchanged, with no
				// parsing.
				case SuiConversionEthernet.PauseTimeUnit.Quanta:
                    if (port == 1)
                    {
					    return m_macPort1PageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.Quanta);
                    }
                    else
                    {
                        return m_macPort2PageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.Quanta);
                    }
				// For milliseconds, the value is fetched in seconds and multiplied by 1000. For
				// example, "0.0025" seconds parses to 0.0025, and 0.0025 times 1000 gives 2.5,
				// returned as "2.5".
				case SuiConversionEthernet.PauseTimeUnit.ms:
					if( port == 1 )
					{
						double temp_1 = Convert.ToDouble( m_macPort1PageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s) );
						// Convert.ToString on the double also uses the current culture, so the
						// decimal separator in the report follows the machine's culture settings.
						return Convert.ToString(temp_1 * 1000.0) ;
					}
					else
					{
						double temp_1 = Convert.ToDouble( m_macPort2PageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s) );
						return Convert.ToString(temp_1 * 1000.0) ;
					}
				// Any other unit value yields an empty cell, while the header above still prints
				// that unit's name or number.
				default :
					return string.Empty;
			}
		}

		/// <summary>
		/// Same unit switch and port selection as getMaxPauseTime, reading TotalPauseTimeTyped
		/// instead of MaximumPauseTimeTyped. A change to one helper's unit handling needs the same
		/// change here to keep the two rows consistent.
		/// </summary>
		private string getTotalPauseTime(int port)
		{
			switch ((SuiConversionEthernet.PauseTimeUnit)m_pauseTimeUnit.Value)
			{
				case SuiConversionEthernet.PauseTimeUnit.Quanta:
					if(port == 1)
					{
						return m_macPort1PageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.Quanta);
					}
					else
					{
						return m_macPort2PageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.Quanta);
					}
				// The millisecond branch again converts from seconds. For example, a total of
				// "1.2" seconds gives 1.2 times 1000, which is 1200, returned as "1200".
				case SuiConversionEthernet.PauseTimeUnit.ms:
					if( port == 1 )
					{
						double temp_1 = Convert.ToDouble( m_macPort1PageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s) );
						return Convert.ToString(temp_1 * 1000.0) ;
					}
					else
					{
						double temp_1 = Convert.ToDouble( m_macPort2PageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s) );
						return Convert.ToString(temp_1 * 1000.0) ;
					}
				// The empty result for unhandled units matches getMaxPauseTime, so both rows go
				// blank together.
				default :
					return string.Empty;
			}
		} 

    }
}
