/*
 * Turns OTDR report XML nodes into tab-separated text lines and writes a text file after checking
 * that its target directory and XML template exist. FillEventTableNodesList must run before
 * GetNodeBasedOnTAg, because the lookup only searches the event-table list that the fill step
 * builds up. The line builders combine attribute text, from AddAttrbiuteData or
 * AddTextAttrbiuteData, with inner-text values, putting a tab after each piece.
 */
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices
{
	internal class TextReportApi
	{

			/// <summary>
			/// Throws DirectoryNotFoundException or FileNotFoundException before any file is
			/// touched. FileMode.Create then creates the output file or truncates an existing one.
			/// </summary>
			public void CreateTextFile(string fileName, string xmlFileTemplate)
			{
				string directoryName = Path.GetDirectoryName(fileName);
				if (!Directory.Exists(directoryName))
				{
					throw new DirectoryNotFoundException(string.Format("Directory {0} didnot exist", directoryName));
				}
				if (!File.Exists(xmlFileTemplate))
				{
					throw new FileNotFoundException(string.Format("XML File template {0} didnot exist", xmlFileTemplate));
				}
				using (XmlTextReader xmlTextReader = new XmlTextReader(xmlFileTemplate))
				{
					// A null resolver stops external resources such as DTDs or entities from being
					// fetched while the template loads.
					xmlTextReader.XmlResolver = null;
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.Load(xmlTextReader);
					xmlDocument.PreserveWhitespace = true;
				}
				StringBuilder stringBuilder = new StringBuilder(string.Empty);
				using (StreamWriter streamWriter = new StreamWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write)))
				{
					streamWriter.WriteLine(stringBuilder);
				}
			}

			/// <summary>
			/// Gives an empty string for a null node or one without attributes. Otherwise,
			/// Text="Loss" with inner text "0.2" gives "Loss\t0.2".
			/// </summary>
			public string GetSingleLineData(XmlNode node)
			{
				StringBuilder stringBuilder = new StringBuilder(string.Empty);
				if (node != null && node.Attributes != null)
				{
					this.AddAttrbiuteData(node, stringBuilder);
					stringBuilder.Append("\t");
					stringBuilder.Append(node.InnerText);
				}
				return stringBuilder.ToString();
			}

			/// <summary>
			/// Nodes marked ValueToBeCalculated give an empty string. For example, Text="Span",
			/// inner text "1;2" and delimiter ';' give "Span\t1\t2\t", with a tab after every part.
			/// </summary>
			public string GetSingleLineDataWithValueHavingDelimitter(XmlNode node, char delimitter)
			{
				StringBuilder stringBuilder = new StringBuilder(string.Empty);
				if (node != null)
				{
					XmlAttributeCollection attributes = node.Attributes;
					if (attributes != null && attributes[VALUETOBECALCULATED_ATTRIBUUTE] == null)
					{
						this.AddTextAttrbiuteData(node, stringBuilder);
						stringBuilder.Append("\t");
						string[] array = node.InnerText.Split(new char[]
						{
							delimitter
						});
						foreach (string value in array)
						{
							stringBuilder.Append(value);
							stringBuilder.Append("\t");
						}
					}
				}
				return stringBuilder.ToString();
			}

			/// <summary>
			/// Child nodes without attributes, such as text nodes, add only a tab. Each child still
			/// adds exactly one tab.
			/// </summary>
			public string AddSingleLineDataOfChildNodeAttributesWithTabSpacing(XmlNode node)
			{
				StringBuilder stringBuilder = new StringBuilder(string.Empty);
				foreach (object obj in node.ChildNodes)
				{
					XmlNode childNode = (XmlNode)obj;
					this.AddAttrbiuteData(childNode, stringBuilder);
					stringBuilder.Append("\t");
				}
				return stringBuilder.ToString();
			}

			public string AddSingleLineDataOfChildNodeValuesWithTabSpacing(XmlNode node)
			{
				StringBuilder stringBuilder = new StringBuilder(string.Empty);
				foreach (object obj in node.ChildNodes)
				{
					XmlNode xmlNode = (XmlNode)obj;
					stringBuilder.Append(xmlNode.InnerText);
					stringBuilder.Append("\t");
				}
				return stringBuilder.ToString();
			}

			/// <summary>
			/// Returns the first event-table node whose Tag matches. List.Find returns null when
			/// nothing matches, including before the list is filled.
			/// </summary>
			internal XmlNode GetNodeBasedOnTAg(string tagAttributeValue)
			{
				return this.eventTableNodes.Find((XmlNode node) => node.Attributes != null && node.Attributes[TAG] != null && node.Attributes[TAG].Value == tagAttributeValue);
			}

			/// <summary>
			/// Only scans the children of top-level elements, not deeper descendants. It appends
			/// without clearing, so a second call adds duplicates.
			/// </summary>
			internal void FillEventTableNodesList(XmlDocument doc)
			{
				foreach (object obj in doc.ChildNodes)
				{
					XmlNode xmlNode = (XmlNode)obj;
					if (xmlNode.NodeType == XmlNodeType.Element)
					{
						foreach (object child in xmlNode.ChildNodes)
						{
							XmlNode childNode = (XmlNode)child;
							XmlAttributeCollection attributes = childNode.Attributes;
							if (attributes != null && (attributes.Count > 0 && attributes[TYPE] != null) && attributes[TYPE].Value == OTDR)
							{
								XmlAttribute xmlAttribute = attributes[TAGTYPE];
								if (xmlAttribute != null && xmlAttribute.Value == EVENTTABLE)
								{
									this.eventTableNodes.Add(childNode);
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// With one attribute, Text wins if present, otherwise that single attribute is used.
			/// With several, the values are joined with no separator, so Type="OTDR" Tag="A" gives
			/// "OTDRA".
			/// </summary>
			private void AddAttrbiuteData(XmlNode node, StringBuilder line)
			{
				if (node.Attributes != null)
				{
					XmlAttributeCollection attributes = node.Attributes;
					if (attributes.Count == 1)
					{
						if (attributes[TEXTATTRIBUTE] != null)
						{
							line.Append(attributes[TEXTATTRIBUTE].Value);
							return;
						}
						line.Append(attributes[0].Value);
						return;
					}
					else
					{
						foreach (object obj in attributes)
						{
							XmlAttribute xmlAttribute = (XmlAttribute)obj;
							line.Append(xmlAttribute.Value);
						}
					}
				}
			}

			/// <summary>
			/// Appends nothing when there is no Text attribute. Each DistanceUnit token is replaced
			/// by the string form of the configured distance unit.
			/// </summary>
			internal void AddTextAttrbiuteData(XmlNode node, StringBuilder line)
			{
				if (node.Attributes != null && node.Attributes["Text"] != null)
				{
					string value = node.Attributes["Text"].Value;
					string resolvedText = string.Empty;
					if (value.Contains(DISTANCEUNIT))
					{
						resolvedText = value.Replace(DISTANCEUNIT, FastReporterHaServices.CreateInstance().GetService<ApplicationSetting>().DistanceUnit.ToString());
					}
					else
					{
						resolvedText = value;
					}
					line.Append(resolvedText);
				}
			}

			private const string VALUETOBECALCULATED_ATTRIBUUTE = "ValueToBeCalculated";

			private const string TEXTATTRIBUTE = "Text";

			private const string TAB = "\t";

			private const string TAG = "Tag";

			/// <summary>
			/// Filled by FillEventTableNodesList and read by GetNodeBasedOnTAg. It is never
			/// cleared.
			/// </summary>
			private readonly List<XmlNode> eventTableNodes = new List<XmlNode>();

			private const string TYPE = "Type";

			private const string OTDR = "OTDR";

			private const string TAGTYPE = "TagType";

			private const string EVENTTABLE = "EventTable";

			private const string DISTANCEUNIT = "DistanceUnit";
	}
}
