using System;
using System.Xml;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// A SECTION that groups other sections, without input data or an xPath of its own.
	/// </summary>
	public class ReportSectionContainer : ReportComposite
	{
		// Private attributes
		private ReportTitle	m_title;

		/// <summary>Constructor.</summary>
		public ReportSectionContainer() : base("SECTION")
		{
			m_title = new ReportTitle();
		}

		/// <summary>Constructor.</summary>
		/// <param name="title">Report section title.</param>
		public ReportSectionContainer(string title) : base("SECTION")
		{
			m_title = new ReportTitle(title);
		}

		/// <summary>Report section title.</summary>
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
	
		/// <summary>Creates a part of an xml river document representing a component of an DORLEREX compliant report.</summary>
		/// <param name="inputData">An xml document representing a river data set.</param>
		/// <param name="outputDocument">An xml document representing the output</param>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			// Each generation adds the title again under a new key, so generating twice emits it
			// twice.
			AddComponent(m_title);
 			base.GenerateOutputNode(inputData, outputDocument);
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

			if(m_componentList.ContainsValue(section) == true)
			{
				// Removing inside the foreach is valid only because the loop breaks at once
				// afterwards.
				foreach(int key in m_componentList.Keys)
				{
					if(m_componentList[key] is ReportSection)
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
		/// <param name="key">A key corresponding to the position of the ReportSectionContainer</param>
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
	}
}
