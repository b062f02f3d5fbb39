using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Design.Report
{
	/// <summary>
	/// CompactReportDocument represents a compact report (includes Run and Summary Reports).
	/// It's a composite of <see cref="ReportComposite"/> objects forming a composite pattern implementation of a compact-report that
	/// can contain one or more reports like run report, summary report, step report, or other parent objects or component objects.
	/// </summary>
	public class CompactReportDocument : ReportComposite
	{

		/// <summary>
		/// Three-space indent put in front of each job-information field caption so it sits under
		/// the "Job Information" heading.
		/// </summary>
		private const String BLANK_SPACE  = "   ";
		private const Char COLON_SEPARTR = ':';
		#region Fields

		/// <summary>
		/// Holds the last document GenerateUnFormattedCompactReport built; Dispose sets it to null.
		/// </summary>
		private XmlDocument m_outputDocument;

        // Report Field Components
        private readonly ReportLine m_header;
        private readonly ReportLine m_title;
        private readonly ReportLine m_reportName;
        private readonly ReportLine m_reportDate;
        private readonly ReportLine m_reportFileName;
       
        // Report Job Information and it's components
        private readonly ReportLine m_reportJobInfo;
        private readonly ReportLine m_reportJobID;
        private readonly ReportLine m_reportCircuitID;
        private readonly ReportLine m_reportContractorName;
        private readonly ReportLine m_reportCustomerName;
        private readonly ReportLine m_reportOperatorID;
        private readonly ReportLine m_reportComment;
        /// <summary>
        /// The only component that is created in its field declaration and not in the constructor,
        /// and it keeps its element name "LOGO".
        /// </summary>
        private readonly ReportComponentLogo m_logo = new ReportComponentLogo("LOGO");
		
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
        /// <param name="servicesProvider">An ICommonServicesProvider</param>
		public CompactReportDocument(Presentation.ICommonServicesProvider servicesProvider)
			: base("REPORT", servicesProvider)
		{
            // The captions are fixed here in the UI culture that is current when the document is
            // built, so changing the language later does not change them.
            IGlobalizationServices gls = Services.Globalization;

            // Instantiate the report filed components
            // Instantiate the report Job information and it's conponents
            m_reportJobInfo = new ReportLine(gls.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.JobInformation") + COLON_SEPARTR, string.Empty, Services);
            m_reportJobID = new ReportLine(BLANK_SPACE + gls.GetString(LanguageReportGeneration.ID, ("ReportGeneration.ReportGenerator.JobInformation.JobId")) + COLON_SEPARTR, string.Empty, Services);
            m_reportCircuitID = new ReportLine(BLANK_SPACE + gls.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.JobInformation.CircuitID") + COLON_SEPARTR, string.Empty, Services);
            m_reportContractorName = new ReportLine(BLANK_SPACE + gls.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.JobInformation.Contractor") + COLON_SEPARTR, string.Empty, Services);
            m_reportCustomerName = new ReportLine(BLANK_SPACE + gls.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.JobInformation.Customer") + COLON_SEPARTR, string.Empty, Services);
            m_reportOperatorID = new ReportLine(BLANK_SPACE + gls.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.JobInformation.OperatorName") + COLON_SEPARTR, string.Empty, Services);
            m_reportComment = new ReportLine(BLANK_SPACE + gls.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.JobInformation.Comment") + COLON_SEPARTR, string.Empty, Services);

            m_header = new ReportLine(gls.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.ReportSettings.ReportHeader") + COLON_SEPARTR, String.Empty, Services);
            m_title = new ReportLine(gls.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.ReportSettings.ReportTitle") + COLON_SEPARTR, String.Empty, Services);
            m_reportDate = new ReportLine(gls.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.ReportDate") + COLON_SEPARTR, String.Empty, Services);
            // Unlike the other lines, the report name and file name captions get no colon.
            m_reportName = new ReportLine(gls.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportName"), String.Empty, Services);
            m_reportFileName = new ReportLine(gls.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportFileName"), String.Empty, Services);
           
            
            // Must run after every field is assigned, because it adds the fields as components.
            initializeReport();
        }

		#endregion Constructor

        #region Properties
        /// <summary>
        /// Title
        /// </summary>
        public String Title
        {
            get { return m_title.Value; }
            set { m_title.Value = value; }
        }

        /// <summary>
        /// Header 
        /// </summary>
        public String Header
        {
            get { return m_header.Value; }
            set { m_header.Value = value; }
        }

        /// <summary>
        /// Logo
        /// </summary>
        public String Logo
        {
            get { return m_logo.Text; }
            set { m_logo.Text = value; }
        }

        /// <summary>
        /// Report Name
        /// </summary>
        public String ReportName
        {
            get { return m_reportName.Value; }
            set { m_reportName.Value = value; }
        }

        /// <summary>
        /// Report File Name
        /// </summary>
        public String ReportFileName
        {
            get { return m_reportFileName.Value; }
            set { m_reportFileName.Value = value; }
        }

        /// <summary>
        /// Report Date
        /// </summary>
        public String ReportDate
        {
            get { return m_reportDate.Value; }
            set { m_reportDate.Value = value; }
        }

        /// <summary>
        /// Report Job Id
        /// </summary>
        public String JobID
        {
            get { return m_reportJobID.Value; }
            set { m_reportJobID.Value = value; }
        }

        /// <summary>
        /// Report Circuit Id
        /// </summary>
        public String CircuitID
        {
            get { return m_reportCircuitID.Value; }
            set { m_reportCircuitID.Value = value; }
        }

        /// <summary>
        /// Report Contractor Name
        /// </summary>
        public String ContractorName
        {
            get { return m_reportContractorName.Value; }
            set { m_reportContractorName.Value = value; }
        }

        /// <summary>
        /// Report's Customer Name
        /// </summary>
        public String CustomerName
        {
            get { return m_reportCustomerName.Value; }
            set { m_reportCustomerName.Value = value; }
        }

        /// <summary>
        ///  Report Operator Id
        /// </summary>
        public String OperatorName
        {
            get { return m_reportOperatorID.Value; }
            set { m_reportOperatorID.Value = value; }
        }

        /// <summary>
        /// Report's Comment
        /// </summary>
        public String Comment
        {
            get { return m_reportComment.Value; }
            set { m_reportComment.Value = value; }
        }

        #endregion

        #region Members
            /// <summary>
            /// initialize all the report components
            /// </summary>
            private void initializeReport()
            {

            // Adding essentail compact report components
            AddComponent(m_reportJobInfo);
            AddComponent(m_reportJobID);
            AddComponent(m_reportCircuitID);
            AddComponent(m_reportContractorName);
            AddComponent(m_reportCustomerName);
            AddComponent(m_reportOperatorID);
            AddComponent(m_reportComment);

            AddComponent(m_header);
            AddComponent(m_title);
            AddComponent(m_reportDate);
            AddComponent(m_reportName);
            AddComponent(m_reportFileName);
            AddComponent(m_logo);

            // Initialize/Setting the name attribute of the XML 
            m_reportJobInfo.Name = "REPORTJOBINFO";
            m_reportDate.Name = "REPORTDATE";
            m_header.Name = "HEADER";
            m_title.Name = "TITLE";
            m_reportName.Name = "TYPE";
            m_reportFileName.Name = "REPORTFILENAME";

            
            m_reportJobID.Name = "JOBID";
            m_reportCustomerName.Name = "CUSTOMERNAME";
            m_reportContractorName.Name = "CONTRACTORNAME";
            m_reportComment.Name = "COMMENT";
            m_reportCircuitID.Name = "CIRCUITID";
            m_reportOperatorID.Name = "OPERATERID";
          
        }

        public override void Dispose()
        {
            base.Dispose();
            m_outputDocument = null;
        }
        #endregion Members

        #region Archive

        /// <summary>
        /// Adds a <see cref="ReportSection"/> object.  A <see cref="ReportSection"/> defines collapsible unit
        /// within a <see cref="CompactReportDocument"/> instance.
        /// </summary>
        /// <param name="section">the section to add</param>
        /// <returns>identification number for the component</returns>
        public int AddReportSection(ReportSection section)
        {
            return AddComponent(section);
        }

        /// <summary>
        /// Remove the <see cref="ReportSection"/> object from the component list.
        /// </summary>
        /// <param name="section">the section to remove</param>
        public void RemoveReportSection(ReportSection section)
        {

            // The outer check keeps the key scan from running when the section is not present.
            if (m_componentList.ContainsValue(section))
            {

                foreach (Int32 key in m_componentList.Keys)
                {

                    if (m_componentList[key] is ReportSection)
                    {
                        ReportSection rs = (ReportSection)m_componentList[key];
                        if (rs.Equals(section))
                        {
                            m_componentList.Remove(key);
                            // Leaving the loop right after Remove is required, because going on
                            // with a Dictionary's Keys after it changes throws
                            // InvalidOperationException. Only the first matching key is removed.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove the <see cref="ReportSection"/> object from the component list.
        /// </summary>
        /// <param name="key">ID of the component to remove</param>
        public void RemoveReportSection(Int32 key)
        {

            // A key that points to a component that is not a ReportSection is left in place, and
            // nothing is thrown.
            if (m_componentList.ContainsKey(key) && m_componentList[key] is ReportSection)
            {
                m_componentList.Remove(key);
            }
        }

        #endregion

        /// <summary>
        /// Generate the report.
        /// </summary>
        /// <returns>xml document of the compact report</returns>
        public XmlDocument GenerateUnFormattedCompactReport()
        {
            // Each call builds a new document and drops the previous one.
            m_outputDocument = new XmlDocument();

            // The declaration has to go in before the root element; DocumentElement is still null,
            // so it is inserted as the first node.
            m_outputDocument.InsertBefore(m_outputDocument.CreateXmlDeclaration("1.0", "utf-8", null), m_outputDocument.DocumentElement);

            // Builds Node and its children into m_outputDocument before Node is attached as the
            // root.
            GenerateOutputNode(m_outputDocument);

            try
            {
                // AppendChild fails if the document already has a root element; that XmlException
                // is wrapped in a ReportGenerationException.
                m_outputDocument.AppendChild(Node);
                return m_outputDocument;
            }
            catch (XmlException e)
            {
                throw new ReportGenerationException("ReportDocument", "Could not attach report component '" + Node.LocalName + "' as the root component."
                    , e);
            }
        }
	}
}
