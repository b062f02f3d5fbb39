using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Protocol.Services.Script.Recorder
{
	/// <summary>
	/// Shows the documentation of an interface or member of the scripted assembly (RootAssemblyName): its
	/// name and the summary that the assembly's XML documentation file, beside it, gives for it.
	/// (230's script page is its only user; it belongs with the recorder's classes of 234.)
	/// </summary>
	public class DocumentationBrowser : UserControl
	{
		private TextBox m_text;
		private string m_rootAssemblyName = string.Empty;
		private bool m_hideLinks = false;
		private XmlDocument m_documentation = null;

		public DocumentationBrowser()
		{
			m_text = new TextBox();
			m_text.Multiline = true;
			m_text.ReadOnly = true;
			m_text.WordWrap = true;
			m_text.ScrollBars = ScrollBars.Vertical;
			m_text.Dock = DockStyle.Fill;
			Controls.Add(m_text);
		}

		/// <summary>Hides the references to other members that a summary names.</summary>
		public bool HideLinks
		{
			get { return m_hideLinks; }
			set { m_hideLinks = value; }
		}

		/// <summary>The assembly whose documentation is shown; its XML documentation file has the same name.</summary>
		public string RootAssemblyName
		{
			get { return m_rootAssemblyName; }
			set
			{
				m_rootAssemblyName = value == null ? string.Empty : value;
				m_documentation = null;
				string docFile = Path.ChangeExtension(m_rootAssemblyName, ".xml");
				if (m_rootAssemblyName.Length > 0 && File.Exists(docFile))
				{
					m_documentation = new XmlDocument();
					m_documentation.Load(docFile);
				}
			}
		}

		/// <summary>Shows the type, or its member when memberName is not empty.</summary>
		public void SetIdentifiers(string typeName, string memberName)
		{
			string name = string.IsNullOrEmpty(memberName) ? typeName : typeName + "." + memberName;
			string summary = findSummary(name, string.IsNullOrEmpty(memberName));
			m_text.Text = summary.Length > 0 ? name + Environment.NewLine + Environment.NewLine + summary : name;
		}

		private string findSummary(string name, bool isType)
		{
			if (m_documentation == null)
			{
				return string.Empty;
			}
			foreach (XmlElement member in m_documentation.SelectNodes("/doc/members/member"))
			{
				string id = member.GetAttribute("name");
				if (id.Length < 2 || (isType && !id.StartsWith("T:")) || (!isType && id.StartsWith("T:")))
				{
					continue;
				}
				string memberId = id.Substring(2);
				int args = memberId.IndexOf('(');
				if (args >= 0)
				{
					memberId = memberId.Substring(0, args);
				}
				if (memberId == name)
				{
					XmlNode summary = member.SelectSingleNode("summary");
					return summary == null ? string.Empty : summaryText(summary);
				}
			}
			return string.Empty;
		}

		private string summaryText(XmlNode summary)
		{
			string text = string.Empty;
			foreach (XmlNode node in summary.ChildNodes)
			{
				XmlElement see = node as XmlElement;
				if (see != null && see.Name == "see")
				{
					text += m_hideLinks ? string.Empty : see.GetAttribute("cref");
				}
				else
				{
					text += node.InnerText;
				}
			}
			return string.Join(" ", text.Split(new char[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries));
		}
	}
}
