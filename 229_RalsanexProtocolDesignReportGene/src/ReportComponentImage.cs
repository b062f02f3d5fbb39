using System.Xml;
using System.IO;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// Emits the image path as element text; the stylesheet resolves it.
	/// </summary>
	public class ReportComponentImage : ReportComponent
	{
		// Private attributes
		private string m_value;

		/// <summary>Constructor.</summary>
		/// <param name="name">report component name</param>
		/// <param name="image">path to image file representing that component, eg. logo.jpg</param>
		public ReportComponentImage(string name, string image) : base(name)
		{
			Image = image;
		}

		/// <summary>Path to image file representing that component, eg. logo.jpg.</summary>
		public virtual string Image
		{
			get
			{
				return m_value;
			}

			set 
			{ 	//confirm file exists
				// The path is checked when assigned, so a file removed later is not detected at
				// generation time.
				if(File.Exists(value))
				{
					m_value = value;
				}
				else
				{
					ReportGenerationException generationException = new ReportGenerationException("ReportComponentImage", "The specified image file '" + value + "' does not exist.");
					throw generationException;
				}
			}
		}

		/// <summary>Puts in the xml node the absolute path to the image file.</summary>
		/// <param name="inputData">An xml document representing a river data set (not used here).</param>
		/// <param name="outputDocument">An xml document representing the output</param>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			if(outputDocument != null)
			{   // Image name should have absolute path
				// A relative path is written unchanged, so it resolves against wherever the output
				// is opened.
				m_xmlNode = ReportComponent.CreateNode(outputDocument, Name, Image);
			}
		}
	}
}
