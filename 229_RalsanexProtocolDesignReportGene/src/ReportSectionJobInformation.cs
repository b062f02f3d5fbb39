using System.Xml;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// Job information section emitted as JOBINFO: filename line, comment line, then a 5 by 2
	/// table.
	/// </summary>
	public class ReportSectionJobInformation : ReportSection
	{
		// Private attributes
		private ReportLine m_fileName;	// computer filename
		private ReportLine m_comment;	// free text comment
		private ReportTable m_jobInfo;	// Job Information input data?

		/// <summary>Constructor.</summary>
		/// <param name="inputData">An xml document representing a river data set?</param>
		public ReportSectionJobInformation(XmlDocument inputData, string xPath) : base(inputData, xPath)
		{
			// Replaces the SECTION name set by the base constructor.
			Name = "JOBINFO";

			// Create report components.
			m_fileName = new ReportLine();	// filename = computer filename
			m_comment = new ReportLine();	// comment = free text
			// Column 0 holds the row captions; column 1 holds the values set through the
			// properties below.
			m_jobInfo = new ReportTable(5, 2, true, false);

			Title = "Job Information";
			m_fileName.Label = "Filename";
			m_comment.Label = "Comment";
			m_jobInfo[0].SetRow("Job ID");
			m_jobInfo[1].SetRow("Contractor");
			m_jobInfo[2].SetRow("Customer");
			m_jobInfo[3].SetRow("Report Date");
			m_jobInfo[4].SetRow("Operator");

			// Attach report components.
			AddComponent(m_fileName);
			AddComponent(m_comment);
			AddComponent(m_jobInfo);
		}

		/// <summary>Filename raised from job information input screen?.</summary>
		public string Filename
		{
			get
			{
				return m_fileName.Value;
			}

			set
			{
				m_fileName.Value = value;
			}
		}

		/// <summary>Comment raised from job information input screen?.</summary>
		public string Comment
		{
			get
			{
				return m_comment.Value;
			}

			set
			{
				m_comment.Value = value;
			}
		}

		/// <summary>Job information input screen ID?</summary>
		public string JobId
		{
			get
			{
				return m_jobInfo[0][1].Text;
			}

			set
			{
				// Replaces the cell object instead of editing its text, so earlier references to
				// the cell no longer affect the output.
				m_jobInfo[0][1] = new ReportTableRowItem(value);
			}
		}

		/// <summary>Contractor raised from job information input screen?</summary>
		public string Contractor
		{
			get
			{
				return m_jobInfo[1][1].Text;
			}

			set
			{
				m_jobInfo[1][1] = new ReportTableRowItem(value);
			}
		}

		/// <summary>Customer raised from job information input screen?</summary>
		public string Customer
		{
			get
			{
				return m_jobInfo[2][1].Text;
			}

			set
			{
				m_jobInfo[2][1] = new ReportTableRowItem(value);
			}
		}

		/// <summary>Report date raised from job information input screen?</summary>
		public string ReportDate
		{
			get
			{
				return m_jobInfo[3][1].Text;
			}

			set
			{
				m_jobInfo[3][1] = new ReportTableRowItem(value);
			}
		}

		/// <summary>Job's operator raised from job information input screen?</summary>
		public string Operator
		{
			get
			{
				return m_jobInfo[4][1].Text;
			}

			set
			{
				m_jobInfo[4][1] = new ReportTableRowItem(value);
			}
		}
	}
}
