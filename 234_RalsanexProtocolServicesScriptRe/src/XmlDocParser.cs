/*
 * Converts the text of XML documentation comments into RTF. Each constructor stores font settings
 * and then runs DocParser, which finds the summary, remarks, returns, value, param and exception
 * blocks by case-insensitive string search and hands each inner text to ContentParser.
 * ContentParser collapses whitespace, escapes RTF control characters, and turns link and
 * formatting tags into RTF control words, calling itself for nested content. The section
 * properties and GetMergedSection then wrap the stored fragments in an RTF font table and color
 * table.
 */
using System;
using System.Xml;
using System.Text;
using System.IO;

namespace Ralsanex.Protocol.Services.Script.Recorder
{
	internal class XmlDocParser
	{
		private readonly string fontName;
		/// <summary>
		/// Sizes are in half-points because RTF \fs takes half-points, so the default 18 is 9
		/// point, and the header is always one point larger.
		/// </summary>
		private readonly int fontSize;
		private readonly int fontSizeHeader;
		private readonly bool hideLinks;

		/// <summary>
		/// Each field holds an RTF fragment, not a full document, and stays empty when its section
		/// is absent; GetMergedSection skips empty fields.
		/// </summary>
		private string summaryContent = string.Empty;
		private string parametersContent = string.Empty;
		private string exceptionsContent = string.Empty;
		private string remarksContent = string.Empty;
		private string returnsContent = string.Empty;
		private string valueContent = string.Empty;

		internal XmlDocParser(string xml, bool hideLinks)
		{
			this.fontName = "Microsoft Sans Serif";
			this.fontSize = 18;
			this.fontSizeHeader = 20;
			this.hideLinks = hideLinks;

			this.DocParser(xml);
		}

		internal XmlDocParser(string xml, string fontName, int fontSizePoint, bool hideLinks)
		{
			this.fontName = fontName;
			// For example, fontSizePoint 10 gives \fs20 for body text and \fs22 for headers.
			this.fontSize = fontSizePoint*2;
			this.fontSizeHeader = fontSize + 2;
			this.hideLinks = hideLinks;

			this.DocParser(xml);
		}

		private void DocParser(string xml)
		{
			int pos1, pos2;
			bool blnCL;
			// Searches run on this lowercased copy so tags match in any case, while the slices are
			// taken from the original xml to keep the text's own casing.
			string xmlLower = xml.ToLower();
			
			// Only the first occurrence of each section tag is used; 9 is the length of
			// "<summary>".
			pos1 = xmlLower.IndexOf("<summary>");
			if (pos1 > -1)
			{
				pos2 = xmlLower.IndexOf("</summary>");
				if (pos2 > -1)
				{
					this.summaryContent = this.ContentParser(xml.Substring(pos1+9, pos2-(pos1+9)));
				}
			}

			pos1 = xmlLower.IndexOf("<remarks>");
			if (pos1 > -1)
			{
				pos2 = xmlLower.IndexOf("</remarks>");
				if (pos2 > -1)
				{
					this.remarksContent = this.ContentParser(xml.Substring(pos1+9, pos2-(pos1+9)));
				}
			}

			pos1 = xmlLower.IndexOf("<returns>");
			if (pos1 > -1)
			{
				pos2 = xmlLower.IndexOf("</returns>");
				if (pos2 > -1)
				{
					this.returnsContent = this.ContentParser(xml.Substring(pos1+9, pos2-(pos1+9)));
				}
			}

			pos1 = xmlLower.IndexOf("<value>");
			if (pos1 > -1)
			{
				pos2 = xmlLower.IndexOf("</value>");
				if (pos2 > -1)
				{
					// 7 is the length of "<value>".
					this.valueContent = this.ContentParser(xml.Substring(pos1+7, pos2-(pos1+7)));
				}
			}

			// blnCL records that an entry has already been written, so a \par separator goes
			// between entries but not before the first.
			blnCL = false;
			pos1 = xmlLower.IndexOf("<param name=");
			while (pos1 > -1)
			{
				pos2 = xmlLower.IndexOf("</param>", pos1+1);
				if (pos2 > -1)
				{
					// temp is the '>' closing the opening tag, and strName is the tag text without
					// '<'; for example, `param name="count"` yields the name count, written in
					// italics and followed by ": " and the parsed description.
					int temp = xml.IndexOf(">", pos1+1);
					string strName = xml.Substring(pos1+1, temp-(pos1+1));
					int x1 = strName.IndexOf((char)34);
					int x2 = strName.IndexOf((char)34, x1+1);
					if (x1 < 0 || x2 < 0) throw new System.Xml.XmlException("Missing double quotes between matching brackets '<" + strName + ">'.");

					if (blnCL) this.parametersContent += @"\par" + "\r\n";
					this.parametersContent += @"\i\f0 " + strName.Substring(x1+1, x2-x1-1) + @"\i0\f0 : ";
					this.parametersContent += this.ContentParser(xml.Substring(temp+1, pos2-(temp+1)));
					blnCL = true;
				}
				// The search resumes after the closing tag; 8 is the length of "</param>". When a
				// param has no closing tag, the loop ends.
				pos1 = pos2 > -1 ? xmlLower.IndexOf("<param name=", pos2+8) : -1;
			}

			blnCL = false;
			pos1 = xmlLower.IndexOf("<exception cref=");
			while (pos1 > -1)
			{
				pos2 = xmlLower.IndexOf("</exception>", pos1+1);
				if (pos2 > -1)
				{
					int temp = xml.IndexOf(">", pos1+1);
					string strName = xml.Substring(pos1+1, temp-(pos1+1));
					int x1 = strName.IndexOf((char)34);
					int x2 = strName.IndexOf((char)34, x1+1);
					if (x1 < 0 || x2 < 0) throw new System.Xml.XmlException("Missing double quotes between matching brackets '<" + strName + ">'.");

					if (blnCL) this.exceptionsContent += @"\par" + "\r\n";
					this.exceptionsContent += @"\i\f0 " + strName.Substring(x1+1, x2-x1-1) + @"\i0\f0 : ";
					this.exceptionsContent += this.ContentParser(xml.Substring(temp+1, pos2-(temp+1)));
					blnCL = true;
				}
				// pos2+8 lands inside the closing tag, which cannot match the opening text, so the
				// search continues with the next exception.
				pos1 = pos2 > -1 ? xmlLower.IndexOf("<exception cref=", pos2+8) : -1;
			}
		}

		private string ContentParser(string textContent)
		{
			StringBuilder sbContent = new StringBuilder();
			string temp;
			string result = string.Empty;

			// Remove redundant white space
			StringReader sr = new StringReader(textContent);
			// Each line is trimmed, blank lines are dropped, and the rest are joined with single
			// spaces, so "  Gets\n   the value " becomes "Gets the value ".
			string line = sr.ReadLine();
			while (line != null)
			{
				string temp2 = line.Trim();
				if (temp2.Length > 0)
				{
					result += temp2 + " ";
				}
				line = sr.ReadLine();
			}

			for(int x=0; x<result.Length; x++)
			{
				temp = result.Substring(x, 1);
				if (temp == "<")
				{
					// Start of child element
					int y = result.IndexOf(">", x+1);
					if (y == -1) throw new System.Xml.XmlException("Missing closing bracket '>'.");
					string strName = result.Substring(x+1,y-(x+1));
					string strNameL = strName.ToLower();
					// Only self-closing see, seealso and paramref tags are treated as links; the
					// quoted value between the first two double quotes becomes the link text.
					if ((strNameL.StartsWith("see cref=") && strNameL.EndsWith("/")) ||
						(strNameL.StartsWith("seealso cref=") && strNameL.EndsWith("/")) ||
						(strNameL.StartsWith("paramref name=") && strNameL.EndsWith("/")))
					{
						int x1 = strNameL.IndexOf((char)34);
						int x2 = strNameL.IndexOf((char)34, x1+1);
						if (x1 < 0 || x2 < 0) throw new System.Xml.XmlException("Missing double quotes between matching brackets '<" + strName + ">'.");

						string strValue = strName.Substring(x1+1,x2-x1-1);

						// Values with a member-kind prefix such as T: or M: are shown without the
						// prefix when links are hidden. Otherwise they are shown bold, underlined
						// and in color 1 (green), with "[T:" and "]" kept as hidden \v text around
						// the name. Values without a prefix are appended unchanged.
						if (strValue.StartsWith("T:") || strValue.StartsWith("P:") || strValue.StartsWith("M:") ||
							strValue.StartsWith("N:") || strValue.StartsWith("F:") || strValue.StartsWith("E:"))
						{
							if (this.hideLinks)
								strValue = @"\b\f0 " + strValue.Substring(2) + @"\b0\f0 ";
							else
								strValue = @"\cf1\b\ul\f0\v [" + strValue.Substring(0, 2) + @"\v0 " + strValue.Substring(2) + @"\v ]\v0\cf0\b0\ul0\f0 ";
						}

						// Got a link - we add the reference in at the correct position
						// and return to the last completed close bracket
						sbContent.Append(strValue);
						// x now points at '>', and the loop increment moves past it.
						x=y;
					}
					else
					{
						// Some other format
						x=y;
						switch(strNameL)
						{
							case "b":
							case "strong":
								// offset is the length of the inner text. For "<b>bold</b>", x is
								// 2 at the opening '>', the closing tag starts at 7, so offset is
								// 7-3=4, and x += 4+3+1 puts x at 10, the closing '>'.
								int offset = result.IndexOf("</" + strName + ">",x+1) - (x + 1);
								if (offset < 0) throw new System.Xml.XmlException("No matching '</"+strName+">' found.");
								// An empty element leaves x on the opening '>'. Its closing tag is
								// then scanned as an unknown tag and dropped by the default
								// branch.
								if (offset > 0)
								{
									sbContent.Append(@"\b\f0 ");
									sbContent.Append(this.ContentParser(result.Substring(x+1,offset)));
									sbContent.Append(@"\b0\f0 ");
									x += offset+3+strNameL.Length;
								}
								break;

							case "i":
								offset = result.IndexOf("</i>",x+1) - (x + 1);
								if (offset < 0) throw new System.Xml.XmlException("No matching '</i>' found.");
								if (offset > 0)
								{
									sbContent.Append(@"\i\f0 ");
									sbContent.Append(this.ContentParser(result.Substring(x+1,offset)));
									sbContent.Append(@"\i0\f0 ");
									// 4 is the length of "</i>".
									x += offset+4;
								}
								break;

							case "p":
							case "para":
								offset = result.IndexOf("</" + strName + ">",x+1) - (x + 1);
								if (offset < 0) throw new System.Xml.XmlException("No matching '</"+strName+">' found.");
								if (offset > 0)
								{
									sbContent.Append(this.ContentParser(result.Substring(x+1,offset)));
									// A paragraph ends with two RTF paragraph breaks, which leaves
									// a blank line after it.
									sbContent.Append(@"\par\par" + "\r\n");
									x += offset+3+strNameL.Length;
								}
								break;

							case "br":
							// "br/" covers the self-closing form written without a space; "br /"
							// falls through to the default branch.
							case "br/":
								sbContent.Append(@"\par" + "\r\n");
								break;

							case "c":
							case "code":
								offset = result.IndexOf("</" + strName + ">",x+1) - (x + 1);
								if (offset < 0) throw new System.Xml.XmlException("No matching '</"+strName+">' found.");
								if (offset > 0)
								{
									// Code content is kept as plain text, with no font or
									// formatting change.
									sbContent.Append(this.ContentParser(result.Substring(x+1,offset)));
									x += offset+3+strNameL.Length;
								}
								break;

							// Closing tags and unrecognised tags are dropped, but the text between
							// them is still copied, because scanning continues after the tag.
							default:
								break;
						}
					}
				}
				else
				{
					// A backslash or brace starts a control word or group in RTF, so each is
					// escaped with a backslash.
					sbContent.Append(temp == "\\" || temp == "{" || temp == "}" ? "\\" + temp : temp);
				}
			}

			return sbContent.ToString();
		}

		internal string SummarySection
		{
			get
			{
				// Each section property returns a complete RTF document, with its header even when
				// the content is empty. "}" closes the group opened by GenerateDefinition, and
				// "\0" adds a terminating null character.
				string ret = this.GenerateDefinition() + this.GenerateHeader("Summary");
				ret += this.summaryContent + @"\par" + "\r\n" + "}\r\n" + "\0";
				return ret;
			}
		}

		internal string PropertyValueSection
		{
			get
			{
				string ret = this.GenerateDefinition() + this.GenerateHeader("Property Value");
				ret += this.valueContent + @"\par" + "\r\n" + "}\r\n" + "\0";
				return ret;
			}
		}

		internal string ReturnsSection
		{
			get
			{
				string ret = this.GenerateDefinition() + this.GenerateHeader("Returns");
				ret += this.returnsContent + @"\par" + "\r\n" + "}\r\n" + "\0";
				return ret;
			}
		}

		internal string RemarksSection
		{
			get
			{
				string ret = this.GenerateDefinition() + this.GenerateHeader("Remarks");
				ret += this.remarksContent + @"\par" + "\r\n" + "}\r\n" + "\0";
				return ret;
			}
		}

		internal string ParametersSection
		{
			get
			{
				string ret = this.GenerateDefinition() + this.GenerateHeader("Parameters");
				ret += this.parametersContent + @"\par" + "\r\n" + "}\r\n" + "\0";
				return ret;
			}
		}

		internal string ExceptionsSection
		{
			get
			{
				string ret = this.GenerateDefinition() + this.GenerateHeader("Exceptions");
				ret += this.exceptionsContent + @"\par" + "\r\n" + "}\r\n" + "\0";
				return ret;
			}
		}

		internal string GetMergedSection(ContentSection sections)
		{
			// Sections are written in this fixed order, whatever order the flags come in. When
			// nothing is selected or every chosen section is empty, the result is just the
			// definition, "}" and "\0".
			string ret = this.GenerateDefinition();
			string strMid = string.Empty;

			// A "> 0" test works because every flag value is positive.
			if (((sections & ContentSection.Summary) > 0) && this.summaryContent.Length > 0)
			{
				strMid += this.GenerateHeader("Summary");
				strMid += this.summaryContent + @"\par\par" + "\r\n";
			}
			if (((sections & ContentSection.Parameters) > 0) && this.parametersContent.Length > 0)
			{
				strMid += this.GenerateHeader("Parameters");
				strMid += this.parametersContent + @"\par\par" + "\r\n";
			}
			if (((sections & ContentSection.PropertyValue) > 0) && this.valueContent.Length > 0)
			{
				strMid += this.GenerateHeader("Property Value");
				strMid += this.valueContent + @"\par\par" + "\r\n";
			}
			if (((sections & ContentSection.Returns) > 0) && this.returnsContent.Length > 0)
			{
				strMid += this.GenerateHeader("Returns");
				strMid += this.returnsContent + @"\par\par" + "\r\n";
			}
			if (((sections & ContentSection.Exceptions) > 0) && this.exceptionsContent.Length > 0)
			{
				strMid += this.GenerateHeader("Exceptions");
				strMid += this.exceptionsContent + @"\par\par" + "\r\n";
			}
			if (((sections & ContentSection.Remarks) > 0) && this.remarksContent.Length > 0)
			{
				strMid += this.GenerateHeader("Remarks");
				strMid += this.remarksContent + @"\par\par" + "\r\n";
			}

			strMid += "}" + "\0";
			ret += strMid;
			return ret;
		}

		private string GenerateDefinition()
		{
			// Color table entry 1 is green, the color \cf1 uses for links, and \f0 is the
			// configured font. The group opened here is left open for the caller to close with
			// "}".
			string ret = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\colortbl;\red0\green128\blue0;}" + @"{\fonttbl{\f0\fnil " + this.fontName + ";}}" + "\r\n" + @"\viewkind4\uc1\pard";
			return ret;
		}

		private string GenerateHeader(string title)
		{
			// The title is set bold at the header size, and the size then returns to fontSize so
			// the content that follows uses the body size.
			string ret = @"\b\f0\fs" + this.fontSizeHeader + @" " + title + @":\b0\fs" + this.fontSize + @"\par" + "\r\n";
			return ret;
		}
	}

	[Flags]
	enum ContentSection
	{
		Summary		= 0x01,
		Parameters	= 0x02,
		PropertyValue=0x04,
		Returns		= 0x08,
		Exceptions	= 0x10,
		Remarks		= 0x20,

		/// <summary>
		/// PropertyOnly is Summary | PropertyValue | Exceptions (0x01+0x04+0x10). MethodOnly is
		/// every flag except PropertyValue (0x3F-0x04).
		/// </summary>
		PropertyOnly= 0x15,
		MethodOnly	= 0x3B,
		All			= 0x3F,
	}

	public enum ScriptElementContext
	{
		CallMessage,
		SnippetCode,
		Instantiation,
		Assignment
	}
}
