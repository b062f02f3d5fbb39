using System;
using System.Xml;
using System.IO;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>Report document made of a title, a job information section and report sections.</summary>
	public class ReportDocument : ReportComposite
	{
		// Private attributes
		private ReportTitle					m_title;
		/// <summary>
		/// Never assigned here, so Logo throws until m_logo is set.
		/// </summary>
		private ReportComponentImage	m_logo = null;
		private ReportSectionJobInformation	m_jobInfo;
		private string						m_filename;
		private XmlDocument					m_outputDocument;
		private XmlDocument					m_inputData;

		/// <summary>Constructor.</summary>
		/// <param name="inputData">An xml document representing a river data set.</param>
		public ReportDocument(XmlDocument inputData) : base("REPORT")
		{
			m_inputData = inputData;
			m_filename = "";
			m_outputDocument = null;
			// The title is key 0 and job information key 1, so they always precede added sections.
			m_title = new ReportTitle("DORLEREX Report");
			AddComponent(m_title);
			m_jobInfo = new ReportSectionJobInformation(inputData, "");
			AddReportSection(m_jobInfo);  //by default, jobInfo section is included in the report
		}

		/// <summary>Report title.</summary>
		public string Title
		{
			get 
			{ 
				return m_title.Text;
			}
			
			set 
			{
				m_title.Text = value; 
			}
		}

		/// <summary>The input data set.</summary>
		public XmlDocument InputData
		{
			get
			{
				return m_inputData;
			}
		}

		/// <summary>Path to the DORLEREX logo image.</summary>
		public string Logo
		{
			get 
			{ 
				return m_logo.Image;
			}
			
			set 
			{
				m_logo.Image = value; 
			}
		}

		/// <summary>Absolute path where the report is to be saved.</summary>
		public string Filename
		{
			get 
			{ 
				return m_filename;
			}
			
			set 
			{
				// A bare file name has an empty directory part and is accepted as relative to the
				// working directory.
				string dirname = Path.GetDirectoryName(value);

				if(dirname.Equals("") || Directory.Exists(dirname))
				{
					m_filename = value;
					// Keeps the Filename line in the job information section equal to the save
					// path.
					m_jobInfo.Filename = value; //synchronize job info.
				}
				else
				{
					ReportGenerationException generationException = new ReportGenerationException("ReportDocument", "The destination directory '" + dirname + "' does not exist.");
					throw generationException;
				}
			}
		}

		/// <summary>Comment raised from job information input screen?</summary>
		public string Comment
		{
			get
			{
				return m_jobInfo.Comment;
			}

			set
			{
				m_jobInfo.Comment = value;
			}
		}

		/// <summary>Job information input screen ID?</summary>
		public string JobId
		{
			get
			{
				return m_jobInfo.JobId;
			}

			set
			{
				m_jobInfo.JobId = value;
			}
		}

		/// <summary>Contractor raised from job information input screen?</summary>
		public string Contractor
		{
			get
			{
				return m_jobInfo.Contractor;
			}

			set
			{
				m_jobInfo.Contractor = value;
			}
		}

		/// <summary>Customer raised from job information input screen?</summary>
		public string Customer
		{
			get
			{
				return m_jobInfo.Customer;
			}

			set
			{
				m_jobInfo.Customer = value;
			}
		}

		/// <summary>Report date raised from job information input screen?</summary>
		public string ReportDate
		{
			get
			{
				return m_jobInfo.ReportDate;
			}

			set
			{
				m_jobInfo.ReportDate = value;
			}
		}

		/// <summary>Job's operator raised from job information input screen?</summary>
		public string Operator
		{
			get
			{
				return m_jobInfo.Operator;
			}

			set
			{
				m_jobInfo.Operator = value;
			}
		}

		/// <summary>Adds a ReportSection object in the Hashtable.</summary>
		/// <param name="section">An ReportSection instance.</param>
		/// <returns>The reference number of the ReportSection object added in the Hashtable.</returns>
		public int AddReportSection(ReportSection section)
		{
			return AddComponent(section);
		}

		/// <summary>Removes a ReportSection object from the Hashtable.</summary>
		/// <param name="section">An ReportSection instance.</param>
		public void RemoveReportSection(ReportSection section)
		{
            ReportSection componentKey;

            if (m_componentList.ContainsValue(section) == true)
            {
                // Removing inside the foreach is valid only because the loop breaks at once
                // afterwards.
                foreach(int key in m_componentList.Keys)
                {
                    if (m_componentList[key] is ReportSection)
                    {
                        componentKey = (ReportSection)m_componentList[key];
                        if(componentKey.Equals(section))
                        {
                            m_componentList.Remove(key);
                            break;
                        }
                    }
                }
            }
        }

		/// <summary>Removes a ReportComponent object from the Hashtable.</summary>
		/// <param name="key">A key corresponding to the position of the ReportSection.</param>
		public void RemoveReportSection(int key)
		{
			if(m_componentList.ContainsKey(key))
            {
				if(m_componentList[key] is ReportSection)
				{
					m_componentList.Remove(key);
				}
			}
		}

		/// <summary>Creates a report file in the chosen format.</summary>
		/// <param name="outputFormat">Report file format.</param>
		public void CreateReport(ReportFormat outputFormat)
		{
			// The report is built only once; later calls reuse the same output document for other
			// formats.
			if(Node == null && m_outputDocument == null)
			{	// Need to build the report
				GenerateUnFormattedReport();
			}

			if(m_outputDocument != null && outputFormat != null)
			{
				outputFormat.TransformAndSave(m_outputDocument, Filename);
			}
		}

		/// <summary>Creates a part of an xml river document representing a component of an DORLEREX compliant report.</summary>
		/// <param name="inputData">An xml document representing a river data set.</param>
		/// <param name="outputDocument">An xml document representing the output</param>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			base.GenerateOutputNode(inputData, outputDocument);
		}

		/// <summary>Builds the document. (calls 'GenerateOutputNode').</summary>
		protected void GenerateUnFormattedReport()
		{
			// Throws when input data holds no text or no Filename was set; a null InputData throws
			// NullReferenceException here.
			if(InputData.InnerText.Equals("") || Filename.Equals(""))
			{
				ReportGenerationException generationException = new ReportGenerationException("ReportDocument", "Required input arguments (InputData and Filename) were not provided.");
				throw generationException;
			}

			m_outputDocument = new XmlDocument();
			if(m_outputDocument != null)
			{
				GenerateOutputNode(m_inputData, m_outputDocument);
				try
				{
					// The REPORT element becomes the document root; a second build appends another
					// root and fails.
					m_outputDocument.AppendChild(Node);
				}
				catch(XmlException cause)
				{
					ReportGenerationException generationException = new ReportGenerationException("ReportDocument", "Could not attach report component '" + Node.LocalName + "' as the root component.", cause);
					throw generationException;
				}
			}
		}
	}
}
