using System;
using System.Xml;
using System.Collections;

namespace Ralsanex.Protocol.Design.Report
{
	/// <summary>
	/// Represents a piece of text in the report. The text content can be modified using the node text modifier.
	/// </summary>
	public class ReportComponentText : ReportComponent
	{
		/// <summary>
		/// Stores the strings for the label
		/// </summary>
		private string m_value;

		/// <summary>
		/// Stores the list of modifiers
		/// </summary>
		private ArrayList m_modifierList = new ArrayList();

		/// <summary>
		/// Stores the mask for the string
		/// </summary>
		private ReportStringFormat m_mask;
		
		/// <summary>
		/// Determines the format of the string that we are receiving.
		/// </summary>
		public enum ReportStringFormat
		{
			/// <summary>
			/// No mask will be applied.
			/// </summary>
			Normal = 0,

			/// <summary>
			/// The string should be in a "xxxx xxxx" binary format.
			/// </summary>
			Binary4x2 = 1,
			
			/// <summary>
			/// The string should be in a "xxxxxxxx" binary format, followed by a space.
			/// </summary>
			Binary8 = 2,

			/// <summary>
			/// The string should be in a "xxxxxxxx xxxxxxxx xxxxxxxx xxxxxxxx" binary format.
			/// </summary>
			Binary8x4 = 3,

			/// <summary>
			/// The string should be in a "xxxx xxxx xxxx" binary format.
			/// </summary>
			Binary4x3 = 5,

			/// <summary>
			/// The string should be in a "xx xx xx" hex format.
			/// </summary>
			Hexadecimal3x2 = 6,

			/// <summary>
			/// The string should be in a "xx xx xx xx" hex format.
			/// </summary>
			Hexadecimal4x2 = 4,

			/// <summary>
			/// The string should be in a "xx xx" hex format.
			/// </summary>
			Hexadecimal2x2 = 7
		}

		/// <summary>
		/// Boolean value indicates if colon will be shown at the end in XML file
		/// </summary>
		protected readonly bool m_showColon;

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportComponentText"/> class.
		/// </summary>
		/// <param name="name">The string for the label</param>
		public ReportComponentText(string name) : base(name) 
		{
			// The mask is still Normal here, so the text is stored as given.
			Text = "";
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportComponentText"/> class.
		/// </summary>
		/// <param name="name">The string for the label</param>
		/// <param name="text">The text or value behind the label.</param>
		public ReportComponentText(string name, string text) : base(name) 
		{	
			Text = text;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportComponentText"/> class.
		/// </summary>
		/// <param name="name">The string for the label</param>
		/// <param name="text">The text or value behind the label.</param>
		/// <param name="showColon">Indicates if a colon (:) should be appended to the label or not.</param>
		public ReportComponentText(string name, string text, bool showColon) : base(name) 
		{
			this.m_showColon = showColon;
			Text = text;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportComponentText"/> class.
		/// </summary>
		/// <param name="name">The string for the label</param>
		/// <param name="text">The text or value behind the label.</param>
		/// <param name="mask">The value mask.</param>
		public ReportComponentText(string name, string text, ReportStringFormat mask) : base(name) 
		{
			// The mask must be set before Text, because the setter formats with the current mask;
			// swapping these lines would store the text unformatted.
			this.m_mask = mask;
			Text = text;
		}

		/// <summary>
		/// Gets/Sets the string that are behind the report label.
		/// </summary>
		public virtual string Text
		{
			get
			{
				return m_value;
			}
			set
			{
				// Formatting happens only when Text is set; changing Mask later does not reformat
				// stored text. Every mask except Normal reads value.Length, so null throws for
				// them.
				switch (m_mask)
				{
						//Insert a space after 4 characters
					case ReportStringFormat.Binary4x2:
						// Only the exact expected length is grouped; any other length is stored
						// unchanged. Example: "10101010" becomes "1010 1010".
						if (value.Length == 8)
							m_value = value.Insert(4, " ");
						else
							m_value = value;

						break;

						//Insert a space every 4 characters
					case ReportStringFormat.Binary4x3:
						m_value = value;
						if (m_value.Length == 12)
						{
							// Spaces are inserted from the rightmost position so earlier positions
							// do not shift. Example: "101010101010" becomes "1010 1010 1010".
							m_value = m_value.Insert(8, " ");
							m_value = m_value.Insert(4, " ");
						}

						break;

						//Append a space after 8 characters
					case ReportStringFormat.Binary8:
						// Inserting at index 8 of an 8-character string appends a trailing space:
						// "10101010" becomes "10101010 ".
						if (value.Length == 8)
							m_value = value.Insert(8, " ");
						else
							m_value = value;

						break;

						//Insert a space every 8 characters
					case ReportStringFormat.Binary8x4:
						if (value.Length == 32)
						{
							// Right-to-left insertion keeps positions 16 and 8 valid, giving four
							// groups of eight.
							m_value = value.Insert(24, " ");
							m_value = m_value.Insert(16, " ");
							m_value = m_value.Insert(8, " ");
						}
						else
							m_value = value;

						break;

						//Insert a space every 2 characters from right to left
					case ReportStringFormat.Hexadecimal4x2:
						if (value.Length == 8)
						{
							// Example: "0A1B2C3D" becomes "0A 1B 2C 3D".
							m_value = value.Insert(6, " ");
							m_value = m_value.Insert(4, " ");
							m_value = m_value.Insert(2, " ");
						}
						else
							m_value = value;

						break;

						//Insert a space every 2 characters from right to left
					case ReportStringFormat.Hexadecimal2x2:
						// Example: "0A1B" becomes "0A 1B".
						if (value.Length == 4)
							m_value = value.Insert(2, " ");
						else
							m_value = value;

						break;
						//Insert a space every 2 characters from right to left
					case ReportStringFormat.Hexadecimal3x2:
						if (value.Length == 6)
						{
							// Example: "0A1B2C" becomes "0A 1B 2C".
							m_value = value.Insert(4, " ");
							m_value = m_value.Insert(2, " ");
						}

						else
							m_value = value;

						break;
					case ReportStringFormat.Normal:
					// Normal and any undefined mask value store the text as given.
					default:
						m_value = value;
						break;

				}
			}
		}

		/// <summary>
		/// Gets/Sets the mask for the string
		/// </summary>
		public virtual ReportStringFormat Mask
		{
			get
			{
				return m_mask;
			}
			set
			{
				// Stores the mask only; the current Text keeps its old formatting.
				m_mask = value;
			}
		}

		/// <summary>
		/// Sets the node text modifier list
		/// </summary>
		public ArrayList ModfiersList
		{
			set
			{
				m_modifierList = value;
			}
		}

		#region ReportComponent Overrides

		/// <summary>
		/// Generates an XmlNode.
		/// </summary>
		/// <param name="inputData">This parameter is not used.</param>
		/// <param name="outputDocument">The XML document into which the output XML node is added.</param>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			if (outputDocument != null)
			{
				// The node text is whatever Text held after masking, and modifiers then apply in
				// list order.
				this.m_xmlNode = ReportComponent.CreateNode(outputDocument, this.Name, this.Text);
				modifyNode(this.m_xmlNode, outputDocument);
			}
		}

		/// <summary>
		/// Generates an XmlNode.
		/// </summary>
		/// <param name="outputDocument">The XML document into which the output XML node is added.</param>
		public override void GenerateOutputNode(XmlDocument outputDocument)
		{
			if (outputDocument != null)
			{
				this.m_xmlNode = ReportComponent.CreateNode(outputDocument, this.Name, this.Text);
				modifyNode(this.m_xmlNode, outputDocument);
			}
		}


		/// <summary>
		/// Modifies given node
		/// </summary>
		/// <param name="outputNode">Outout node</param>
		/// <param name="outputDocument">Output document</param>
		private void modifyNode(XmlNode outputNode, XmlDocument outputDocument)
		{
			foreach(ReportComponentTextModifier modifier in m_modifierList)
			{
				modifier.modifyNode(outputNode, outputDocument);
			}
		}

		#endregion ReportComponent Overrides
	}
}
