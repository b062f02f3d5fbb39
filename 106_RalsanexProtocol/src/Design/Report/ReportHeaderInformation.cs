using System;
using System.Text;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Design.Report
{
	/// <summary>
	/// This class is responsible to create the text which contains designated header information
	/// in this project.
	/// </summary>
	public sealed class ReportHeaderInformation : IReportInformation
	{
		/// <summary>
		/// Contains header title for job information
		/// </summary>
		private readonly string m_reportJobInfoLbl;
		
		/// <summary>
		/// Contains header title for job identification
		/// </summary>
		private readonly string m_reportJobIDLbl;
		
		/// <summary>
		/// Contains header title for customer name
		/// </summary>
		private readonly string m_reportCustNameLbl;
		
		/// <summary>
		/// Contains header title for contractor name
		/// </summary>
		private readonly string m_contractorNameLbl;

		/// <summary>
		/// Contains header title for comment
		/// </summary>
		private readonly string m_commentLbl;

		/// <summary>
		/// Contains header title for operator information
		/// </summary>
		private readonly string m_operatorLbl;

		/// <summary>
		/// Contains header title for circuit ID
		/// </summary>
		private readonly string m_circuitIDLbl;

		/// <summary>
		/// Contains header title for header information
		/// </summary>
		private readonly string m_reportHeaderLbl;

		/// <summary>
		/// Contains header title for report title
		/// </summary>
		private readonly string m_reportTitleLbl;

		/// <summary>
		/// Contains date title 
		/// </summary>
		private readonly string m_reportDateLbl;

		/// <summary>
		/// Contains report name title
		/// </summary>
		private readonly string m_reportNameLbl;

		/// <summary>
		/// Contains blank space
		/// </summary>
		private const string BLANK_SPACE = "  ";

		/// <summary>
		/// Constains colon separater
		/// </summary>
		private const string COLON_SEPARTR = ": ";

		/// <summary>
		/// Constructor of ReportHeaderInformation
		/// </summary>
		public ReportHeaderInformation(IGlobalizationServices globalization)
		{
			// A null globalization fails here, since every label is read from it below.
			Guard.ThrowIfParamNull(globalization, "globalization");

			// Every field starts empty, so an unset value prints as nothing after its label rather
			// than failing.
			Comment = string.Empty;
			OperatorName = string.Empty;
			CustomerName = string.Empty;
			ContractorName = string.Empty;
			CircuitID = string.Empty;
			ReportHeader = string.Empty;
			ReportFileName = string.Empty;
			ReportTitle = string.Empty;
			JobID = string.Empty;

			// Labels are looked up once, here; a language change later does not affect an existing
			// instance.
			m_reportJobInfoLbl = globalization.GetString(
				LanguageReportGeneration.ID,
				"ReportGeneration.ReportGenerator.JobInformation");
			m_reportJobIDLbl = globalization.GetString(
				LanguageReportGeneration.ID,
				"ReportGeneration.ReportGenerator.JobInformation.JobId");
			m_circuitIDLbl = globalization.GetString(
				LanguageReportGeneration.ID,
				"ReportGeneration.ReportGenerator.JobInformation.CircuitID");
			m_contractorNameLbl  = globalization.GetString(
				LanguageReportGeneration.ID,
				"ReportGeneration.ReportGenerator.JobInformation.Contractor");
			m_reportCustNameLbl = globalization.GetString(
				LanguageReportGeneration.ID,
				"ReportGeneration.ReportGenerator.JobInformation.Customer");
			m_operatorLbl = globalization.GetString(
				LanguageReportGeneration.ID,
				"ReportGeneration.ReportGenerator.JobInformation.OperatorName");
			m_commentLbl = globalization.GetString(
				LanguageReportGeneration.ID,
				"ReportGeneration.ReportGenerator.JobInformation.Comment");
			m_reportHeaderLbl = globalization.GetString(
				LanguageReportGeneration.ID,
				"ReportGeneration.ReportGenerator.ReportSettings.ReportHeader");
			m_reportTitleLbl = globalization.GetString(
				LanguageReportGeneration.ID,
				"ReportGeneration.ReportGenerator.ReportSettings.ReportTitle");
			m_reportDateLbl = globalization.GetString(
				LanguageReportGeneration.ID,
				"ReportGeneration.ReportGenerator.ReportDate");
			m_reportNameLbl = globalization.GetString(
				LanguageReportGeneration.ID,
				"ReportGeneration.ReportName");
		}


		#region Properties

		/// <summary>
		/// Gets or sets the name in the report header information; id, value are separated by colon(:)
		/// </summary>
		public string ReportHeader
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the name for report file name
		/// </summary>
		public string ReportFileName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the report title
		/// </summary>
		public string ReportTitle
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the job ID
		/// </summary>
		public string JobID
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the circuitID
		/// </summary>
		public string CircuitID
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the Contractor Name
		/// </summary>
		public string ContractorName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the Customer Name
		/// </summary>
		public string CustomerName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the operator name
		/// </summary>
		public string OperatorName
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the comment
		/// </summary>
		public string Comment
		{
			get;
			set;
		}

		#endregion Properties


		#region Methods

		/// <summary>
		/// This method returns the header information text which contains job ID, circuitID, comment, etc.
		/// </summary>
		/// <param name="ReportName">Report name</param>
		/// <returns>The header information text.</returns>
		public string GenerateHeaderInformation(string ReportName)
		{
			StringBuilder sb = new StringBuilder();
			
			// The job information label is a section heading with no value; the lines under it are
			// indented with BLANK_SPACE.
			sb.Append(m_reportJobInfoLbl);
			sb.Append(COLON_SEPARTR); sb.Append("\t\t\t");
			// Lines always end in CRLF.
			sb.Append("\r\n");
			
			sb.Append(BLANK_SPACE + m_reportJobIDLbl);
			// Each line is label, ": ", a run of tabs, the value, then CRLF. The tab count differs
			// per line (three here, two for most others), so keep each line's count when editing
			// or reordering.
			sb.Append(COLON_SEPARTR); sb.Append("\t\t\t");
			sb.Append(JobID);
			sb.Append("\r\n");
			
			sb.Append(BLANK_SPACE + m_circuitIDLbl);
			sb.Append(COLON_SEPARTR); sb.Append("\t\t");
			sb.Append(CircuitID);
			sb.Append("\r\n");

			sb.Append(BLANK_SPACE + m_contractorNameLbl);
			sb.Append(COLON_SEPARTR); sb.Append("\t\t");
			sb.Append(ContractorName);
			sb.Append("\r\n");
			
			sb.Append(BLANK_SPACE + m_reportCustNameLbl);
			sb.Append(COLON_SEPARTR); sb.Append("\t\t");
			sb.Append(CustomerName);
			sb.Append("\r\n");

			sb.Append(BLANK_SPACE + m_operatorLbl);
			sb.Append(COLON_SEPARTR); sb.Append("\t\t");
			sb.Append(OperatorName);
			sb.Append("\r\n");

			sb.Append(BLANK_SPACE + m_commentLbl);
			sb.Append(COLON_SEPARTR); sb.Append("\t\t");
			sb.Append(Comment);
			sb.Append("\r\n");
		
			// Report header, title, date and name are not indented, so they sit at the same level
			// as the job section heading.
			sb.Append(m_reportHeaderLbl);
			sb.Append(COLON_SEPARTR); sb.Append("\t\t");
			sb.Append(ReportHeader);
			sb.Append("\r\n");

			sb.Append(m_reportTitleLbl);
			sb.Append(COLON_SEPARTR); sb.Append("\t\t");
			sb.Append(ReportTitle);
			sb.Append("\r\n");
		
			sb.Append(m_reportDateLbl);
			sb.Append(COLON_SEPARTR); sb.Append("\t\t");
			// The date is the local time at the moment of generation, in current culture format,
			// so two calls can differ.
			sb.Append(DateTime.Now.ToString());
			sb.Append("\r\n");

			sb.Append(m_reportNameLbl);
			sb.Append(COLON_SEPARTR); sb.Append("\t\t\t");
			sb.Append(ReportName);
			sb.Append("\r\n");

			return sb.ToString();
		}		
		#endregion Methods
	}
}//end of namespace
