/*
 * Builds the sections of the 8100 instrument report, each one a Report8100Section whose
 * constructor does all of its work. A section reads values from the shared XmlDocument at an XPath
 * through a query object, then turns them into Report8100Table components with translated labels.
 * Parent sections such as the GFP overhead Tx, hardware option and high-order path sections create
 * child sections with the same document and path and attach them with AddComponent, so the whole
 * report tree is built once during construction. Each data row takes its State from the query
 * object's GetMemberState for a named member. Labels come from the Sonet, Presentation and
 * Application translators by resource key, except in the hardware option sections, which use
 * literal English text.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Presentation;
using System.Text;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Kernos.Globalization;
using System.Xml;
using Ralsanex.Kernos.Shell.Configuration;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.SonetSdh.Protocol;
using Ralsanex.Protocol.Shell.Status;
using Ralsanex.Kernos.Shell.ErrorHandling;
using Ralsanex.Protocol.Design.Protocol;
using Ralsanex.Kernos.Common;
using Ralsanex.Protocol.Services.Test;
using Ralsanex.Protocol.Services.Stimulus;

using ePointerIndication = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPointerIndication;
using eAlarmType = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.AlarmType;
using eErrorType = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ErrorType;
using eDirection = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.TableViewCommands.EDirection;
using Ralsanex.Protocol.Services.Table;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Receive-side GFP type header section: one Item/Value table whose values and row states all
    /// come from a single QueryGfpOhStatisticRx for the given frame.
    /// </summary>
    public class ReportSectionGfpOhRxTypeHeader : Report8100Section
    {
        /// <summary>
        /// frame is passed unchanged to QueryGfpOhStatisticRx to pick which frame kind is read.
        /// xPath goes both to the base section and to the query, so the table describes exactly the
        /// node the section was built for.
        /// </summary>
        public ReportSectionGfpOhRxTypeHeader(System.Xml.XmlDocument inputData, string xPath, string frame)
            : base(inputData, xPath)
        {
            this.Title = TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Oh.TypeHeader");

            // The Presentation translator supplies only the two column headings; every row label
            // uses the Sonet translator.
            Translator trans = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            // Every value cell and every row state below is read from this one query object, so
            // all rows share the same path and frame.
            QueryGfpOhStatisticRx statInfo = new QueryGfpOhStatisticRx(inputData, xPath, frame);

            // The table is six rows by two columns: row 0 holds the headings and rows 1 to 5 hold
            // PTI, PFI, EXI, UPI and THEC. The row count must match the highest row index written
            // below, so adding a field means raising it too.
            Report8100Table ohTable = new Report8100Table(6, 2, false, true);
            ohTable[0][0] = new Report8100TableRowItem(trans.GetString("Protocol.Common.Item"));
            ohTable[0][1] = new Report8100TableRowItem(trans.GetString("Protocol.Common.Value"));

            // PTI
            ohTable[1][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Oh.Pti"));
            // The query value is passed to ConvertBase with BaseDecimal as the source, BaseBinary
            // as the target and Binary3Length as the width. PFI and EXI follow the same pattern
            // with Binary1Length and Binary4Length.
            ohTable[1][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(statInfo.Pti, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary3Length));
            // Row state is looked up by member name, so "OhPti" has to match the name the query
            // object knows. The label, the value and the state of one field all share the same row
            // index.
            ohTable[1].State = statInfo.GetMemberState("OhPti");

            // PFI
            ohTable[2][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Oh.Pfi"));
            ohTable[2][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(statInfo.Pfi, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary1Length));
            ohTable[2].State = statInfo.GetMemberState("OhPfi");

            // EXI
            ohTable[3][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Exi"));
            ohTable[3][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(statInfo.Exi, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary4Length));
            ohTable[3].State = statInfo.GetMemberState("OhExi");

            // UPI
            ohTable[4][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Upi"));
            // UPI is the only row that uses the Binary4x2Length width and passes
            // ReportStringFormat.Binary4x2 to the row item. The transmit type header further down
            // shows UPI with Binary8Length and no format argument, so the two directions render
            // this field differently.
            ohTable[4][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(statInfo.Upi, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary4x2Length), Report8100ComponentText.ReportStringFormat.Binary4x2);
            ohTable[4].State = statInfo.GetMemberState("OhUpi");

            // THEC
            ohTable[5][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Oh.Thec"));
            // THEC is the only field in this table converted to BaseHexadecimal, using
            // Hexadecimal4Length as the width.
            ohTable[5][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(statInfo.THec, SuiConversion.BaseDecimal, SuiConversion.BaseHexadecimal, StringManipulations.Hexadecimal4Length));
            ohTable[5].State = statInfo.GetMemberState("OhTHec");

            // The table is attached only after every row is filled, and it is the section's only
            // component.
            this.AddComponent(ohTable);
        }
    }

    /// <summary>
    /// Transmit-side GFP overhead section with no table of its own. It holds two containers, one
    /// for client data frames and one for client management frames, and each container holds a type
    /// header and an extension header.
    /// </summary>
    public class ReportSectionGfpOhTx : Report8100Section
    {
        public ReportSectionGfpOhTx(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            // Unlike its children, this section takes its title from the Application translator.
            this.Title = TranslatorManager.GetTranslatorManager().ApplicationTranslator.GetString("Application8100.Title.GFPOHTx");

            // The container's heading is its translated string argument. Child sections are added
            // to the container rather than directly to this section.
            Report8100SectionContainer datareportSectionContainer = new Report8100SectionContainer(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.ClientDataFrames"));
            // Children get this.XPath, the path exposed by the base section, rather than the raw
            // xPath argument. The frame value "data" is what the child passes on to
            // QueryGfpChannelOhInjection.
            ReportSectionGfpOhTxTypeHeader datatypeHeader = new ReportSectionGfpOhTxTypeHeader(inputData, this.XPath, "data");
            datareportSectionContainer.AddReportSection(datatypeHeader);

            ReportSectionGfpOhTxExtensionHeader dataextHeader = new ReportSectionGfpOhTxExtensionHeader(inputData, this.XPath, "data");
            datareportSectionContainer.AddReportSection(dataextHeader);

            // The data container is attached before the management container, which fixes the
            // order of the two groups within this section.
            this.AddComponent(datareportSectionContainer);

            // This repeats the data-frame build with the frame value "mgt", so both containers
            // hold the same two header kinds read for different frames.
            Report8100SectionContainer mgtreportSectionContainer = new Report8100SectionContainer(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.ClientManagementFrames"));
            ReportSectionGfpOhTxTypeHeader mgttypeHeader = new ReportSectionGfpOhTxTypeHeader(inputData, this.XPath, "mgt");
            mgtreportSectionContainer.AddReportSection(mgttypeHeader);

            ReportSectionGfpOhTxExtensionHeader mgtextHeader = new ReportSectionGfpOhTxExtensionHeader(inputData, this.XPath, "mgt");
            mgtreportSectionContainer.AddReportSection(mgtextHeader);

            this.AddComponent(mgtreportSectionContainer);
        }
    }

    /// <summary>
    /// Transmit-side GFP extension header: a three-row Item/Value table holding CID and spare, both
    /// read from QueryGfpChannelOhInjection for the given frame.
    /// </summary>
    public class ReportSectionGfpOhTxExtensionHeader : Report8100Section
    {
        public ReportSectionGfpOhTxExtensionHeader(System.Xml.XmlDocument inputData, string xPath, string frame)
            : base(inputData, xPath)
        {
            this.Title = TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Oh.ExtensionHeader");

            Translator trans = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            // This uses the injection query, not the Rx statistics query, so it shows configured
            // transmit values rather than received ones.
            QueryGfpChannelOhInjection injInfo = new QueryGfpChannelOhInjection(inputData, xPath, frame);

            // Row 0 holds the headings, and rows 1 and 2 hold CID and SPARE.
            Report8100Table ohTable = new Report8100Table(3, 2, false, true);
            ohTable[0][0] = new Report8100TableRowItem(trans.GetString("Protocol.Common.Item"));
            ohTable[0][1] = new Report8100TableRowItem(trans.GetString("Protocol.Common.Value"));

            // CID
            ohTable[1][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Cid"));
            // CID is converted from BaseDecimal to BaseBinary using the Binary8Length width. SPARE
            // below uses the same width.
            ohTable[1][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(injInfo.Cid, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary8Length));
            ohTable[1].State = injInfo.GetMemberState("OhCid");

            // SPARE
            ohTable[2][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Oh.Spare"));
            ohTable[2][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(injInfo.Spare, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary8Length));
            ohTable[2].State = injInfo.GetMemberState("OhSpare");

            // The table is this section's only component.
            this.AddComponent(ohTable);
        }
    }

    /// <summary>
    /// Transmit-side GFP type header: the same layout as the receive type header but fed from
    /// QueryGfpChannelOhInjection, and without a THEC row.
    /// </summary>
    public class ReportSectionGfpOhTxTypeHeader : Report8100Section
    {
        public ReportSectionGfpOhTxTypeHeader(System.Xml.XmlDocument inputData, string xPath, string frame)
            : base(inputData, xPath)
        {
            this.Title = TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Oh.TypeHeader");

            Translator trans = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            QueryGfpChannelOhInjection injInfo = new QueryGfpChannelOhInjection(inputData, xPath, frame);

            // Five rows instead of six, because this direction has no THEC row; row 0 still holds
            // the headings.
            Report8100Table ohTable = new Report8100Table(5, 2, false, true);
            ohTable[0][0] = new Report8100TableRowItem(trans.GetString("Protocol.Common.Item"));
            ohTable[0][1] = new Report8100TableRowItem(trans.GetString("Protocol.Common.Value"));

            // PTI
            ohTable[1][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Oh.Pti"));
            ohTable[1][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(injInfo.Pti, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary3Length));
            ohTable[1].State = injInfo.GetMemberState("OhPti");

            // PFI
            ohTable[2][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Oh.Pfi"));
            ohTable[2][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(injInfo.Pfi, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary1Length));
            ohTable[2].State = injInfo.GetMemberState("OhPfi");

            // EXI
            ohTable[3][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Exi"));
            ohTable[3][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(injInfo.Exi, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary4Length));
            ohTable[3].State = injInfo.GetMemberState("OhExi");

            // UPI
            ohTable[4][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Gfp.Upi"));
            // Here UPI uses Binary8Length and no ReportStringFormat, unlike the receive-side UPI
            // row.
            ohTable[4][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(injInfo.Upi, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary8Length));
            ohTable[4].State = injInfo.GetMemberState("OhUpi");

            this.AddComponent(ohTable);
        }
    }

    /// <summary>
    /// Top-level module information section that composes an FTB module table and a hardware
    /// options subtree; none of its own content is read from inputData.
    /// </summary>
    public class ReportSectionHardwareOption : Report8100Section
    {
        /// <summary>
        /// The three-argument base constructor takes a literal title instead of a translated one.
        /// </summary>
        public ReportSectionHardwareOption(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath, "Module Information")
        {
            // Both children receive this.XPath and the same document. They are created first and
            // added afterwards, and the order of the AddComponent calls places the FTB part before
            // the hardware part.
            ReportSectionHardwareOptionFtb reportSectionHardwareOptionFtb = new ReportSectionHardwareOptionFtb(inputData, this.XPath);
            ReportSectionHardwareOptionHw reportSectionHardwareOptionHw = new ReportSectionHardwareOptionHw(inputData, this.XPath);

            this.AddComponent(reportSectionHardwareOptionFtb);
            this.AddComponent(reportSectionHardwareOptionHw);
        }
    }

    /// <summary>
    /// Leaf section with one table describing the FTB module.
    /// </summary>
    public class ReportSectionHardwareOptionFtb : Report8100Section
    {
        public ReportSectionHardwareOptionFtb(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath, "FTB Module")
        {
            // The table is two rows by three columns: row 0 holds the three column headings and
            // row 1 holds the single module entry.
            Report8100Table reportSectionhardwareOptionFtbTable = new Report8100Table(2, 3, false, true);
            reportSectionhardwareOptionFtbTable[0][0] = new Report8100TableRowItem("Module Identification ");
            reportSectionhardwareOptionFtbTable[0][1] = new Report8100TableRowItem("Module Serial Number");
            reportSectionhardwareOptionFtbTable[0][2] = new Report8100TableRowItem("Module Calibration Date ");
            // The module identification is the literal "FTB 1", and the serial number and
            // calibration date cells are empty strings, so nothing in this table depends on
            // inputData.
            reportSectionhardwareOptionFtbTable[1][0] = new Report8100TableRowItem("FTB 1");
            reportSectionhardwareOptionFtbTable[1][1] = new Report8100TableRowItem("");
            reportSectionhardwareOptionFtbTable[1][2] = new Report8100TableRowItem("");

            this.AddComponent(reportSectionhardwareOptionFtbTable);

        }
    }

    /// <summary>
    /// Groups two SFP subsections under the "Hardware Options" title.
    /// </summary>
    public class ReportSectionHardwareOptionHw : Report8100Section
    {
        public ReportSectionHardwareOptionHw(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath, "Hardware Options")
        {
            // Each SFP section differs only in its name argument, which becomes its title. Both
            // receive the same this.XPath, so any data they read would come from the same node.
            ReportSectionHardwareOptionSfp reportSectionHardwareOptionSfp1 = new ReportSectionHardwareOptionSfp(inputData, this.XPath, "SFP 1");
            ReportSectionHardwareOptionSfp reportSectionHardwareOptionSfp2 = new ReportSectionHardwareOptionSfp(inputData, this.XPath, "SFP 2");

            this.AddComponent(reportSectionHardwareOptionSfp1);
            this.AddComponent(reportSectionHardwareOptionSfp2);
        }
    }

    /// <summary>
    /// One SFP entry, made of an identification section followed by a description section.
    /// </summary>
    public class ReportSectionHardwareOptionSfp : Report8100Section
    {
        /// <summary>
        /// name is passed straight to the base as the section title, which is how "SFP 1" and "SFP
        /// 2" are told apart.
        /// </summary>
        public ReportSectionHardwareOptionSfp(System.Xml.XmlDocument inputData, string xPath, string name)
            : base(inputData, xPath, name)
        {
            ReportSectionHardwareOptionSfpId reportSectionHardwareOptionSfpId = new ReportSectionHardwareOptionSfpId(inputData, this.XPath);
            ReportSectionHardwareOptionSfpDescription reportSectionHardwareOptionSfpDescription = new ReportSectionHardwareOptionSfpDescription(inputData, this.XPath);

            // Identification is added before description, and the order of these calls sets their
            // sequence within the section.
            this.AddComponent(reportSectionHardwareOptionSfpId);
            this.AddComponent(reportSectionHardwareOptionSfpDescription);
        }
    }

    /// <summary>
    /// Leaf section listing SFP device properties as label and value pairs.
    /// </summary>
    public class ReportSectionHardwareOptionSfpDescription : Report8100Section
    {
        public ReportSectionHardwareOptionSfpDescription(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath, "Device Description")
        {
            // These tables are built with (true, false) for the flags, whereas the data tables
            // above use (false, true). There is no heading row here: column 0 holds the labels and
            // column 1 the values on all five rows.
            Report8100Table reportSectionhardwareOptionSfpTable = new Report8100Table(5, 2, true, false);
            reportSectionhardwareOptionSfpTable[0][0] = new Report8100TableRowItem("Connector Type: ");
            reportSectionhardwareOptionSfpTable[1][0] = new Report8100TableRowItem("Speed");
            reportSectionhardwareOptionSfpTable[2][0] = new Report8100TableRowItem("Type");
            reportSectionhardwareOptionSfpTable[3][0] = new Report8100TableRowItem("Wavelength");
            reportSectionhardwareOptionSfpTable[4][0] = new Report8100TableRowItem("Mode");
            // Connector type and speed are fixed literals; the type, wavelength and mode cells are
            // empty strings.
            reportSectionhardwareOptionSfpTable[0][1] = new Report8100TableRowItem("SC");
            reportSectionhardwareOptionSfpTable[1][1] = new Report8100TableRowItem("1GbE");
            reportSectionhardwareOptionSfpTable[2][1] = new Report8100TableRowItem("");
            reportSectionhardwareOptionSfpTable[3][1] = new Report8100TableRowItem("");
            reportSectionhardwareOptionSfpTable[4][1] = new Report8100TableRowItem("");

            this.AddComponent(reportSectionhardwareOptionSfpTable);
        }
    }

    /// <summary>
    /// Leaf section listing SFP identification fields in the same label and value layout as the
    /// description section.
    /// </summary>
    public class ReportSectionHardwareOptionSfpId : Report8100Section
    {
        public ReportSectionHardwareOptionSfpId(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath, "Device Identification")
        {
            Report8100Table reportSectionhardwareOptionSfpTable = new Report8100Table(5, 2, true, false);
            reportSectionhardwareOptionSfpTable[0][0] = new Report8100TableRowItem("Vendor Name");
            reportSectionhardwareOptionSfpTable[1][0] = new Report8100TableRowItem("Part Number");
            reportSectionhardwareOptionSfpTable[2][0] = new Report8100TableRowItem("Serial Number");
            reportSectionhardwareOptionSfpTable[3][0] = new Report8100TableRowItem("Revision Number ");
            reportSectionhardwareOptionSfpTable[4][0] = new Report8100TableRowItem("Module Id & Port Name");
            // The vendor name cell is a fixed literal, and the other four value cells are empty
            // strings, so this table does not depend on inputData.
            reportSectionhardwareOptionSfpTable[0][1] = new Report8100TableRowItem("BOB Inc.");
            reportSectionhardwareOptionSfpTable[1][1] = new Report8100TableRowItem("");
            reportSectionhardwareOptionSfpTable[2][1] = new Report8100TableRowItem("");
            reportSectionhardwareOptionSfpTable[3][1] = new Report8100TableRowItem("");
            reportSectionhardwareOptionSfpTable[4][1] = new Report8100TableRowItem("");

            this.AddComponent(reportSectionhardwareOptionSfpTable);
        }
    }

    /// <summary>
    /// Receive-side high-order path section. It picks an SDH or SONET title and holds three child
    /// sections for errors, alarms and trace data.
    /// </summary>
    public class ReportSectionHighOrderPathRx : Report8100Section
    {
        public ReportSectionHighOrderPathRx(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            // The Application translator supplies only the title here; the children use their own
            // translators.
            Translator app = TranslatorManager.GetTranslatorManager().ApplicationTranslator;

            // Determine if the XPath refers to an SDH HOP Rx.  If so, setup the title string accordingly
            if (DataPathBuilder.IsSdhNode(xPath))
            {
                // IsSdhNode is tested on the raw xPath argument, while the child sections test
                // IsSdh on this.XPath.
                this.Title = app.GetString("Application8100.Title.SDHNode.HOPRx");
            }
            else
            {
                this.Title = app.GetString("Application8100.Title.SONETNode.HOPRx");
            }

            // Children are constructed in the order injection, alarms, errors, but added in the
            // order errors, alarms, injection. The AddComponent calls, not the construction order,
            // decide the sequence handed to this section.
            ReportSectionHighOrderPathRxInjection reportSectionHighOrderPathRxInjection = new ReportSectionHighOrderPathRxInjection(inputData, this.XPath);
            ReportSectionHighOrderPathRxStatisticAlarms reportSectionHighOrderPathRxStatisticAlarms = new ReportSectionHighOrderPathRxStatisticAlarms(inputData, this.XPath);
            ReportSectionHighOrderPathRxStatisticErrors reportSectionHighOrderPathRxStatisticErrors = new ReportSectionHighOrderPathRxStatisticErrors(inputData, this.XPath);

            this.AddComponent(reportSectionHighOrderPathRxStatisticErrors);
            this.AddComponent(reportSectionHighOrderPathRxStatisticAlarms);
            this.AddComponent(reportSectionHighOrderPathRxInjection);
        }
    }

    /// <summary>
    /// Receive-side J1 trace section that puts the received trace beside the expected trace
    /// settings and the TIM monitoring flag in one Item/Value table.
    /// </summary>
    public class ReportSectionHighOrderPathRxInjection : Report8100Section
    {
        public ReportSectionHighOrderPathRxInjection(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator pres = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Translator sonet = TranslatorManager.GetTranslatorManager().SonetTranslator;

            this.Title = sonet.GetString("SonetSdh.Trace.J1Trace");

            // Two queries on the same path: the statistics query supplies the received message and
            // its format, and the injection query supplies the expected format, the expected
            // message and the monitoring flag.
            QueryHopStatisticRx statInfo = new QueryHopStatisticRx(inputData, xPath);
            QueryHopInjectionRx injInfo = new QueryHopInjectionRx(inputData, xPath);

            // Row 0 holds the headings, and rows 1 to 4 hold the received message, expected
            // format, expected message and monitoring check box.
            Report8100Table hoptable = new Report8100Table(5, 2, false, true);
            hoptable[0][0] = new Report8100TableRowItem(pres.GetString("Protocol.Common.Item"));
            hoptable[0][1] = new Report8100TableRowItem(pres.GetString("Protocol.Common.Value"));

            // Received trace message
            string recvmessage = string.Empty;
            // The layout depends on the received trace format. The 16-byte case formats with
            // TraceFormat16 and puts one space in front of the trace text, while the 64-byte case
            // formats the trace as is with TraceFormat64. Any other value leaves recvmessage
            // empty, and the row is still written.
            switch (statInfo.TraceFormat)
            {
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat.TraceFormat16Byte:
                    recvmessage = string.Format(new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format16), "{0}", " " + statInfo.Trace);
                    break;
                case Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat.TraceFormat64Byte:
                    recvmessage = string.Format(new TraceFormatInfo(TraceFormatInfo.TraceFormat.Format64), "{0}", statInfo.Trace);
                    break;
            }
            hoptable[1][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Trace.ReceivedMessage"));
            hoptable[1][1] = new Report8100TableRowItem(recvmessage);
            // The state comes from member "Trace" of the statistics query, not the injection
            // query.
            hoptable[1].State = statInfo.GetMemberState("Trace");

            // Expected format
            string expFormat = StringManipulations.GetStringFromEnumValue(injInfo.ExpectedTraceFormat.GetType(), (long)injInfo.ExpectedTraceFormat, sonet, "SonetSdh.Trace.Formats");
            hoptable[2][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Trace.ExpectedFormat"));
            hoptable[2][1] = new Report8100TableRowItem(expFormat);
            hoptable[2].State = injInfo.GetMemberState("ExpectedTraceFormat");

            // Expected message
            hoptable[3][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString("SonetSdh.Trace.ExpectedMessage"));
            // The expected trace is fetched for the configured expected format, so the message
            // shown always matches the format shown in row 2.
            hoptable[3][1] = new Report8100TableRowItem(injInfo.GetExpectedTrace(injInfo.ExpectedTraceFormat));

            // The row state follows the same format choice: member "ExpectedTrace16" for the
            // 16-byte format and "ExpectedTrace64" for every other value.
            if (injInfo.ExpectedTraceFormat == ETraceFormat.TraceFormat16Byte)
            {
                hoptable[3].State = injInfo.GetMemberState("ExpectedTrace16");
            }
            else
            {
                hoptable[3].State = injInfo.GetMemberState("ExpectedTrace64");
            }

            // Only the label key depends on the network type: an SDH path uses
            // "SonetSdh.Trace.EnableTimp", and anything else uses
            // "SonetSdh.Trace.Sonet.EnableTimp".
            string id = string.Empty;
            if (DataPathBuilder.IsSdh(this.XPath))
            {
                id = "SonetSdh.Trace.EnableTimp";
            }
            else
            {
                id = "SonetSdh.Trace.Sonet.EnableTimp";
            }

            hoptable[4][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(id));
            // The value cell is a check box item built from TimMonitoringStatus instead of text.
            hoptable[4][1] = new Report8100TableRowCheckBoxItem(injInfo.TimMonitoringStatus);
            hoptable[4].State = injInfo.GetMemberState("TimMonitoringStatus");

            this.AddComponent(hoptable);
        }
    }

    /// <summary>
    /// Receive-side high-order path alarm table. Each row holds a translated alarm name, an LED for
    /// its history state and its alarmed seconds, all read from QueryHopStatisticRx.
    /// </summary>
    public class ReportSectionHighOrderPathRxStatisticAlarms : Report8100Section
    {
        public ReportSectionHighOrderPathRxStatisticAlarms(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator pres = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Translator sonet = TranslatorManager.GetTranslatorManager().SonetTranslator;

            this.Title = pres.GetString("Protocol.Statistics.AlarmAnalysis");

            QueryHopStatisticRx statInfo = new QueryHopStatisticRx(inputData, xPath);

            // There are twelve rows, one heading row plus eleven alarms, and three columns: name,
            // history LED and seconds.
            Report8100Table hoptable = new Report8100Table(12, 3, false, true);
            hoptable[0][0] = new Report8100TableRowItem(pres.GetString("Protocol.Common.Alarm"));
            hoptable[0][1] = new Report8100TableRowItem(pres.GetString("Protocol.Statistics.H"));
            hoptable[0][2] = new Report8100TableRowItem(pres.GetString("Protocol.Statistics.Seconds"));

            // This builds the resource key prefix for the alarm labels. Each row appends the
            // alarm's enum name, so the SDH and SONET label sets differ only in this prefix.
            StringBuilder baseId = new StringBuilder("SonetSdh.Alarms.Hop.");

            // For a SONET path the prefix becomes "SonetSdh.Alarms.Hop.Sonet.", so the AIS label
            // key is "SonetSdh.Alarms.Hop.Sonet.PathAlarmTypeAis"; for SDH it is
            // "SonetSdh.Alarms.Hop.PathAlarmTypeAis".
            if (!DataPathBuilder.IsSdh(this.XPath))
            {
                baseId.Append("Sonet.");
            }

            // AIS
            IAlarm alarm1 = statInfo.GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType.PathAlarmTypeAis);
            hoptable[1][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathAlarmTypeAis"));
            // The LED item takes the alarm's HistoryState, and the seconds column uses
            // AlarmedSeconds.ToString() with no custom format.
            hoptable[1][1] = new Report8100TableRowLedItem(alarm1.HistoryState);
            hoptable[1][2] = new Report8100TableRowItem(alarm1.AlarmedSeconds.ToString());
            hoptable[1].State = statInfo.GetMemberState("AlarmAis");

            // LOP
            IAlarm alarm2 = statInfo.GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType.PathAlarmTypeLop);
            hoptable[2][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathAlarmTypeLop"));
            hoptable[2][1] = new Report8100TableRowLedItem(alarm2.HistoryState);
            hoptable[2][2] = new Report8100TableRowItem(alarm2.AlarmedSeconds.ToString());
            hoptable[2].State = statInfo.GetMemberState("AlarmLop");

            // LOM
            IAlarm alarm3 = statInfo.GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType.PathAlarmTypeLom);
            hoptable[3][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathAlarmTypeLom"));
            hoptable[3][1] = new Report8100TableRowLedItem(alarm3.HistoryState);
            hoptable[3][2] = new Report8100TableRowItem(alarm3.AlarmedSeconds.ToString());
            hoptable[3].State = statInfo.GetMemberState("AlarmLom");

            // RDI
            IAlarm alarm4 = statInfo.GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType.PathAlarmTypeRdi);
            hoptable[4][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathAlarmTypeRdi"));
            hoptable[4][1] = new Report8100TableRowLedItem(alarm4.HistoryState);
            hoptable[4][2] = new Report8100TableRowItem(alarm4.AlarmedSeconds.ToString());
            hoptable[4].State = statInfo.GetMemberState("AlarmRdi");

            // TIM
            IAlarm alarm5 = statInfo.GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType.PathAlarmTypeTim);
            hoptable[5][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathAlarmTypeTim"));
            hoptable[5][1] = new Report8100TableRowLedItem(alarm5.HistoryState);
            hoptable[5][2] = new Report8100TableRowItem(alarm5.AlarmedSeconds.ToString());
            hoptable[5].State = statInfo.GetMemberState("AlarmTim");

            // PLM
            IAlarm alarm6 = statInfo.GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType.PathAlarmTypePlm);
            hoptable[6][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathAlarmTypePlm"));
            hoptable[6][1] = new Report8100TableRowLedItem(alarm6.HistoryState);
            hoptable[6][2] = new Report8100TableRowItem(alarm6.AlarmedSeconds.ToString());
            hoptable[6].State = statInfo.GetMemberState("AlarmPlm");

            // UNEQ
            IAlarm alarm7 = statInfo.GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType.PathAlarmTypeUneq);
            hoptable[7][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathAlarmTypeUneq"));
            hoptable[7][1] = new Report8100TableRowLedItem(alarm7.HistoryState);
            hoptable[7][2] = new Report8100TableRowItem(alarm7.AlarmedSeconds.ToString());
            hoptable[7].State = statInfo.GetMemberState("AlarmUneq");

            // PDI
            IAlarm alarm8 = statInfo.GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType.PathAlarmTypePdi);
            hoptable[8][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathAlarmTypePdi"));
            hoptable[8][1] = new Report8100TableRowLedItem(alarm8.HistoryState);
            hoptable[8][2] = new Report8100TableRowItem(alarm8.AlarmedSeconds.ToString());
            hoptable[8].State = statInfo.GetMemberState("AlarmPdi");

            // PSD
            IAlarm alarm9 = statInfo.GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType.PathAlarmTypeErdiPsd);
            hoptable[9][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathAlarmTypeErdiPsd"));
            hoptable[9][1] = new Report8100TableRowLedItem(alarm9.HistoryState);
            hoptable[9][2] = new Report8100TableRowItem(alarm9.AlarmedSeconds.ToString());
            hoptable[9].State = statInfo.GetMemberState("AlarmErdiPsd");

            // PCD
            IAlarm alarm10 = statInfo.GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType.PathAlarmTypeErdiPcd);
            hoptable[10][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathAlarmTypeErdiPcd"));
            hoptable[10][1] = new Report8100TableRowLedItem(alarm10.HistoryState);
            hoptable[10][2] = new Report8100TableRowItem(alarm10.AlarmedSeconds.ToString());
            hoptable[10].State = statInfo.GetMemberState("AlarmErdiPcd");

            // PPD
            IAlarm alarm11 = statInfo.GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType.PathAlarmTypeErdiPpd);
            hoptable[11][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathAlarmTypeErdiPpd"));
            hoptable[11][1] = new Report8100TableRowLedItem(alarm11.HistoryState);
            hoptable[11][2] = new Report8100TableRowItem(alarm11.AlarmedSeconds.ToString());
            hoptable[11].State = statInfo.GetMemberState("AlarmErdiPpd");

            // The table is added once all eleven alarm rows are set.
            this.AddComponent(hoptable);
        }
    }

    /// <summary>
    /// Receive-side high-order path error table for B3 and REI. Each row shows a history LED,
    /// errored seconds, a formatted count and an exponential rate.
    /// </summary>
    public class ReportSectionHighOrderPathRxStatisticErrors : Report8100Section
    {
        public ReportSectionHighOrderPathRxStatisticErrors(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator pres = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Translator sonet = TranslatorManager.GetTranslatorManager().SonetTranslator;

            this.Title = pres.GetString("Protocol.Statistics.ErrorAnalysis");

            QueryHopStatisticRx statInfo = new QueryHopStatisticRx(inputData, xPath);

            // Three rows, one heading row plus B3 and REI, by five columns: name, history,
            // seconds, count and rate.
            Report8100Table hoptable = new Report8100Table(3, 5, false, true);
            // The first heading uses the "Protocol.Common.Alarm" key even though the rows list
            // errors.
            hoptable[0][0] = new Report8100TableRowItem(pres.GetString("Protocol.Common.Alarm"));
            hoptable[0][1] = new Report8100TableRowItem(pres.GetString("Protocol.Statistics.H"));
            hoptable[0][2] = new Report8100TableRowItem(pres.GetString("Protocol.Statistics.Seconds"));
            hoptable[0][3] = new Report8100TableRowItem(pres.GetString("Protocol.Statistics.Count"));
            hoptable[0][4] = new Report8100TableRowItem(pres.GetString("Protocol.Common.Rate"));

            // This key prefix works like the alarm table's, with "Sonet." inserted for SONET
            // paths. A SONET B3 label, for example, resolves to
            // "SonetSdh.Errors.Hop.Sonet.PathErrorTypeB3".
            StringBuilder baseId = new StringBuilder("SonetSdh.Errors.Hop.");

            if (!DataPathBuilder.IsSdh(this.XPath))
            {
                baseId.Append("Sonet.");
            }

            // B3
            IError error1 = statInfo.GetError(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType.PathErrorTypeB3);
            hoptable[1][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathErrorTypeB3"));
            hoptable[1][1] = new Report8100TableRowLedItem(error1.HistoryState);
            // The seconds column for errors reads ErroredSeconds rather than AlarmedSeconds.
            hoptable[1][2] = new Report8100TableRowItem(error1.ErroredSeconds.ToString());
            // The count goes through a CountFormatInfo built on the Presentation translator, so
            // its display is decided by that format provider rather than by a plain ToString.
            hoptable[1][3] = new Report8100TableRowItem(string.Format(new CountFormatInfo(pres), "{0}", error1.Count));
            // The rate is rendered with the ExponentialFormatRx format string.
            hoptable[1][4] = new Report8100TableRowItem(error1.Rate.ToString(StringManipulations.ExponentialFormatRx));
            hoptable[1].State = statInfo.GetMemberState("ErrorB3");

            // REI
            IError error2 = statInfo.GetError(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType.PathErrorTypeRei);
            hoptable[2][0] = new Report8100TableRowItem(TranslatorManager.GetTranslatorManager().SonetTranslator.GetString(baseId.ToString() + "PathErrorTypeRei"));
            hoptable[2][1] = new Report8100TableRowLedItem(error2.HistoryState);
            hoptable[2][2] = new Report8100TableRowItem(error2.ErroredSeconds.ToString());
            hoptable[2][3] = new Report8100TableRowItem(string.Format(new CountFormatInfo(pres), "{0}", error2.Count));
            hoptable[2][4] = new Report8100TableRowItem(error2.Rate.ToString(StringManipulations.ExponentialFormatRx));
            hoptable[2].State = statInfo.GetMemberState("ErrorRei");

            this.AddComponent(hoptable);
        }
    }

    /// <summary>
    /// Transmit-side high-order path section that picks an SDH or SONET title and holds three
    /// injection child sections.
    /// </summary>
    public class ReportSectionHighOrderPathTx : Report8100Section
    {
        public ReportSectionHighOrderPathTx(System.Xml.XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator app = TranslatorManager.GetTranslatorManager().ApplicationTranslator;

            // As on the receive side, the title test uses IsSdhNode on the raw xPath argument.
            if (DataPathBuilder.IsSdhNode(xPath))
            {
                this.Title = app.GetString("Application8100.Title.SDHNode.HOPTx");
            }
            else
            {
                this.Title = app.GetString("Application8100.Title.SONETNode.HOPTx");
            }

            // All three children get this.XPath and the same document.
            ReportSectionHighOrderPathTxInjection reportSectionHighOrderPathTxInjection = new ReportSectionHighOrderPathTxInjection(inputData, this.XPath);
            ReportSectionHighOrderPathTxInjectionAlarms reportSectionHighOrderPathTxInjectionAlarms = new ReportSectionHighOrderPathTxInjectionAlarms(inputData, this.XPath);
            ReportSectionHighOrderPathTxInjectionErrors reportSectionHighOrderPathTxInjectionErrors = new ReportSectionHighOrderPathTxInjectionErrors(inputData, this.XPath);

            // They are added as alarms, errors, then injection, which differs from the order in
            // which they were constructed.
            this.AddComponent(reportSectionHighOrderPathTxInjectionAlarms);
            this.AddComponent(reportSectionHighOrderPathTxInjectionErrors);
            this.AddComponent(reportSectionHighOrderPathTxInjection);
        }
    }
}
