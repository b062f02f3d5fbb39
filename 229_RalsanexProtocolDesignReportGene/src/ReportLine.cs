using System.Xml;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// A LINE element holding a LABEL at key 0 and a VALUE at key 1.
	/// </summary>
	public class ReportLine : ReportComposite
	{
		// Private attributes
		private ReportLineLabel m_label;
		private ReportLineValue m_value;

		/// <summary>Constructor.</summary>
		public ReportLine() : base("LINE")
		{
			m_label = new ReportLineLabel();
			AddComponent(m_label);
			m_value = new ReportLineValue();
			AddComponent(m_value);
		}

		/// <summary>Constructor.</summary>
		/// <param name="label">xml label element (xmlns:label) free text</param>
		/// <param name="valueString">xml value element (xmlns:value) free text</param>
		public ReportLine(string label, string valueString) : base("LINE")
		{
			m_label = new ReportLineLabel(label);
			AddComponent(m_label);
			m_value = new ReportLineValue(valueString);
			AddComponent(m_value);
		}

		/// <summary>Constructor.</summary>
		/// <param name="label">xml label element (xmlns:label) free text</param>
		/// <param name="lineValue">a ReportLineValue object</param>
		public ReportLine(string label, ReportLineValue lineValue) : base("LINE")
		{
			m_label = new ReportLineLabel(label);
			AddComponent(m_label);
			// Accepts any ReportLineValue, such as a check box or LED, as the value part.
			m_value = lineValue;
			AddComponent(m_value);
		}

		/// <summary>xml element label (xmlns:label) free text.</summary>
		public string Label
		{ 
			get
			{
				return m_label.Text;
			}
			set
			{
				m_label.Text = value;
			}
		}

		/// <summary>xml element value (xmlns:value) free text.</summary>
		public string Value
		{ 
			get
			{
				return m_value.Text;
			}
			set
			{
				m_value.Text = value;
			}
		}

		/// <summary>Sets a label and value.</summary>
		/// <param name="label">xml element label (xmlns:label) free text</param>
		/// <param name="valueString">xml element value (xmlns:value) free text</param>
		public void SetLine(string label, string valueString)
		{
			Label = label;
			Value = valueString;
		}

		/// <summary>Creates a part of an xml river document representing a component of an DORLEREX compliant report.</summary>
		/// <param name="inputData">An xml document representing a river data set (not used here).</param>
		/// <param name="outputDocument">An xml document representing the output</param>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			base.GenerateOutputNode(inputData, outputDocument);
		}
	}
}
