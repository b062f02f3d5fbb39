/*
 * Writes a tab-separated text report from an XML layout held in a resource string. Plugins for the
 * selected measurement type first add their data for the selected measurements to that XML. The
 * root element's children are then walked in order: ExtraLine writes a blank line, the
 * MainApplication "Tableversion" node writes a product line, and attributed nodes without
 * ValueToBeCalculated write one line each through TextReportApi. Result and calculated nodes are
 * deferred and written afterwards, tables first and result sections last. strRecord buffers the
 * current line, and WriteLineInFile flushes it and resets it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using FastReporter.BL.PlugOperations;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.ReportingServices.Settings;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.PluginService.InstrumentRes;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices
{
    class TextFileOutput
    {
        /// <summary>
        /// Delimiter handed to TextReportApi when it formats single-line records.
        /// </summary>
        private const char DELIMITER = '*';

        private const string TEXT = "Text";

        private const string TAB = "\t";

        private const string MEASUREMENT_DETAIL_DATA = "MeasurementDetailData";

        private const string EVENT_DATA = "EventData";

        private const string VALUE_TO_BE_CALCULATED_ATTRIBUTE = "ValueToBeCalculated";

        private const string EVENT = "Event";

        private const string EVENT_ID = "EventID";

        private const string EXTRA_LINE = "ExtraLine";

        private const string RESULT_DATA = "ResultData";

        private const string TAG_TYPE = "TagType";

        private const string TOTAL_LOSS = "TotalLoss";

        private const string MAIN_APPLICATION = "MainApplication";

        private const string TEXT_ATTRIBUTE = "Text";

        private const string VERSION = "(v 4.90 (4.90.22024.17))";

        /// <summary>
        /// FileMode.Create truncates an existing file at filename, so any earlier content is lost
        /// even if writing later fails.
        /// </summary>
        private void CreateTextFile(string filename)
        {
            // The reader over the resource string is closed in the finally block below.
            var xmlString = XmlReader.Create(new StringReader(Resources.JDSUReportToDorlerex));

            XmlDocument iFiniti = new XmlDocument();
            iFiniti.Load(xmlString);
            // Set after Load, so this flag does not affect how the layout was parsed.
            iFiniti.PreserveWhitespace = true;

            FastReporterHaServices haServices = FastReporterHaServices.CreateInstance();

            PluginManager iplugserv = haServices.GetService<PluginManager>();
            // Plugins are chosen by the selected measurement type. Each updates the same
            // XmlDocument in place before anything is written, so the output reflects every
            // plugin's additions.
            var plugList = PlugOperationServices.GetListOfPLugsBySupportedMeasurementCombination
                           (haServices.GetService<IMeasurementWindowServices>().SelectedType);
            List<IMeasurement> selectedMeasurements = haServices.GetService<IMeasurementWindowServices>().SelectedMeasurements;

            foreach (var plugServices in plugList)
            {
                (plugServices as IUiPlugService).ReportingServices.UpdateXmlDocumentForTextFileOutput(selectedMeasurements, iFiniti);
            }

            // The file is created or truncated at the start. The writer and the XML reader are
            // closed even if an exception occurs later.
            StreamWriter strmWriter = new StreamWriter(new FileStream(filename, FileMode.Create, FileAccess.Write));
            try
            {
            // Holds the current line; WriteLineInFile writes it and swaps in a new empty builder.
            StringBuilder strRecord = new StringBuilder(string.Empty);
            TextReportApi api = new TextReportApi();
            api.FillEventTableNodesList(iFiniti);
            List<XmlNode> xnList = new List<XmlNode>();
            List<XmlNode> xnResultList = new List<XmlNode>();
            // Only element children at document level, which is the root element, are scanned
            // here; deeper nodes are handled in the deferred passes below.
            foreach (XmlNode node in iFiniti.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        // The buffer is normally empty at this point, so this produces a blank
                        // line.
                        if (childNode.Name == EXTRA_LINE)
                        {
                            WriteLineInFile(ref strRecord, strmWriter);
                        }
                        else if (childNode.Attributes?[TAG_TYPE] != null && childNode.Attributes[TAG_TYPE].Value == RESULT_DATA)
                        {
                            xnResultList.Add(childNode);
                        }
                        else if (childNode.Attributes?[TAG_TYPE] != null && childNode.Attributes[TAG_TYPE].Value == MAIN_APPLICATION)
                        {
                            // Only a MainApplication node named "Tableversion" writes output;
                            // other MainApplication nodes produce nothing.
                            if (childNode.Name == "Tableversion")
                            {
                                string value = $"{Application.ProductName}{VERSION}";
                                childNode.InnerText = value;
                                api.AddTextAttrbiuteData(childNode, strRecord);
                                strRecord.Append(TAB);
                                strRecord.Append(9);
                                strRecord.Append(TAB);
                                strRecord.Append(value);
                                // The loop runs for i = 0..6, appending seven tabs before the
                                // final number.
                                for (int i = 0; i <= 6; i++)
                                {
                                    strRecord.Append(TAB);
                                }

                                // StringBuilder formats the double with the current culture, so it
                                // appears as "1,234" under cultures that use a comma.
                                strRecord.Append(1.234);
                                WriteLineInFile(ref strRecord, strmWriter);
                            }
                        }
                        else if (childNode.Attributes != null && childNode.Attributes[VALUE_TO_BE_CALCULATED_ATTRIBUTE] == null)
                        {
                            // Nodes that have attributes but no ValueToBeCalculated attribute are
                            // formatted as one line by TextReportApi.
                            strRecord.Append(api.GetSingleLineDataWithValueHavingDelimitter(childNode, DELIMITER));
                            WriteLineInFile(ref strRecord, strmWriter);
                        }
                        else
                        {
                            // Nodes without attributes, or marked ValueToBeCalculated, are
                            // deferred and written as tables below.
                            xnList.Add(childNode);
                        }
                    }
                }
            }

            if (xnList.Count > 0)
            {
                foreach (XmlNode xn in xnList)
                {
                    if (xn != null)
                    {
                        // Each deferred table starts with a title line from its Text attribute,
                        // which must be present.
                        strRecord.Append(xn.Attributes["Text"].Value);
                        WriteLineInFile(ref strRecord, strmWriter);

                        if (xn.ChildNodes != null && xn.ChildNodes.Count > 0)
                        {
                            List<XmlNode> xnListMeasurementDetailData = new List<XmlNode>();
                            List<XmlNode> xnListEventData = new List<XmlNode>();
                            List<XmlNode> xnListTotalLoss = new List<XmlNode>();
                            foreach (XmlNode childNode in xn.ChildNodes)
                            {
                                if (childNode.Name == EVENT_DATA)
                                {
                                    xnListEventData.Add(childNode);
                                }
                                else if (childNode.Name == MEASUREMENT_DETAIL_DATA)
                                {
                                    xnListMeasurementDetailData.Add(childNode);
                                }
                                else if (childNode.Name == TOTAL_LOSS)
                                {
                                    xnListTotalLoss.Add(childNode);
                                }
                            }

                            // Header columns come from the MeasurementDetailData and EventData
                            // children with the most child nodes, so the header fits the widest
                            // entry. Each table needs at least one of each, or First() throws
                            // InvalidOperationException.
                            var xnMeasurementDetailData =
                                xnListMeasurementDetailData.OrderByDescending(t => t.ChildNodes.Count).First();
                            foreach (XmlNode measurementDetailDataProp in xnMeasurementDetailData.ChildNodes)
                            {
                                if (measurementDetailDataProp.Attributes != null && measurementDetailDataProp.Attributes.Count > 0)
                                {
                                    strRecord.Append(measurementDetailDataProp.Attributes[TEXT_ATTRIBUTE].Value);
                                    strRecord.Append(TAB);
                                }
                            }

                            var xnEventData = xnListEventData.OrderByDescending(t => t.ChildNodes.Count).First();
                            foreach (XmlNode eventDataProp in xnEventData.ChildNodes)
                            {
                                if (eventDataProp.Name == EVENT)
                                {
                                    foreach (XmlNode eventProp in eventDataProp.ChildNodes)
                                    {
                                        if (eventProp.Attributes != null && eventProp.Attributes.Count > 0)
                                        {
                                            strRecord.Append(eventProp.Attributes[TEXT_ATTRIBUTE].Value);
                                            strRecord.Append(TAB);
                                        }
                                    }
                                }
                            }

                            WriteLineInFile(ref strRecord, strmWriter);

                            // The second header row has one empty cell for every detail child,
                            // then the EventID of each attributed event property and the Text of
                            // each total-loss property.
                            foreach (XmlNode measurementDetailDataProp in xnMeasurementDetailData.ChildNodes)
                            {
                                strRecord.Append(string.Empty);
                                strRecord.Append(TAB);
                            }

                            foreach (XmlNode eventDataProp in xnEventData.ChildNodes)
                            {
                                if (eventDataProp.Name == EVENT)
                                {
                                    foreach (XmlNode eventProp in eventDataProp.ChildNodes)
                                    {
                                        if (eventProp.Attributes != null && eventProp.Attributes.Count > 0)
                                        {
                                            strRecord.Append(eventProp.Attributes[EVENT_ID].Value);
                                            strRecord.Append(TAB);
                                        }
                                    }
                                }
                            }

                            if (xnListTotalLoss.Count > 0)
                            {
                                foreach (XmlNode totalLoss in xnListTotalLoss[0].ChildNodes)
                                {
                                    if (totalLoss.Attributes != null && totalLoss.Attributes.Count > 0)
                                    {
                                        strRecord.Append(totalLoss.Attributes[TEXT_ATTRIBUTE].Value);
                                        strRecord.Append(TAB);
                                    }
                                }
                            }

                            WriteLineInFile(ref strRecord, strmWriter);

                            // Row i pairs the i-th MeasurementDetailData, EventData and (if any)
                            // TotalLoss node, so those lists must run in parallel. Example: three
                            // measurements give three of each and three rows. Detail values are
                            // written for every child node, while event values are written only
                            // for attributed properties.
                            int nodesCount = xnListMeasurementDetailData.Count;
                            for (int i = 0; i < nodesCount; i++)
                            {
                                foreach (XmlNode measurementDetailDataPropValue in xnListMeasurementDetailData[i].ChildNodes)
                                {
                                    strRecord.Append(measurementDetailDataPropValue.InnerText);
                                    strRecord.Append(TAB);
                                }

                                foreach (XmlNode eventDataProp in xnListEventData[i].ChildNodes)
                                {
                                    if (eventDataProp.Name == EVENT)
                                    {
                                        foreach (XmlNode eventPropValue in eventDataProp.ChildNodes)
                                        {
                                            if (eventPropValue.Attributes != null && eventPropValue.Attributes.Count > 0)
                                            {
                                                strRecord.Append(eventPropValue.InnerText);
                                                strRecord.Append(TAB);
                                            }
                                        }
                                    }
                                }

                                if (xnListTotalLoss.Count > 0)
                                {
                                    foreach (XmlNode totalLossPropValue in xnListTotalLoss[i].ChildNodes)
                                    {
                                        strRecord.Append(totalLossPropValue.InnerText);
                                        strRecord.Append(TAB);
                                    }
                                }

                                WriteLineInFile(ref strRecord, strmWriter);
                            }
                        }
                    }

                    // The buffer is already empty here, so these two calls write two blank lines
                    // that separate one table from the next.
                    WriteLineInFile(ref strRecord, strmWriter);
                    WriteLineInFile(ref strRecord, strmWriter);
                }
            }

            // Each result section writes a title line, then one line of Text attributes with
            // "DistanceUnit" replaced by the current unit's enum name. Example: "Length
            // (DistanceUnit)" becomes "Length (km)".
            if (xnResultList.Count > 0)
            {
                foreach (XmlNode xnResult in xnResultList)
                {
                    if (xnResult.Attributes != null && xnResult.Attributes.Count > 0)
                    {
                        strRecord.Append(xnResult.Attributes.GetNamedItem(TEXT_ATTRIBUTE).Value);
                        strRecord.Append(TAB);
                    }

                    WriteLineInFile(ref strRecord, strmWriter);

                    foreach (XmlNode resultData in xnResult.ChildNodes)
                    {
                        if (resultData.Attributes != null && resultData.Attributes.Count > 0)
                        {
                            var valueToBeAppended = resultData.Attributes.GetNamedItem(TEXT_ATTRIBUTE).Value;
                            string distanceUnit;
                            if (valueToBeAppended.Contains("DistanceUnit"))
                            {
                                distanceUnit = valueToBeAppended.Replace("DistanceUnit",
                                    FastReporterHaServices.CreateInstance().GetService<ApplicationSetting>()
                                        .DistanceUnit.ToString());
                            }
                            else
                            {
                                distanceUnit = valueToBeAppended;
                            }
                            strRecord.Append(distanceUnit);
                            strRecord.Append(TAB);
                        }
                    }

                    WriteLineInFile(ref strRecord, strmWriter);
                    // Two AppendLine calls plus WriteLine's own terminator leave blank lines
                    // between result sections.
                    strRecord.AppendLine("");
                    strRecord.AppendLine("");
                    WriteLineInFile(ref strRecord, strmWriter);
                }
            }

            }
            finally
            {
                // Closing the writer flushes its buffered text to the file; this runs even if an
                // exception occurred above.
                xmlString.Close();
                strmWriter.Close();
            }
        }

        /// <summary>
        /// ref lets the caller's variable receive the new empty builder, so the next line starts
        /// clean. The buffered text is written followed by a line terminator.
        /// </summary>
        private void WriteLineInFile(ref StringBuilder strRecord, StreamWriter s)
        {
            s.WriteLine(strRecord);
            strRecord = new StringBuilder(string.Empty);
        }
    }
}
