/*
 * Fills an XML report template for OTDR text-file output with values taken from the measurements
 * in OtdrBaseFileProcessing.SelectedMeasurements. UpdateXmlDocument sorts the template's
 * OTDR-typed nodes into identification, summary, event-table and settings groups by their TagType
 * attribute. It also groups the selected measurements by displayed wavelength, then fills each
 * group in turn. Many summary and settings values are strings joined with the * delimiter, with
 * slots for 1310, 1550 and 1625 nm ahead of any other wavelength. Event-table nodes receive
 * generated MeasurementDetailData and EventData children holding per-event A-to-B, B-to-A and
 * average entries. Span-start and span-end inclusion settings decide which events are counted and
 * written.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Ralsanex.Kernos;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Common;
using System.Collections.Generic;
using System.Text;
using Ralsanex.Otdr;
using System.Collections.ObjectModel;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos.Optical;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    /// <summary>
    /// This class contains the methods for creating files for all Otdr text file plugins.
    /// </summary>
    internal class OtdrTextFileData
    {
        #region Private Constants
        /// <summary>
        /// Template markers. A node is handled only when its Type attribute equals OTDR. Its
        /// TagType attribute picks the identification, summary, event-table or settings group, and
        /// its Tag attribute names the value to write into it.
        /// </summary>
        private const string TYPE = "Type";
        private const string OTDR = "OTDR";
        private const string TEXT = "Text";
        /// <summary>
        /// Separator between the values of every multi-value text this class writes.
        /// AppendContentToValue splits merged text on it to find repeats, so a value that itself
        /// contains * would be treated as several entries there.
        /// </summary>
        private const string DELIMITTER = "*";
        private const string TAG = "Tag";
        private const string TAGTYPE = "TagType";
        private const string IDENTIFICATION = "Identification";
        private const string SUMMARY = "Summary";
        /// <summary>
        /// TagType values that route a template node to FillIdentification, FillSummary,
        /// FillEventTableNodes or FillSettingsNodes; nodes with any other TagType are left
        /// untouched.
        /// </summary>
        private const string EVENTTABLE = "EventTable";
        private const string SETTINGS = "Settings";
        private const string LOSS = "Loss";
        private const string REFLECTANCE = "Reflectance";
        private const string SLOPE = "Slope";
        private const string SPANS = "Spans";
        /// <summary>
        /// Element name of the block created for each measurement under an event-table node. It
        /// holds the cable ID, fibre ID and wavelength elements and is always followed by one
        /// EventData sibling.
        /// </summary>
        private const string MEASUREMENTDETAILDATA = "MeasurementDetailData";
        private const string CABLEID_TAG = "CableID";
        private const string FIBERID_TAG = "FiberID";
        private const string LAMBDA_TAG = "Lambda";
        /// <summary>
        /// Labels stored in the Text attribute of the cable, fibre and wavelength elements; the
        /// element names come from the matching _TAG constants.
        /// </summary>
        private const string CABLEID_TEXT = "ID Cable";
        private const string FIBERID_TEXT = "ID Fibre";
        private const string LAMBDA_TEXT = "Wavelength";
        private const string EVENTDATA = "EventData";
        private const string EVENT = "Event";
        private const string EVENTID = "EventID";
        /// <summary>
        /// Element names and Text labels of the three value elements that the Add...Node helpers
        /// attach to each Event element.
        /// </summary>
        private const string DIRECTIONATOBTEXT = "Direction A-->B";
        private const string DIRECTIONATOBTAG = "DirectionAtoB";
        private const string DIRECTIONBTOATEXT = "Direction A<--B";
        private const string DIRECTIONBTOATAG = "DirectionBtoA";
        private const string AVERAGETEXT = "Average";
        private const string AVERAGETAG = "DirectionAverage";
        private const string VALUETOBECALCULATED_ATTRIBUUTE = "ValueToBeCalculated";
        /// <summary>
        /// Settings tags that GetSettingsData treats like their threshold counterparts; for example
        /// AverageLoss reads the same splice-loss fail value as LossThresholds.
        /// </summary>
        private const string AVERAGE_LOSS = "AverageLoss";
        private const string AVERAGE_CONNECTORLOSS = "AverageConnectorLoss";
        private const string AVERAGE_SLOPE = "AverageSlope";
        private const string AVERAGE_REFLECTANCE = "AverageReflectance";
        private const string NUMBEROFFIBERS = "NumberOfFibers";
        private const string NUMBEROFSPANS = "NumberOfSpans";
        private const string NUMBEROFSPLICES = "NumberOfSplices";
        private const string DIRECTION = "Direction";
        /// <summary>
        /// Labels written into the Direction node by FillDirectionNodeData, each followed by a tab
        /// and a flag digit.
        /// </summary>
        private const string ATOBTEXT = "A-->B";
        private const string BTOATEXT = "B<--A";
        private const string AVERAGEDIRECTIONTEXT = "A<->B";
        private const string WAVELENGTH_SPACING_THRESHOLD = "WavelengthSpacingThreshold";
        /// <summary>
        /// Tag values recognised by GetValueOfSummaryNodes: Lambda, NumberOfFibers, RBS and
        /// RealWavelength are checked by name, and every other tag, including IOR and Pulse, goes
        /// to GetValueforIorAndPulse.
        /// </summary>
        private const string IOR = "IOR";
        private const string RBS = "RBS";
        private const string REALWAVELENGTH = "RealWavelength";
        private const string PULSE = "Pulse";
        private const string LAMBDA = "Lambda";
        private const string TAB = "\t";
        private const string HIPHON = "-";
        private const string CONNECTORTHRESHOLD = "ConnectorThreshold";
        private const string LOSSTHRESHOLDS = "LossThresholds";
        private const string REFLECTANCETHRESHOLD = "ReflectanceThreshold";
        private const string SLOPETHRESHOLDS = "SlopeThresholds";
        private const string CABLEMANUFACTURER = "CableManufacturer";
        private const string FIBERTYPE = "FiberType";
        private const string LOCATIONA = "LocationA";
        private const string LOCATIONB = "LocationB";
        private const string MODULE = "Module";
        private const string MODULENUMBER = "ModuleNumber";
        private const string TOTALLOSSTAG = "Totalloss";
        /// <summary>
        /// Written as the EventID attribute of the three elements of the closing Loss event, where
        /// other events carry their event number.
        /// </summary>
        private const string TOTALLOSSTEXT = "Total loss";
        private const string TOTALLOSS = "TotalLoss";
        private const string NUMBEROFLAUNCHCABLES = "NumberOfLaunchCables";
        private const string LAUNCHLEVELSPANSTART = "LaunchLevel, SpanStart";
        private const string STARTTABLE = "StartTable";
        /// <summary>
        /// Template line of the first Start Table entry. FillStartTableNodeData shifts the slope,
        /// reflectance and span lines by one, two and three lines respectively for each selected
        /// file beyond the first.
        /// </summary>
        private const int LOSSLINE = 110;

        /// <summary>
        /// Line to fill Slope data in Start Table Node.
        /// </summary>
        private const int SLOPELINE = 116;

        /// <summary>
        /// Line to fill Reflectance in Start Table Node.
        /// </summary>
        private const int REFLECTANCELINE = 122;

        /// <summary>
        /// Line to fill Span data in Start Table node.
        /// </summary>
        private const int SPANLINE = 128;

        /// <summary>
        /// Number of columns to be filled.
        /// </summary>
        private const int CONSTANTCOLUMNNO = 4;

        /// <summary>
        /// Column width for Loss.
        /// </summary>
        private const int CONSTANTCOLUMNWIDTHFORLOSS = 3;

        /// <summary>
        /// Column width for Reflectance.
        /// </summary>
        private const int CONSTANTCOLUMNWIDTHFORREFLECTANCE = 2;

        /// <summary>
        /// Column No for PMD.
        /// </summary>
        private const int PMDCOLUMNNO = 3;

        /// <summary>
        /// Column width for Loss PMD.
        /// </summary>
        private const int PMDCOLUMNWIDTHFORLOSS = 4;

        /// <summary>
        /// Column No for Chromatic Dispersion.
        /// </summary>
        private const int CDCOLUMNNO = 28;

        /// <summary>
        /// Column width for Chromatic Dispersion.
        /// </summary>
        private const int CDCOLUMNWIDTHFORLOSS = 2;

        /// <summary>
        /// Column No for APC.
        /// </summary>
        private const int APCOLUMNNO = 3;

        /// <summary>
        /// Column width for APC.
        /// </summary>
        private const int APCOLUMNWIDTHFORLOSS = 2;

        /// <summary>
        /// Column No for Launch level span start.
        /// </summary>
        private const int LTSCOLUMNNO = 6;

        /// <summary>
        /// Column width for Launch level span start.
        /// </summary>
        private const int LTSCOLUMNWIDTHFORLOSS = 0;

        private const string SPANSTART = "SpanStart";
        private const string SPANEND = "SpanEnd";

        /// <summary>
        /// Settings object fetched once from OtdrProperties.CreateInstance when this object is
        /// built. It supplies the default span-inclusion flags and the pulse baseline; several
        /// methods fetch their own instance instead of using this field.
        /// </summary>
        private OtdrProperties otdrProperties = OtdrProperties.CreateInstance();

        #endregion

        #region Internal Methods

        /// <summary>
        /// Updates the XML document.
        /// </summary>
        /// <param name="doc">The document.</param>
        internal void UpdateXmlDocument(XmlDocument doc)
        {
            // Buckets for the template nodes, one per TagType; they are filled by the scan below
            // and each handed to the matching Fill method.
            List<XmlNode> identificationNodes = new List<XmlNode>();
            List<XmlNode> summaryNodes = new List<XmlNode>();
            List<XmlNode> eventTableNodes = new List<XmlNode>();
            List<XmlNode> settingsNodes = new List<XmlNode>();
            List<string> wavelengths = new List<string>();
            // Keyed by the displayed wavelength string and filled by
            // FindWavelengthOfSelectedFiles. Iteration follows string comparison rather than
            // numeric order: "1310" comes before "1550", but "850" would come after "1625" because
            // the keys are compared character by character.
            SortedDictionary<string, List<IMeasurement>> wavelengthMeasurementsList =
                new SortedDictionary<string, List<IMeasurement>>();

            // Get Identification, Summary, EventTable & Settings nodes
            foreach (XmlNode node in doc.ChildNodes)
            {
                // Only element children of the document, in practice the root, are inspected, and
                // only their direct children are classified. OTDR nodes nested any deeper are not
                // filled.
                if (node.NodeType == XmlNodeType.Element)
                {
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        XmlAttributeCollection attributeCollection = childNode.Attributes;

                        // Nodes without attributes, such as text or comment nodes, have a null or
                        // empty collection and are skipped.
                        if ((attributeCollection != null) &&
                            (attributeCollection.Count > 0))
                        {
                            // The Type check comes first, so a node with a TagType but no
                            // Type="OTDR" is ignored.
                            if ((attributeCollection[TYPE] != null)
                                && (attributeCollection[TYPE].Value == OTDR))
                            {
                                // A node of OTDR type without a TagType, or with an unrecognised
                                // one, is collected nowhere and keeps its template text.
                                XmlAttribute attribute = attributeCollection[TAGTYPE];

                                if (attribute != null)
                                {
                                    if (attribute.Value == IDENTIFICATION)
                                    {
                                        identificationNodes.Add(childNode);
                                    }
                                    else if (attribute.Value == SUMMARY)
                                    {
                                        summaryNodes.Add(childNode);
                                    }
                                    else if (attribute.Value == EVENTTABLE)
                                    {
                                        eventTableNodes.Add(childNode);
                                    }
                                    else if (attribute.Value == SETTINGS)
                                    {
                                        settingsNodes.Add(childNode);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            try
            {
                // Selected Measurements
                wavelengths = FindWavelengthOfSelectedFiles(wavelengthMeasurementsList);

                // The four fill steps each write only into their own node group. The event-table
                // step is the one that appends new elements to the document.
                this.FillIdentification(identificationNodes);
                this.FillSettingsNodes(settingsNodes, wavelengths);
                this.FillEventTableNodes(doc, eventTableNodes, wavelengthMeasurementsList);
                this.FillSummary(summaryNodes, wavelengths, wavelengthMeasurementsList);
            }
            catch (Exception) { throw; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This method fills the Summary nodes of the plugins Xml document.
        /// </summary>
        /// <param name="summaryNodes">The summary nodes to be filled.</param>
        /// <param name="wavelengths">The available wavelengths.</param>
        /// <param name="wavelengthMeasurementsList">The now duplicated measurements list which will be sent to fetch the required measurements for 
        /// each wavelength.</param>
        private void FillSummary(List<XmlNode> summaryNodes, List<string> wavelengths, SortedDictionary<string, List<IMeasurement>> wavelengthMeasurementsList)
        {
            // Each summary node with a Tag attribute has its whole InnerText replaced by the
            // computed value. Nodes without a Tag keep their template text.
            foreach (XmlNode childNode in summaryNodes)
            {
                XmlAttributeCollection attributeCollection = childNode.Attributes;

                if ((attributeCollection != null) &&
                    (attributeCollection.Count > 0))
                {
                    XmlAttribute attribute = attributeCollection[TAG];
                    
                    if (attribute != null)
                    {
                        childNode.InnerText = GetValueOfSummaryNodes(attribute.Value, wavelengths, wavelengthMeasurementsList);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the value foor Rbs and real wave length nodes.
        /// </summary>
        /// <param name="tagAttributeText">The tag attribute text.</param>
        /// <param name="wavelengths">The available wavelengths.</param>
        /// <param name="wavelengthMeasurementsList">The now duplicated measurements list which will be sent to fetch the required measurements for 
        /// each wavelength.</param>
        /// <returns></returns>
        private string GetValueforRbsAndRealWavelength(string tagAttributeText, 
            List<string> wavelengths, 
            SortedDictionary<string, List<IMeasurement>> wavelengthMeasurementsList)
        {
            // Builds one slot per wavelength, each ending in the delimiter: fixed slots for 1310,
            // 1550 and 1625 first, then one per other selected wavelength in dictionary order.
            // With 1310 = a, 1550 = b and no 1625, the result is "a*b**"; the empty 1625 slot
            // keeps later positions aligned.
            string mergedValue = string.Empty;

            List<IMeasurement> measurements1310 = new List<IMeasurement>();
            List<IMeasurement> measurements1550 = new List<IMeasurement>();
            List<IMeasurement> measurements1625 = new List<IMeasurement>();

            // Get the 1310,1550 & 1625 fiber file measurements if they are selected.
            if (wavelengthMeasurementsList.ContainsKey("1310"))
            {
                List<IMeasurement> value = null;
                wavelengthMeasurementsList.TryGetValue("1310", out value);
                measurements1310.AddRange(value);
            }

            if (wavelengthMeasurementsList.ContainsKey("1550"))
            {
                List<IMeasurement> value = null;
                wavelengthMeasurementsList.TryGetValue("1550", out value);
                measurements1550.AddRange(value);
            }

            if (wavelengthMeasurementsList.ContainsKey("1625"))
            {
                List<IMeasurement> value = null;
                wavelengthMeasurementsList.TryGetValue("1625", out value);
                measurements1625.AddRange(value);
            }

            // Append the 1310 nm Details.
            if (measurements1310.Count > 0)
            {
                if (tagAttributeText == OtdrTextFileData.RBS)
                {
                    // The group index 2 and the field name must match the summary layout of the
                    // measurement. A different layout throws, and the exception is passed on to
                    // the caller.
                    string value = measurements1310[0].MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList[2].Fields["Backscatter"].DisplayValue;
                    mergedValue = mergedValue + value + OtdrTextFileData.DELIMITTER;
                }
                else if (tagAttributeText == OtdrTextFileData.REALWAVELENGTH)
                {
                    // RealWavelength is taken from the measurement treated as an OtdrMeasurement.
                    string value = (measurements1310[0] as OtdrMeasurement).GetRealWavelength();
                    mergedValue = mergedValue + value + OtdrTextFileData.DELIMITTER;
                }
            }
            else
            {
                // An unselected standard wavelength still contributes a bare delimiter, so a
                // consumer can read the 1310, 1550 and 1625 values by position.
                mergedValue += OtdrTextFileData.DELIMITTER;
            }

            // Append the 1550 nm Details.
            if (measurements1550.Count > 0)
            {
                if (tagAttributeText == OtdrTextFileData.RBS)
                {
                    string value = measurements1550[0].MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList[2].Fields["Backscatter"].DisplayValue;
                    mergedValue = mergedValue + value + OtdrTextFileData.DELIMITTER;
                }
                else if (tagAttributeText == OtdrTextFileData.REALWAVELENGTH)
                {
                    string value = (measurements1550[0] as OtdrMeasurement).GetRealWavelength();
                    mergedValue = mergedValue + value + OtdrTextFileData.DELIMITTER;
                }
            }
            else
            {
                mergedValue += OtdrTextFileData.DELIMITTER;
            }

            // Append the 1625 nm Details.
            if (measurements1625.Count > 0)
            {
                if (tagAttributeText == OtdrTextFileData.RBS)
                {
                    string value = measurements1625[0].MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList[2].Fields["Backscatter"].DisplayValue;
                    mergedValue = mergedValue + value + OtdrTextFileData.DELIMITTER;
                }
                else if (tagAttributeText == OtdrTextFileData.REALWAVELENGTH)
                {
                    string value = (measurements1625[0] as OtdrMeasurement).GetRealWavelength();
                    mergedValue = mergedValue + value + OtdrTextFileData.DELIMITTER;
                }
            }
            else
            {
                mergedValue += OtdrTextFileData.DELIMITTER;
            }

            // Append the wavelengths other than 1310,1550 & 1625 nm.
            foreach (KeyValuePair<string, List<IMeasurement>> item in wavelengthMeasurementsList)
            {
                if ((item.Key != "1310") && (item.Key != "1550") && (item.Key != "1625"))
                {
                    IMeasurement value = item.Value[0];
                    if (tagAttributeText == OtdrTextFileData.RBS)
                    {
                        string rbsValue = value.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList[2].Fields["Backscatter"].DisplayValue;
                        mergedValue = mergedValue + rbsValue + OtdrTextFileData.DELIMITTER;
                    }
                    else if (tagAttributeText == OtdrTextFileData.REALWAVELENGTH)
                    {
                        string realwavelength = (value as OtdrMeasurement).GetRealWavelength();
                        mergedValue = mergedValue + realwavelength + OtdrTextFileData.DELIMITTER;
                    }
                }
            }

            return mergedValue; 
        }

        /// <summary>
        /// This method fills the Summary nodes of the plugins Xml document.
        /// </summary>
        /// <param name="tagAttributeText">The tag attribute text which tells us about the value to be calculated.</param>
        /// <param name="wavelengths">The available wavelengths.</param>
        /// <param name="wavelengthMeasurementsList">The now duplicated measurements list which will be sent to fetch the required measurements for 
        /// each wavelength.</param>
        private string GetValueOfSummaryNodes(string tagAttributeText, List<string> wavelengths,
            SortedDictionary<string, List<IMeasurement>> wavelengthMeasurementsList)
        {
            // Dispatches on the Tag value: Lambda builds a label list, NumberOfFibers counts
            // files, RBS and RealWavelength go to the per-wavelength builder, and anything else
            // goes to the IOR/Pulse builder.
            string value = string.Empty;
            OtdrProperties.CreateInstance();
            if (tagAttributeText == LAMBDA)
            {
                // The three standard labels are always listed, even when no file uses them.
                // Selected wavelengths follow, and AppendContentToValue drops repeats. With
                // selected ["1490","1550"] the result is "1310 nm*1550 nm*1625 nm*1490 nm", with
                // no trailing delimiter, unlike the other summary values.
                string preString = 1310.ToString() + " nm";
                (value) = this.AppendContentToValue(value, preString);

                string postString = 1550.ToString() + " nm";
                value = this.AppendContentToValue(value, postString);

                string puplinString = 1625.ToString() + " nm";
                value = this.AppendContentToValue(value, puplinString);

                foreach (string item in wavelengths)
                {
                    string measurementValue = item + " nm";
                    value = this.AppendContentToValue(value, measurementValue);
                }
            }
            else if (tagAttributeText == NUMBEROFFIBERS)
            {
                // Assign the selected no.s of measurements 
                value = OtdrBaseFileProcessing.SelectedMeasurements.Count.ToString();
            }
            else if (tagAttributeText == RBS || tagAttributeText == REALWAVELENGTH)
            {
                value = GetValueforRbsAndRealWavelength(tagAttributeText, wavelengths, wavelengthMeasurementsList);
            }
            else // IOR or Pulse
            {
                // A tag that is neither IOR nor Pulse still reaches this builder. It then yields
                // only bare delimiters for the standard wavelengths that are not selected.
                value = GetValueforIorAndPulse(tagAttributeText, wavelengthMeasurementsList);
            }

            return value;
        }

        /// <summary>
        /// Gets the value forIor and pulse.
        /// </summary>
        /// <param name="tagAttributeText">The tag attribute text.</param>
        /// <param name="wavelengthMeasurementsList">The now duplicated measurements list which will be sent to fetch the required measurements for 
        /// each wavelength.</param>
        /// <returns></returns>
        private string GetValueforIorAndPulse(string tagAttributeText, 
            SortedDictionary<string, List<IMeasurement>> wavelengthMeasurementsList)
        {
            // Same gathering of the standard-wavelength measurements as in
            // GetValueforRbsAndRealWavelength; each list stays empty when its key is absent.
            List<IMeasurement> measurements1310 = new List<IMeasurement>();
            List<IMeasurement> measurements1550 = new List<IMeasurement>();
            List<IMeasurement> measurements1625 = new List<IMeasurement>();

            // Get the 1310,1550 & 1625 fiber file measurements if they are selected.
            if (wavelengthMeasurementsList.ContainsKey("1310"))
            {
                List<IMeasurement> value = null;
                wavelengthMeasurementsList.TryGetValue("1310", out value);
                measurements1310.AddRange(value);
            }

            if (wavelengthMeasurementsList.ContainsKey("1550"))
            {
                List<IMeasurement> value = null;
                wavelengthMeasurementsList.TryGetValue("1550", out value);
                measurements1550.AddRange(value);
            }

            if (wavelengthMeasurementsList.ContainsKey("1625"))
            {
                List<IMeasurement> value = null;
                wavelengthMeasurementsList.TryGetValue("1625", out value);
                measurements1625.AddRange(value); 
            }

            string mergedValue = string.Empty;
            // Leading entry: the value for the first key in sorted order, followed by two
            // delimiters, ahead of the per-wavelength slots. With only 1550 selected and IOR v,
            // the result is "v***v**": the lead "v**", then "*" for 1310, "v*" for 1550 and "*"
            // for 1625. First() throws InvalidOperationException when the dictionary is empty.
            if (tagAttributeText == IOR)
            {
                // IOR is read as a display string from the Summary data, group index 2, using the
                // IOR constant as the field name.
                string iorValue = wavelengthMeasurementsList.First().Value[0].MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList[2].Fields[IOR].DisplayValue;
                mergedValue = mergedValue + iorValue + OtdrTextFileData.DELIMITTER + OtdrTextFileData.DELIMITTER;
            }
            else if (tagAttributeText == PULSE)
            {
                List<IMeasurement> measurement = wavelengthMeasurementsList.First().Value;
                double iorValue = GetPulseValueOfMeasurement(measurement);
                // The pulse is truncated to an integer, so 12.6 is written as "12". Both the
                // leading entry and the per-wavelength slots use the first measurement of their
                // list.
                mergedValue = mergedValue + ((int)iorValue).ToString() + OtdrTextFileData.DELIMITTER + OtdrTextFileData.DELIMITTER;
            }

            // Append the 1310 nm Details.
            if (measurements1310.Count > 0)
            {
                if (tagAttributeText == OtdrTextFileData.IOR)
                {
                    string value = measurements1310[0].MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList[2].Fields[IOR].DisplayValue;
                    mergedValue = mergedValue + value + OtdrTextFileData.DELIMITTER;
                }
                else if (tagAttributeText == OtdrTextFileData.PULSE)
                {
                    double value = GetPulseValueOfMeasurement(measurements1310);
                    mergedValue = mergedValue + ((int)value).ToString() + OtdrTextFileData.DELIMITTER;
                }
            }
            else
            {
                // An absent standard wavelength writes only the delimiter, keeping the
                // 1310/1550/1625 positions fixed as in the RBS builder.
                mergedValue += OtdrTextFileData.DELIMITTER;
            }

            // Append the 1550 nm Details.
            if (measurements1550.Count > 0)
            {
                if (tagAttributeText == OtdrTextFileData.IOR)
                {
                    string value = measurements1550[0].MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList[2].Fields[IOR].DisplayValue;
                    mergedValue = mergedValue + value + OtdrTextFileData.DELIMITTER;
                }
                else if (tagAttributeText == OtdrTextFileData.PULSE)
                {
                    double value = GetPulseValueOfMeasurement(measurements1550);
                    mergedValue = mergedValue + ((int)value).ToString() + OtdrTextFileData.DELIMITTER;
                }
            }
            else
            {
                mergedValue += OtdrTextFileData.DELIMITTER;
            }

            // Append the 1625 nm Details.
            if (measurements1625.Count > 0)
            {
                if (tagAttributeText == OtdrTextFileData.IOR)
                {
                    string value = measurements1625[0].MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList[2].Fields[IOR].DisplayValue;
                    mergedValue = mergedValue + value + OtdrTextFileData.DELIMITTER;
                }
                else if (tagAttributeText == OtdrTextFileData.PULSE)
                {
                    double value = GetPulseValueOfMeasurement(measurements1625);
                    mergedValue = mergedValue + ((int)value).ToString() + OtdrTextFileData.DELIMITTER;
                }
            }
            else
            {
                mergedValue += OtdrTextFileData.DELIMITTER;
            }

            // Append the wavelengths other than 1310,1550 & 1625 nm.
            foreach (KeyValuePair<string, List<IMeasurement>> item in wavelengthMeasurementsList) 
            {
                if ((item.Key != "1310") && (item.Key != "1550") && (item.Key != "1625")) 
                {
                    IMeasurement value = item.Value[0];
                    if (tagAttributeText == OtdrTextFileData.IOR) 
                    {
                        string iorValue = value.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList[2].Fields[IOR].DisplayValue;
                        StringBuilder appendTextontent = new StringBuilder();
                        appendTextontent.Append(iorValue + OtdrTextFileData.DELIMITTER);
                        mergedValue = mergedValue + appendTextontent.ToString() + OtdrTextFileData.DELIMITTER;
                    }
                    else if (tagAttributeText == OtdrTextFileData.PULSE) 
                    {
                        // GetPulseValue takes a single measurement, while the standard slots above
                        // use the list-based GetPulseValueOfMeasurement; both compute the pulse
                        // the same way.
                        double pulsevalue = GetPulseValue(value);
                        StringBuilder appendTextontent = new StringBuilder();
                        appendTextontent.Append(((int)pulsevalue).ToString() + OtdrTextFileData.DELIMITTER);
                        mergedValue = mergedValue + appendTextontent.ToString() + OtdrTextFileData.DELIMITTER;
                    }
                }
            }
            return mergedValue;
        }

        /// <summary>
        /// Gets the pulse value from the selected measurement.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <returns></returns>
        private double GetPulseValue(IMeasurement measurement)
        {
            // Reads the trace pulse, scales it by 10^9 and rounds it to one decimal; for example a
            // stored 1.0E-8 becomes 10.0. NaN is returned when PulseBaseLine is neither 0 nor 1.
            double pulseValue = double.NaN;
            double tempValue = double.NaN;
            double kernosValue = double.NaN;
            // For measurements of type "BDR" the pulse comes from the A-to-B trace of the
            // bidirectional trace; any other type must carry a SinglePulseTrace, otherwise the
            // cast throws InvalidCastException.
            if (measurement.MeasurementType == "BDR")
            {
                pulseValue = ((SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB).Pulse;
            }
            else
            {
                pulseValue = ((SinglePulseTrace)measurement.MeasurementReaderObject).Pulse;
            }
            pulseValue = pulseValue * Math.Pow(10, 9);
            ushort decimalDigitsCount = 0;
            // The rounding precision is fixed at one decimal place.
            decimalDigitsCount = 1;
            tempValue = Math.Round((double)pulseValue, decimalDigitsCount);
            // Both baselines, and both branches of the optical baseline, return the same rounded
            // value; only an unrecognised baseline changes the result, leaving it NaN.
            if (otdrProperties.PulseBaseLine == 0) //Optical BaseLine
            {
                if ((tempValue / 1000.0) >= 1.0)
                {
                    ///Pulse Width Value to be displayed in Nano seconds.
                    kernosValue = tempValue;
                }
                else
                {
                    kernosValue = tempValue;
                }
            }
            else if (otdrProperties.PulseBaseLine == 1) ///Electrical BaseLine
            {
                 kernosValue = tempValue;
            }

            return kernosValue;
        }

        /// <summary>
        /// Gets the pulse value of measurement.
        /// </summary>
        /// <param name="measurements">The measurement.</param>
        /// <returns></returns>
        private double GetPulseValueOfMeasurement(List<IMeasurement> measurements)
        {
            // List form of GetPulseValue. Only measurements[0] is read, so an empty list throws
            // ArgumentOutOfRangeException. It uses a locally fetched OtdrProperties that hides the
            // field of the same name.
            double pulseValue = double.NaN;
            double tempValue = double.NaN;
            OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
            double kernosValue = double.NaN;
            if (measurements[0].MeasurementType == "BDR")
            {
                pulseValue = ((SinglePulseTrace)((BidirectionalTrace)measurements[0].MeasurementReaderObject).TraceAB).Pulse;
            }
            else
            {
                pulseValue = ((SinglePulseTrace)measurements[0].MeasurementReaderObject).Pulse;
            }
            pulseValue = pulseValue * Math.Pow(10, 9);
            ushort decimalDigitsCount = 0;
            decimalDigitsCount = 1;
            tempValue = Math.Round((double)pulseValue, decimalDigitsCount);
            if (otdrProperties.PulseBaseLine == 0) //Optical BaseLine
            {
                if ((tempValue / 1000.0) >= 1.0)
                {
                    ///Pulse Width Value to be displayed in Nano seconds.
                    kernosValue = tempValue;
                }
                else
                {
                    kernosValue = tempValue;
                }
            }
            else if (otdrProperties.PulseBaseLine == 1) ///Electrical BaseLine
            {
                 kernosValue = tempValue;
            }

            return kernosValue;
        }

        /// <summary>
        /// Gets the start and end position of the SpanStart & SpanEnd events.
        /// </summary>
        /// <param name="spanstartIndex">Index of the spanstart.</param>
        /// <param name="spanEndIndex">Index of the span end.</param>
        /// <param name="measurement">The measurement.</param>
        private void GetSpanStartAndSpanEndPosition(ref int spanstartIndex, ref int spanEndIndex,
            IMeasurement measurement) 
        {
            // Fills the two ref indices with 1-based event IDs. For OTDR measurements it scans
            // every row, so when several rows carry a SpanStart or SpanEnd flag, the last one
            // wins. When no row is flagged, the caller's starting values (-1 at every call site)
            // remain.
            DataTable eventDataTable = null;
            if (measurement.MeasurementType == OtdrTextFileData.OTDR)
            {
                eventDataTable = measurement.MeasurementResultData["Measurement Events Table"];
                foreach (DataRow row in eventDataTable.Rows)
                {
                    // The Span_Type column text is parsed as EventStatus flags; text that is not a
                    // valid EventStatus name or value makes Enum.Parse throw ArgumentException.
                    EventStatus eventStatus = (EventStatus)Enum.Parse(typeof(EventStatus), row[Ralsanex.FastReporter.Otdr.Properties.Resource.Span_Type].ToString());
                    // Flag test, so a single row marked with both SpanStart and SpanEnd sets both
                    // indices.
                    if ((eventStatus & EventStatus.SpanStart) == EventStatus.SpanStart)
                    {
                        spanstartIndex = (int)row["Event ID"];
                    }

                    if ((eventStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                    {
                        spanEndIndex = (int)row["Event ID"];
                    }
                }
            }
            else
            {
                // Bidirectional measurements are not scanned: the span is taken as running from
                // event 1 to the last row of the bidirectional events table, so with 12 rows the
                // indices become 1 and 12.
                eventDataTable = measurement.MeasurementResultData["Bidirectional Measurement Events Table"];
                spanstartIndex = 1;
                spanEndIndex = eventDataTable.Rows.Count;
            }
        }

        /// <summary>
        /// Gets the span start and span end whether they are first or last events.
        /// </summary>
        /// <param name="spanStartFirstEvent">if set to <c>true</c> [span start first event].</param>
        /// <param name="spanEndLastEvent">if set to <c>true</c> [span end last event].</param>
        /// <param name="measurement">The measurement.</param>
        private void GetSpanStartAndSpanEndDetails(ref bool spanStartFirstEvent, ref bool spanEndLastEvent,
            IMeasurement measurement)
        {
            // Only ever sets the ref flags to true, so callers must start them at false. For OTDR
            // the flags mean the SpanStart row is at index 0 and the SpanEnd row is the last row
            // of the events table.
            DataTable eventDataTable = null;
            if (measurement.MeasurementType == OtdrTextFileData.OTDR)
            {
                eventDataTable = measurement.MeasurementResultData["Measurement Events Table"];

                foreach (DataRow row in eventDataTable.Rows)
                {
                    EventStatus eventStatus = (EventStatus)Enum.Parse(typeof(EventStatus), row[Ralsanex.FastReporter.Otdr.Properties.Resource.Span_Type].ToString());
                    if ((eventStatus & EventStatus.SpanStart) == EventStatus.SpanStart)
                    { 
                        // Rows.IndexOf is evaluated for each flagged row; a SpanStart flag on any
                        // row other than the first leaves spanStartFirstEvent false.
                        if (eventDataTable.Rows.IndexOf(row) == 0)
                        {
                            spanStartFirstEvent = true;
                        }
                    }

                    if ((eventStatus & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                    {
                        if (eventDataTable.Rows.IndexOf(row) == eventDataTable.Rows.Count - 1)
                        {
                            spanEndLastEvent = true;
                        }
                    }
                }
            }
            else
            {
                // For bidirectional measurements the first and last events of the A-to-B trace's
                // event table are compared with the first and last rows of the A-to-B results
                // table.
                Collection<Event> evetnsCollection = ((((measurement.MeasurementReaderObject) as Measure) as 
                    BidirectionalTrace).TraceAB).EventTable;
                int spanstartPosition = (int)evetnsCollection[0].Position;
                int spanEndPostion = (int)evetnsCollection[evetnsCollection.Count - 1].Position; 
                eventDataTable = measurement.MeasurementResultData["Trace A To B Measurement Events Table"];
                // The results-table position is converted from the application distance unit to
                // metres, then both sides are cast to int before comparing. A trace event at
                // 1234.9 m therefore matches a results position of 1234.2 m, since both truncate
                // to 1234.
                int spanstartPositionInResultsData = (int)Kernos.Convert.ToUnit((double)eventDataTable.Rows[0][Ralsanex.FastReporter.Otdr.Properties.Resource.Position], ServiceRepository.ApplicationSetting.DistanceUnit, Unit.m);
                int spanEndPostionInResultsData = (int)Kernos.Convert.ToUnit((double)eventDataTable.Rows[eventDataTable.Rows.Count - 1][Ralsanex.FastReporter.Otdr.Properties.Resource.Position], ServiceRepository.ApplicationSetting.DistanceUnit, Unit.m);
                if (spanstartPositionInResultsData == spanstartPosition) 
                {
                    spanStartFirstEvent = true;
                }

                if (spanEndPostionInResultsData == spanEndPostion) 
                {
                    spanEndLastEvent = true;
                }
            }
        }

        /// <summary>
        /// Fills the event table nodes.
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="eventTableNodes">The event table nodes.</param>
        /// <param name="wavelengthMeasurementsList">The now duplicated measurements list which will be sent to fetch the required measurements for 
        /// each wavelength.</param>
        private void FillEventTableNodes(XmlDocument doc, List<XmlNode> eventTableNodes, 
            SortedDictionary<string, List<IMeasurement>> wavelengthMeasurementsList)
        {
            // First pass over the selected measurements collects, in selection order, each file's
            // total event count and its count of events inside the span. Those counts set how many
            // Event rows every measurement receives, so all files get the same number of rows.
            int maxNumberOfEvents = -1;
            int maxNumberOfEventsBetweenSpanStartAndSpanEnd = -1;
            List<int> eventsCountList = new List<int>();
            List<int> eventsCountBetweenSpanStartAndSpanEndEventsList = new List<int>();
            // Get Max Number of events and the corresponding index for selected measurements.
            foreach (IMeasurement measurement in OtdrBaseFileProcessing.SelectedMeasurements)
            {
                DataTable eventDataTable = null;
                int spanstartIndex = -1;
                int spanEndIndex = -1;

                // These defaults are always overwritten, because GetSpanStartEndValues assigns its
                // out parameters; the per-measurement values are the ones used.
                bool includeSpanStartSelect = otdrProperties.IncludeSpanStartValues;
                bool includeSpanEndSelect = otdrProperties.IncludeSpanEndValues;

                OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out includeSpanStartSelect,
                    out includeSpanEndSelect, true, false);

                if (measurement.MeasurementType == OtdrTextFileData.OTDR)
                {
                    eventDataTable = measurement.MeasurementResultData["Measurement Events Table"];
                    eventsCountList.Add(measurement.MeasurementResultData["Measurement Events Table"].Rows.Count);
                }
                else
                {
                    eventDataTable = measurement.MeasurementResultData["Bidirectional Measurement Events Table"];
                    eventsCountList.Add(eventDataTable.Rows.Count);
                }

                this.GetSpanStartAndSpanEndPosition(ref spanstartIndex, ref spanEndIndex, measurement);

                int eventsBetweenSpanStartAndSpanEnd = -1;

                // Counts events between the span IDs, adding or removing the boundary events. With
                // span start 2 and span end 9: both boundaries included gives 8, neither gives 6,
                // and exactly one gives 7.
                if (includeSpanStartSelect && includeSpanEndSelect) 
                {
                    eventsBetweenSpanStartAndSpanEnd = spanEndIndex - spanstartIndex + 1;
                }
                else if(!includeSpanStartSelect && !includeSpanEndSelect) 
                {
                    eventsBetweenSpanStartAndSpanEnd = spanEndIndex - spanstartIndex - 1;
                }
                else  // Only one span is selected.
                {
                    eventsBetweenSpanStartAndSpanEnd = spanEndIndex - spanstartIndex;
                }

                // Negative counts, such as those produced when no span flags were found and both
                // indices stayed -1, are clamped to 0.
                eventsBetweenSpanStartAndSpanEnd = eventsBetweenSpanStartAndSpanEnd > 0 ? eventsBetweenSpanStartAndSpanEnd : 0;

                eventsCountBetweenSpanStartAndSpanEndEventsList.Add(eventsBetweenSpanStartAndSpanEnd);
            }

            // Max throws on an empty sequence, so at least one selected measurement is required.
            // That exception is passed on by the catch in UpdateXmlDocument.
            maxNumberOfEvents = eventsCountList.Max();
            maxNumberOfEventsBetweenSpanStartAndSpanEnd = eventsCountBetweenSpanStartAndSpanEndEventsList.Max();
            // IndexOf returns the first position holding the maximum, so on a tie the earliest
            // selected file wins. The position lines up with SelectedMeasurements because both
            // lists were built in the same loop order.
            int maxEventswavelngthMeasurement = eventsCountBetweenSpanStartAndSpanEndEventsList.IndexOf(maxNumberOfEventsBetweenSpanStartAndSpanEnd);

            // The file with the most in-span events drives the span, splice and launch-cable
            // counts written below.
            IMeasurement maxEventsMeasurement = OtdrBaseFileProcessing.SelectedMeasurements[maxEventswavelngthMeasurement];

            // Each of Loss, Slope, Reflectance and Spans is filled only if the template contains a
            // node with that Tag. Find returns the first match, so a second node with the same Tag
            // is left untouched.
            XmlNode loss = eventTableNodes.Find(node =>
                (node.Attributes != null && node.Attributes[TAG].Value == LOSS));

            if (loss != null)
            {
                this.AppendEventTableDataNodes(doc, wavelengthMeasurementsList, maxNumberOfEvents,
                    maxNumberOfEventsBetweenSpanStartAndSpanEnd, loss,
                    ValueToBeFilled.Loss);
            }

            XmlNode slope = eventTableNodes.Find(node =>
                (node.Attributes != null && node.Attributes[TAG].Value == SLOPE));

            if (slope != null)
            {
                this.AppendEventTableDataNodes(doc, wavelengthMeasurementsList, maxNumberOfEvents,
                    maxNumberOfEventsBetweenSpanStartAndSpanEnd, slope,
                    ValueToBeFilled.Slope);
            }

            XmlNode reflectance = eventTableNodes.Find(node =>
                (node.Attributes != null && node.Attributes[TAG].Value == REFLECTANCE));

            if (reflectance != null)
            {
                this.AppendEventTableDataNodes(doc, wavelengthMeasurementsList, maxNumberOfEvents,
                    maxNumberOfEventsBetweenSpanStartAndSpanEnd, reflectance, ValueToBeFilled.Reflectance);
            }

            XmlNode spans = eventTableNodes.Find(node =>
               (node.Attributes != null && node.Attributes[TAG].Value == SPANS));

            if (spans != null)
            {
                // The Spans label has its "DistanceUnit" placeholder replaced by the current unit
                // name before rows are added. Once replaced, the placeholder is gone, so a later
                // call finds nothing left to substitute.
                string spanNodeValue = spans.Attributes[OtdrTextFileData.TEXT].Value.Replace("DistanceUnit", 
                    ServiceRepository.ApplicationSetting.DistanceUnit.ToString());

                spans.Attributes[OtdrTextFileData.TEXT].Value = spanNodeValue;
                this.AppendEventTableDataNodes(doc, wavelengthMeasurementsList, maxNumberOfEvents, 
                    maxNumberOfEventsBetweenSpanStartAndSpanEnd, spans,
                    ValueToBeFilled.Span);
            }

            // These single-value nodes are filled after the event blocks. Each helper looks up its
            // own node and does nothing when the template lacks it.
            this.FillNumberOfSpansData(eventTableNodes, maxEventsMeasurement);

            this.FillSpliceCountData(eventTableNodes, maxEventsMeasurement);

            FillDirectionNodeData(eventTableNodes);

            FillWavelengthSpacingThresholdNodeData(eventTableNodes, wavelengthMeasurementsList.Keys.ToList());

            FillNumberOfLaunchCablesNodeData(eventTableNodes, maxEventsMeasurement);

            FillStartTableNodeData(eventTableNodes);
        }

        /// <summary>
        /// Fills the start table node data.
        /// </summary>
        /// <param name="eventTableNodes">The event table nodes.</param>
        private void FillStartTableNodeData(List<XmlNode> eventTableNodes)
        {
            XmlNode startTable = eventTableNodes.Find(node =>
                (node.Attributes != null && node.Attributes[TAG].Value == STARTTABLE));

            if (startTable != null)
            {
                // Writes eight groups of (line, column, width) separated by the delimiter,
                // including a trailing one. Two selected files give
                // "110*4*3*117*4*3*124*4*2*131*4*3*138*3*4*143*28*2*148*3*2*153*6*0*": slope
                // 116+1, reflectance 122+2, span 128+3, PMD 131+1+6, then three lines each 5
                // further on.
                int numberOfFiles = OtdrBaseFileProcessing.SelectedMeasurements.Count;
                StringBuilder text = new StringBuilder(string.Empty);
                text.Append(LOSSLINE);
                text.Append(DELIMITTER);
                text.Append(CONSTANTCOLUMNNO);
                text.Append(DELIMITTER);
                text.Append(CONSTANTCOLUMNWIDTHFORLOSS);
                text.Append(DELIMITTER);
                int slopeLine = SLOPELINE + (numberOfFiles - 1);
                text.Append(slopeLine);
                text.Append(DELIMITTER);
                text.Append(CONSTANTCOLUMNNO);
                text.Append(DELIMITTER);
                text.Append(CONSTANTCOLUMNWIDTHFORLOSS);
                text.Append(DELIMITTER);
                int reflactanceLine = (REFLECTANCELINE) + (numberOfFiles - 1) * 2;
                text.Append(reflactanceLine);
                text.Append(DELIMITTER);
                text.Append(CONSTANTCOLUMNNO);
                text.Append(DELIMITTER);
                text.Append(CONSTANTCOLUMNWIDTHFORREFLECTANCE);
                text.Append(DELIMITTER);
                int spanLine = SPANLINE + (numberOfFiles - 1) * 3;
                text.Append(spanLine);
                text.Append(DELIMITTER);
                text.Append(CONSTANTCOLUMNNO);
                text.Append(DELIMITTER);
                text.Append(CONSTANTCOLUMNWIDTHFORLOSS);
                text.Append(DELIMITTER);
                // The PMD line is placed after the span table by one line per extra file plus 6;
                // the chromatic dispersion, APC and launch-level lines then follow at fixed steps
                // of 5.
                int pmdLine = spanLine + (numberOfFiles - 1) + 6;
                text.Append(pmdLine);
                text.Append(DELIMITTER);
                text.Append(PMDCOLUMNNO);
                text.Append(DELIMITTER);
                text.Append(PMDCOLUMNWIDTHFORLOSS);
                text.Append(DELIMITTER);
                int chromaticLine = pmdLine + 5;
                text.Append(chromaticLine);
                text.Append(DELIMITTER);
                text.Append(CDCOLUMNNO);
                text.Append(DELIMITTER);
                text.Append(CDCOLUMNWIDTHFORLOSS);
                text.Append(DELIMITTER);
                int apcLine = chromaticLine + 5;
                text.Append(apcLine);
                text.Append(DELIMITTER);
                text.Append(APCOLUMNNO);
                text.Append(DELIMITTER);
                text.Append(APCOLUMNWIDTHFORLOSS);
                text.Append(DELIMITTER);
                int ltsLine = apcLine + 5;
                text.Append(ltsLine);
                text.Append(DELIMITTER);
                text.Append(LTSCOLUMNNO);
                text.Append(DELIMITTER);
                text.Append(LTSCOLUMNWIDTHFORLOSS);
                text.Append(DELIMITTER);
                startTable.InnerText = text.ToString();
            }
        }

        /// <summary>
        /// Fills the number of launch cables node data.
        /// </summary>
        /// <param name="eventTableNodes">The event table nodes.</param>
        /// <param name="maxEventsMeasurement">The maximum events measurement.</param>
        private void FillNumberOfLaunchCablesNodeData(List<XmlNode> eventTableNodes, 
            IMeasurement maxEventsMeasurement)
        {
            XmlNode numberoflaunchcables = eventTableNodes.Find(node =>
                (node.Attributes != null && node.Attributes[TAG].Value == NUMBEROFLAUNCHCABLES));

            if (numberoflaunchcables != null)
            {
                // Builds a fixed five-field value: a launch-cable flag for the start, 0, a flag
                // for the end, an empty field and 0, each followed by the delimiter. A span that
                // starts at the first event but ends before the last gives "0*0*1**0*".
                StringBuilder text = new StringBuilder(string.Empty);
                bool spanStartFirstEvent = false;
                bool spanEndLastEvent = false;
                // Uses the file with the most in-span events; for bidirectional files the decision
                // rests on comparing truncated metre positions.
                this.GetSpanStartAndSpanEndDetails(ref spanStartFirstEvent, ref spanEndLastEvent,
                    maxEventsMeasurement);

                if (spanStartFirstEvent)
                {
                    text.Append(0);
                }
                else
                {
                    text.Append(1);
                }

                text.Append(DELIMITTER);
                text.Append(0);
                text.Append(DELIMITTER);
                if (spanEndLastEvent)
                {
                    text.Append(0);
                }
                else
                {
                    text.Append(1);
                }

                text.Append(DELIMITTER);
                text.Append(string.Empty); // Last value in the atgIE string is NULL.
                text.Append(DELIMITTER);
                text.Append(0);
                text.Append(DELIMITTER);
                numberoflaunchcables.InnerText = text.ToString();
            }
        }

        /// <summary>
        /// Fills the wavelength spacing threshold node data.
        /// </summary>
        /// <param name="eventTableNodes">The event table nodes.</param>
        /// <param name="selectedwavelengths">The selectedwavelengths.</param>
        private void FillWavelengthSpacingThresholdNodeData(List<XmlNode> eventTableNodes, List<string> selectedwavelengths)
        {
            XmlNode wavelengthSpacingThreshold = eventTableNodes.Find(node =>
                (node.Attributes != null && node.Attributes[TAG].Value == WAVELENGTH_SPACING_THRESHOLD));

            if (wavelengthSpacingThreshold != null) 
            {
                OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
                StringBuilder value = new StringBuilder(string.Empty);
                string[] wavelengths; 
                // MacrobendTolerances keys are expected as "low-high" wavelength pairs. A pair is
                // written only when both its wavelengths are among the selected display strings,
                // and the two must match character for character.
                foreach (string wavelengthPair in otdrProperties.MacrobendTolerances.Keys) 
                {
                    wavelengths = wavelengthPair.Split("-".ToCharArray());
                    double thresholdValue = otdrProperties.MacrobendTolerances[wavelengthPair];
                    // Keys that do not split into exactly two parts on the hyphen are skipped.
                    if (wavelengths.Length == 2 && selectedwavelengths.Contains(wavelengths[0]) &&
                        selectedwavelengths.Contains(wavelengths[1])) 
                    {
                        double spacingvalue = otdrProperties.MacrobendTolerances[wavelengthPair];
                        // Formatted with LossPrecisionValue decimals, and each value is followed
                        // by "*". A tolerance of 0.5 at precision 2 gives "0.50*"; several
                        // matching pairs follow dictionary key order.
                        value.Append(spacingvalue.ToString("f" + OtdrProperties.CreateInstance().LossPrecisionValue.ToString()));
                        value.Append("*");
                    }
                }

                // When no pair matches, the node gets a fixed "0.5" with no delimiter, instead of
                // being left empty.
                if (string.IsNullOrEmpty(value.ToString()))
                {
                    wavelengthSpacingThreshold.InnerText = "0.5";
                    return;
                }

                wavelengthSpacingThreshold.InnerText = value.ToString();
            }
        }

        /// <summary>
        /// Fills the number of spans data.
        /// </summary>
        /// <param name="eventTableNodes">The event table nodes.</param>
        /// <param name="maxEventsMeasurement">The maximum events measurement.</param>
        private void FillNumberOfSpansData(List<XmlNode> eventTableNodes, IMeasurement maxEventsMeasurement) 
        {
            // Span inclusion is recomputed for the chosen file; the out parameters always replace
            // these defaults.
            bool includeSpanStartSelect = otdrProperties.IncludeSpanStartValues;
            bool includeSpanEndSelect = otdrProperties.IncludeSpanEndValues;

            OtdrBaseFileProcessing.GetSpanStartEndValues(maxEventsMeasurement, out includeSpanStartSelect,
                out includeSpanEndSelect, true, false);

            XmlNode numberOfSpans = eventTableNodes.Find(node =>
                (node.Attributes != null && node.Attributes[TAG].Value == NUMBEROFSPANS));

            int numberofspans = -1;

            if (numberOfSpans != null) 
            {
                int numberOfEvents = -1;
                int spanstartIndex = -1;
                int spanEndIndex = -1;

                // Gets 1-based span IDs; for bidirectional files this sets the end to the row
                // count, which the else branch below then uses as the event total, so the end
                // always counts as the last event.
                this.GetSpanStartAndSpanEndPosition(ref spanstartIndex, ref spanEndIndex, maxEventsMeasurement);

                if (maxEventsMeasurement.MeasurementType == OtdrTextFileData.OTDR)
                {
                    numberOfEvents = maxEventsMeasurement.MeasurementResultData["Measurement Events Table"].Rows.Count;
                }
                else
                {
                    numberOfEvents = spanEndIndex;
                }

                // Span count depends on whether each boundary is included and whether it sits at
                // the first event or the last one. Example with both included and 8 events: start
                // 1/end 8 gives 7, start 2/end 8 gives 7, start 1/end 7 gives 7, start 2/end 7
                // gives 7.
                if (includeSpanStartSelect && includeSpanEndSelect)
                {
                    if (spanstartIndex == 1 && (spanEndIndex == numberOfEvents))
                    {
                        numberofspans = spanEndIndex - spanstartIndex;
                    }
                    else if (spanstartIndex != 1 && (spanEndIndex == numberOfEvents))
                    {
                        numberofspans = spanEndIndex - spanstartIndex + 1;
                    }
                    else if (spanstartIndex == 1 && spanEndIndex != numberOfEvents)
                    {
                        numberofspans = spanEndIndex + 1 - spanstartIndex;
                    }
                    else 
                    {
                        numberofspans = spanEndIndex - spanstartIndex + 2;
                    }
                }
                else if (!includeSpanStartSelect && includeSpanEndSelect)
                {
                    if (spanstartIndex == 1 && (spanEndIndex == numberOfEvents))
                    {
                        numberofspans = spanEndIndex - spanstartIndex;
                    }
                    else if (spanstartIndex != 1 && (spanEndIndex == numberOfEvents))
                    {
                        numberofspans = spanEndIndex - spanstartIndex;
                    }
                    else if (spanstartIndex == 1 && spanEndIndex != numberOfEvents)
                    {
                        numberofspans = spanEndIndex + 1 - spanstartIndex;
                    }
                    else
                    {
                        numberofspans = spanEndIndex - spanstartIndex + 1;
                    }
                }
                else if (includeSpanStartSelect && !includeSpanEndSelect)
                {
                    if (spanstartIndex == 1 && (spanEndIndex == numberOfEvents))
                    {
                        numberofspans = spanEndIndex - spanstartIndex;
                    }
                    else if (spanstartIndex != 1 && (spanEndIndex == numberOfEvents))
                    {
                        numberofspans = spanEndIndex - spanstartIndex + 1;
                    }
                    else if (spanstartIndex == 1 && spanEndIndex != numberOfEvents)
                    {
                        numberofspans = spanEndIndex - spanstartIndex;
                    }
                    else
                    {
                        numberofspans = spanEndIndex - spanstartIndex + 1;
                    }
                }
                else if (!includeSpanStartSelect && !includeSpanEndSelect)
                {
                    // Both boundaries excluded: always end minus start, for example start 2/end 9
                    // gives 7.
                    numberofspans = spanEndIndex - spanstartIndex;
                }

                // The four branches cover every flag combination, so the -1 initial value is
                // always replaced when the node exists.
                numberOfSpans.InnerText = numberofspans.ToString();
            }
        }

        /// <summary>
        /// Fills the direction node data.
        /// </summary>
        /// <param name="eventTableNodes">The event table nodes.</param>
        private void FillDirectionNodeData(List<XmlNode> eventTableNodes)
        {
            XmlNode directionNode = eventTableNodes.Find(node =>
                (node.Attributes != null && node.Attributes[TAG].Value == DIRECTION));

            if (directionNode != null)
            {
                // Each direction found among the selected files sets its flag: AB and BA set 1,
                // and any other direction sets the average entry to 0. A value of -1 means the
                // direction is absent and is not written.
                int aTOb = -1;
                int bToa = -1;
                int averageDir = -1;
                foreach (IMeasurement measurement in OtdrBaseFileProcessing.SelectedMeasurements)
                {
                    if (measurement.Direction == MeasurementDirection.AB)
                    {
                        aTOb = 1;
                    }
                    else if (measurement.Direction == MeasurementDirection.BA)
                    {
                        bToa = 1;
                    }
                    else
                    {
                        averageDir = 0;
                    }
                }

                // Entries appear in A-->B, B<--A, A<->B order, tab-separated. Only A-to-B files
                // give "A-->B\t1\t" with a trailing tab, and the average entry has no trailing
                // tab. An empty selection writes empty text.
                StringBuilder direction = new StringBuilder(string.Empty);
                if (aTOb != -1)
                {
                    direction.Append(OtdrTextFileData.ATOBTEXT);
                    direction.Append(TAB);
                    direction.Append(aTOb.ToString());
                    direction.Append(TAB);
                }

                if (bToa != -1)
                {
                    direction.Append(BTOATEXT);
                    direction.Append(TAB);
                    direction.Append(bToa.ToString());
                    direction.Append(TAB);
                }

                if (averageDir != -1)
                {
                    direction.Append(AVERAGEDIRECTIONTEXT);
                    direction.Append(TAB);
                    direction.Append(averageDir.ToString());
                }

                directionNode.InnerText = direction.ToString();
            }
        }

        /// <summary>
        /// Fills the splice count data.
        /// </summary>
        /// <param name="eventTableNodes">The event table nodes.</param>
        /// <param name="maxEventsMeasurement">The max events measurement.</param>
        private void FillSpliceCountData(List<XmlNode> eventTableNodes, IMeasurement maxEventsMeasurement) 
        {
            // Flags come from the chosen file; they are read only on the bidirectional branch
            // below, while the OTDR branch applies them inside
            // GetRequiredRowsForLossAndReflectance.
            bool includeSpanStartSelect = otdrProperties.IncludeSpanStartValues;
            bool includeSpanEndSelect = otdrProperties.IncludeSpanEndValues;

            OtdrBaseFileProcessing.GetSpanStartEndValues(maxEventsMeasurement, out includeSpanStartSelect,
                out includeSpanEndSelect, true, false);

            int spliceCount = 0;
            if (maxEventsMeasurement.MeasurementType == OtdrTextFileData.OTDR)
            {
                // For OTDR files the splice count is the number of event rows between span start
                // and span end, after dropping excluded boundary rows.
                List<DataRow> rows = this.GetRequiredRowsForLossAndReflectance(maxEventsMeasurement);
                if (rows != null) 
                {
                    spliceCount = rows.Count;
                }
            }
            else
            {
                // A single-file EventTable is built, and its rows are counted in threes, matching
                // the three rows per event read by GetRowsForLossOrReflectanceForBdr and
                // AddEventInfoData. For example, 30 rows means 10 events.
                EventTable eventTable = new EventTable(new List<IMeasurement>() { maxEventsMeasurement }, true);

                int rowsCount = eventTable.EventsTable.Rows.Count / 3;

                // Each excluded boundary removes one event, clamped at 0. With 10 events: both
                // included gives 10, one excluded gives 9, neither gives 8.
                if (includeSpanStartSelect && includeSpanEndSelect)
                {
                    spliceCount = rowsCount;
                }
                else if(!includeSpanStartSelect && includeSpanEndSelect)
                {
                    spliceCount = rowsCount - 1 > 0 ? rowsCount -1 : 0;
                }
                else if(includeSpanStartSelect && !includeSpanEndSelect)
                {
                    spliceCount = rowsCount - 1 > 0 ? rowsCount - 1 : 0;
                }
                else if(!includeSpanStartSelect && !includeSpanEndSelect)
                {
                    spliceCount = rowsCount - 2 > 0 ? rowsCount - 2 : 0;
                }
            }
            
            // The count is computed even when the template has no NumberOfSplices node; it is
            // written only if the node exists.
            XmlNode numberOfSplices = eventTableNodes.Find(node =>
                (node.Attributes != null && node.Attributes[TAG].Value == NUMBEROFSPLICES));

            if (numberOfSplices != null)
            {
                numberOfSplices.InnerText = spliceCount.ToString();
            }
        }

        /// <summary>
        /// Appends the data to Loss, Reflectances and Slope value.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="wavelengthMeasurementsList">The wavelength measurements list.</param>
        /// <param name="maxNumberOfEvents">The maximum number of events.</param>
        /// <param name="maxNumberOfEventsBetweenSpanStartAndSpanEnd">The maximum number of events between span start and span end.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="filled">The filled.</param>
        private void AppendEventTableDataNodes(XmlDocument doc,
            SortedDictionary<string, List<IMeasurement>> wavelengthMeasurementsList, int maxNumberOfEvents,
            int maxNumberOfEventsBetweenSpanStartAndSpanEnd, XmlNode parentNode, ValueToBeFilled filled)
        {
            // Adds one MeasurementDetailData block and one EventData block per measurement,
            // wavelength by wavelength in sorted key order, and file by file in selection order
            // within a wavelength. The result is alternating detail and data children under the
            // template node.
            foreach (KeyValuePair<string, List<IMeasurement>> hash in wavelengthMeasurementsList) 
            {
                string wavelength = hash.Key;
                foreach (IMeasurement measurement in hash.Value)
                {
                    XmlNode constNode = doc.CreateNode(XmlNodeType.Element, MEASUREMENTDETAILDATA, null);
                    // Both branches place the new element after any existing children, so the
                    // template node's original children stay ahead of the generated ones.
                    if(parentNode.ChildNodes.Count == 0)
                    {
                        parentNode.PrependChild(constNode);
                    }
                    else
                    {
                        parentNode.InsertAfter(constNode, parentNode.LastChild);
                    }

                    // The detail children must be filled before AppendEventDataNode runs, because
                    // that method appends the EventData element after the current last child.
                    this.AppendMeasurementEventDetailNodes(doc, parentNode, constNode, measurement, wavelength);
                    this.AppendEventDataNode(doc, maxNumberOfEvents, maxNumberOfEventsBetweenSpanStartAndSpanEnd, parentNode, measurement,
                        filled);
                }
            }
        }

        /// <summary>
        /// Appends the event data node to the parent node.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="maxNumberOfEvents">The maximum number of events.</param>
        /// <param name="maxNumberOfEventsBetweenSpanStartAndSpanEnd">The maximum number of events between span start and span end.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="filled">The filled.</param>
        private void AppendEventDataNode(XmlDocument doc, int maxNumberOfEvents, int maxNumberOfEventsBetweenSpanStartAndSpanEnd, 
            XmlNode parentNode,
            IMeasurement measurement, ValueToBeFilled filled)
        {
            // The EventData element goes after the just-created MeasurementDetailData. A fresh
            // single-file EventTable supplies the events and sections tables that AddEventInfoData
            // searches.
            XmlNode eventDataNode = doc.CreateNode(XmlNodeType.Element, EVENTDATA, null);
            parentNode.InsertAfter(eventDataNode, parentNode.LastChild);

            EventTable table = new EventTable(new List<IMeasurement> { measurement }, true);
            DataTable eventsTable = table.EventsTable;
            DataTable sectionsTable = table.SectionsTable;

            XmlNode eventnode = null;
            // Loss and Reflectance write one Event per in-span event plus one closing Event,
            // giving maxNumberOfEventsBetweenSpanStartAndSpanEnd + 1 elements. Events are numbered
            // from 1 via rowCount + 1.
            if ((filled == ValueToBeFilled.Loss) || (filled == ValueToBeFilled.Reflectance))
            {
                for (int rowCount = 0; rowCount <= maxNumberOfEventsBetweenSpanStartAndSpanEnd; rowCount++)
                {
                    eventnode = doc.CreateNode(XmlNodeType.Element, EVENT, null);
                    if (rowCount == 0)
                    {
                        eventDataNode.PrependChild(eventnode);
                    }
                    else
                    {
                        eventDataNode.InsertAfter(eventnode, eventDataNode.LastChild);
                    }
                    if (filled == ValueToBeFilled.Loss)
                    {
                        // The closing Loss Event holds the file's total span loss instead of an
                        // event value. With a maximum of 3 in-span events, Events 1 to 3 carry
                        // losses and the fourth carries the total.
                        if (rowCount == maxNumberOfEventsBetweenSpanStartAndSpanEnd)
                        {
                            UpdateTotalLossNode(doc, measurement, eventnode);
                        }
                        else
                        {
                            this.AddEventInfoData(doc, rowCount + 1, eventnode, measurement, filled, eventsTable, sectionsTable);
                        }
                    }
                    else
                    {
                        // For Reflectance the closing Event element is created but left empty, so
                        // Loss and Reflectance blocks have the same number of Event elements.
                        if (rowCount != maxNumberOfEventsBetweenSpanStartAndSpanEnd)
                        {
                            this.AddEventInfoData(doc, rowCount + 1, eventnode, measurement, filled, eventsTable, sectionsTable);
                        }
                    }
                }

            }
            else
            {
                // Slope and Span write one Event per fibre section: n events bound n - 1 sections,
                // so a maximum of 6 events gives 5 Event elements numbered 1 to 5.
                for (int i = 0; i < maxNumberOfEvents - 1 ; i++)
                {
                    eventnode = doc.CreateNode(XmlNodeType.Element, EVENT, null);
                    if (i == 0)
                    {
                        eventDataNode.PrependChild(eventnode);
                    }
                    else
                    {
                        eventDataNode.InsertAfter(eventnode, eventDataNode.LastChild);
                    }
                    this.AddEventInfoData(doc, i + 1, eventnode, measurement, filled, eventsTable, sectionsTable);
                }
            }
        }

        /// <summary>
        /// Updates the total loss node.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="eventnode">The eventnode.</param>
        private void UpdateTotalLossNode(XmlDocument doc, IMeasurement measurement, XmlNode eventnode)
        {
            // Values left empty are written as empty elements, so every closing Loss Event has all
            // three direction elements even when a loss is missing.
            string directionAToBValue = string.Empty;
            string directionBToAValue = string.Empty;
            string averageValue = string.Empty;
            // A single-direction OTDR file fills only the slot for its own direction, and only
            // when its span loss is finite; NaN or infinity leaves both slots empty.
            if (measurement.MeasurementType == OtdrTextFileData.OTDR)
            {
                if (!double.IsNaN((Double)measurement.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].
                    GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].Fields["Span loss"].Value) &&
                    !double.IsInfinity((Double)measurement.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].
                    GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].Fields["Span loss"].Value))
                {
                    if (measurement.Direction == MeasurementDirection.AB)
                    {
                        directionAToBValue = measurement.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].
                    GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].Fields["Span loss"].DisplayValue;
                    }
                    else
                    {
                        directionBToAValue = measurement.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].
                    GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].Fields["Span loss"].DisplayValue;
                    }
                }
            }
            else
            {
                // Bidirectional files read separate A-to-B and B-to-A summaries, and the average
                // comes from the combined Summary data; each value is used only when finite. The
                // Value casts require the field to hold a boxed double.
                if (!double.IsInfinity((Double)measurement.MeasurementData["Trace A To B Summary"].
                    GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].Fields["Span loss"].Value) 
                    && !double.IsNaN((Double)measurement.MeasurementData["Trace A To B Summary"].GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].Fields["Span loss"].Value))
                {
                    directionAToBValue = measurement.MeasurementData["Trace A To B Summary"].GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].Fields["Span loss"].DisplayValue;
                }

                if (!double.IsInfinity((Double)measurement.MeasurementData["Trace B To A Summary"].GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].
                    Fields["Span loss"].Value) && !double.IsNaN((Double)measurement.MeasurementData["Trace B To A Summary"].GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results]
                    .Fields["Span loss"].Value))
                {
                    directionBToAValue = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].Fields[
                        "Span loss"].DisplayValue;
                }

                if (!double.IsNaN((Double)measurement.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].Fields["Span loss"].Value) &&
                    !double.IsInfinity((Double)measurement.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].Fields["Span loss"].Value)) 
                {
                    averageValue = (String)measurement.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].Fields["Span loss"].DisplayValue;
                }
            }

            // Each element's EventID attribute is set to the "Total loss" text instead of an event
            // number.
            this.AddDirectionAtoBNode(doc, eventnode, directionAToBValue, TOTALLOSSTEXT);
            this.AddDirectionBtoANode(doc, eventnode, directionBToAValue, TOTALLOSSTEXT);
            this.AddAverageNode(doc, eventnode, averageValue, TOTALLOSSTEXT);
        }

        /// <summary>
        /// check if the event is inside span start and span end
        /// </summary>
        /// <param name="otdrEvent"></param>
        /// <param name="measurement"></param>
        /// <returns></returns>
        private bool IsEventOutOfSpan(Event otdrEvent, IMeasurement measurement, MeasurementDirection dir)
        {
            // Returns true unless the event lies inside the span. Position sources are the span
            // positions from OtdrBaseFileProcessing. A null event, or one that is neither kind of
            // physical event (its position stays NaN), is always reported as out of span.
            bool outOfSpan = true;
            OtdrProperties properties = OtdrProperties.CreateInstance();
            bool includeSpanStartSelect = properties.IncludeSpanStartValues;
            bool includeSpanEndSelect = properties.IncludeSpanEndValues;

            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out includeSpanStartSelect,
                                                            out includeSpanEndSelect, true, false);

            double spanStartPos = OtdrBaseFileProcessing.GetSpanStartEventPosition(measurement);
            double spanEndPos = OtdrBaseFileProcessing.GetSpanEndEventPosition(measurement, dir);
            if (otdrEvent != null)
            {
                double eventPos = Double.NaN;
                if (otdrEvent is Ralsanex.Otdr.PhysicalEvent)
                {
                    eventPos = (otdrEvent as Ralsanex.Otdr.PhysicalEvent).Position;
                }
                else if (otdrEvent is Ralsanex.Otdr.BidirectionalPhysicalEvent)
                {
                    eventPos = (otdrEvent as Ralsanex.Otdr.BidirectionalPhysicalEvent).Position;
                }

                // The position is passed through Utilities.FormatNumber with 6 before it is
                // compared with the span positions.
                eventPos = Utilities.FormatNumber(eventPos, 6);

                // Because && binds tighter than ||, an event strictly between the span positions
                // is always inside. An event exactly on a boundary is inside only when both span
                // start and span end are included.
                if ((eventPos > spanStartPos && eventPos < spanEndPos) ||
                    (eventPos >= spanStartPos && eventPos <= spanEndPos) && includeSpanStartSelect
                    && includeSpanEndSelect)
                    outOfSpan = false;

            }
            return outOfSpan;
        }

        /// <summary>
        /// Adds the event information data.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="i">The i.</param>
        /// <param name="nexteventNode">The nexteventnode.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="filled">The filled.</param>
        private void AddEventInfoData(XmlDocument doc, int i,
            XmlNode nexteventNode, IMeasurement measurement, ValueToBeFilled filled, DataTable eventsTable,
            DataTable sectionsTable)
        {
            // i is the 1-based event number for Loss and Reflectance, or the section ID for Slope
            // and Span. Any value that cannot be found, or is NaN, leaves its string empty, and
            // the written element is then empty.
            string directionAToBValue = string.Empty;
            string directionBToAValue = string.Empty;
            string averageValue = string.Empty;

            OtdrProperties properties = OtdrProperties.CreateInstance();

            switch (filled)
            {
                case ValueToBeFilled.Loss:
                    {
                        if (measurement.MeasurementType == OtdrTextFileData.OTDR)
                        {
                            // For OTDR files, i indexes the in-span row list, so event 1 is the
                            // first row kept after the inclusion rules. A file with fewer rows
                            // than i, as can happen when padding to the largest file, writes empty
                            // values.
                            List<DataRow> rows = this.GetRequiredRowsForLossAndReflectance(measurement);
                            if ((rows.Count != 0) && (i <= rows.Count))
                            {
                                object loss = rows[i - 1][Ralsanex.FastReporter.Otdr.Properties.Resource.Loss];
                                if (loss != DBNull.Value)
                                {
                                    double Tempdouble = System.Convert.ToDouble(loss);
                                    if (!double.IsNaN(Tempdouble))
                                    {
                                        // Loss is formatted with LossPrecisionValue decimals; at
                                        // precision 2, a loss of 0.347 becomes "0.35".
                                        directionAToBValue = Tempdouble.ToString("F" + properties.LossPrecisionValue.ToString()); ;
                                    }

                                }
                            }
                        }
                        else
                        {
                            // For bidirectional files the three rows selected for event i are read
                            // by position: index 2 as forward, 0 as reverse and 1 as average. A
                            // null or empty selection leaves all three empty.
                            DataRow[] requiredRows = this.GetRowsForLossOrReflectanceForBdr(i, eventsTable, properties);
                            if (requiredRows != null && requiredRows.Length != 0)
                            {
                                double forwardLoss = (double)requiredRows[2][Ralsanex.FastReporter.Otdr.Properties.Resource.Loss];
                                if (!double.IsNaN(forwardLoss))
                                {
                                    directionAToBValue = forwardLoss.ToString("F" + properties.LossPrecisionValue.ToString());
                                }

                                double reverseLoss = (double)requiredRows[0][Ralsanex.FastReporter.Otdr.Properties.Resource.Loss];
                                if (!double.IsNaN(reverseLoss))
                                {
                                    directionBToAValue = reverseLoss.ToString("F" + properties.LossPrecisionValue.ToString());
                                }

                                double averageLoss = (double)requiredRows[1][Ralsanex.FastReporter.Otdr.Properties.Resource.Loss];
                                if (!double.IsNaN(averageLoss))
                                {
                                    averageValue = averageLoss.ToString("F" + properties.LossPrecisionValue.ToString());
                                }
                            }
                        }
                    }
                    break;

                case ValueToBeFilled.Reflectance:
                    {
                        if (measurement.MeasurementType == OtdrTextFileData.OTDR)
                        {
                            List<DataRow> rows = this.GetRequiredRowsForLossAndReflectance(measurement);
                            if ((rows.Count != 0) && (i <= rows.Count))
                            {
                                // For OTDR files reflectance is written only when the row's event
                                // type counts as a reflective fault; non-reflective events stay
                                // empty even when a value exists.
                                if (OtdrBaseFileProcessing.IsEventTypeReflectiveOrNonReflective(
                                    (OtdrEnums.EventTypeName)rows[i - 1]["Event Type"]) == OtdrEnums.EventTypeName.ReflectiveFault)
                                {
                                    object reflectance = rows[i - 1][Ralsanex.FastReporter.Otdr.Properties.Resource.Reflectance];
                                    if (reflectance != DBNull.Value)
                                    {
                                        double Tempdouble = System.Convert.ToDouble(reflectance);
                                        if (!double.IsNaN(Tempdouble))
                                        {
                                            // The OTDR reflectance value goes into one slot or the
                                            // other depending on the file's direction, leaving the
                                            // remaining slot empty.
                                            if (measurement.Direction == MeasurementDirection.AB)
                                            {
                                                directionBToAValue = Tempdouble.ToString("F" + properties.ReflectancePrecisionValue.ToString());
                                            }
                                            else
                                            {
                                                averageValue = Tempdouble.ToString("F" + properties.ReflectancePrecisionValue.ToString());
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            DataRow[] requiredRows = this.GetRowsForLossOrReflectanceForBdr(i, eventsTable, properties);
                            if (requiredRows != null && requiredRows.Length != 0)
                            {
                                // For bidirectional files each of the three rows is checked for
                                // reflectivity on its own, so one direction can show a value while
                                // another stays empty.
                                if (OtdrBaseFileProcessing.IsEventTypeReflectiveOrNonReflective(
                                    (OtdrEnums.EventTypeName)requiredRows[2]["Event Type"]) == Ralsanex.FastReporter.OtdrPlug.OtdrEnums.EventTypeName.ReflectiveFault)
                                {
                                    double forwardValue = (double)requiredRows[2][Ralsanex.FastReporter.Otdr.Properties.Resource.Reflectance];
                                    if (!double.IsNaN(forwardValue))
                                    {
                                        directionAToBValue = forwardValue.ToString("F" + properties.ReflectancePrecisionValue.ToString());
                                    }
                                }

                                if (OtdrBaseFileProcessing.IsEventTypeReflectiveOrNonReflective(
                                    (OtdrEnums.EventTypeName)requiredRows[0]["Event Type"]) == Ralsanex.FastReporter.OtdrPlug.OtdrEnums.EventTypeName.ReflectiveFault)
                                {
                                    double reverseValue = (double)requiredRows[0][Ralsanex.FastReporter.Otdr.Properties.Resource.Reflectance];
                                    if (!double.IsNaN(reverseValue))
                                    {
                                        directionBToAValue = reverseValue.ToString("F" + properties.ReflectancePrecisionValue.ToString());
                                    }
                                }

                                if (OtdrBaseFileProcessing.IsEventTypeReflectiveOrNonReflective(
                                    (OtdrEnums.EventTypeName)requiredRows[1]["Event Type"]) == Ralsanex.FastReporter.OtdrPlug.OtdrEnums.EventTypeName.ReflectiveFault)
                                {
                                    double averageReflectance = (double)requiredRows[1][Ralsanex.FastReporter.Otdr.Properties.Resource.Reflectance];
                                    if (!double.IsNaN(averageReflectance))
                                    {
                                        averageValue = averageReflectance.ToString("F" + properties.ReflectancePrecisionValue.ToString());
                                    }
                                }
                            }
                        }
                    }
                    break;

                case ValueToBeFilled.Slope:
                    {
                        // Sections are found with a DataTable filter such as "[Section ID]=3";
                        // when no section has that ID, nothing is written.
                        string valueAddition = string.Format("[{0}]={1}",
                            "Section ID", i);
                        DataRow[] requiredRow = sectionsTable.Select(valueAddition);
                        if (requiredRow.Length != 0)
                        {
                            if (measurement.MeasurementType == OtdrTextFileData.OTDR)
                            {
                                object value = requiredRow[0][Ralsanex.FastReporter.Otdr.Properties.Resource.Attenuation];
                                if (value != DBNull.Value)
                                {
                                    double Tempdouble = System.Convert.ToDouble(value);
                                    if (!double.IsNaN(Tempdouble))
                                    {
                                        directionAToBValue = Tempdouble.ToString("F" + properties.AttenuationPrecisionValue.ToString());
                                    }
                                }
                            }
                            else
                            {
                                // For bidirectional files the three matching section rows are read
                                // by position. NaN values become "---" here rather than an empty
                                // string, unlike Loss and Reflectance.
                                double forward = (double)requiredRow[0][Ralsanex.FastReporter.Otdr.Properties.Resource.Attenuation];
                                double reverse = (double)requiredRow[1][Ralsanex.FastReporter.Otdr.Properties.Resource.Attenuation];
                                double average = (double)requiredRow[2][Ralsanex.FastReporter.Otdr.Properties.Resource.Attenuation];
                                if (!double.IsNaN(average))
                                {
                                    directionAToBValue = average.ToString("F" + properties.AttenuationPrecisionValue.ToString());
                                }
                                else
                                {
                                    directionAToBValue = "---";
                                }

                                if (!double.IsNaN(forward))
                                {
                                    directionBToAValue = forward.ToString("F" + properties.AttenuationPrecisionValue.ToString());
                                }
                                else
                                {
                                    directionBToAValue = "---";
                                }

                                if (!double.IsNaN(reverse))
                                {
                                    averageValue = reverse.ToString("F" + properties.AttenuationPrecisionValue.ToString());
                                }
                                else
                                {
                                    averageValue = "---";
                                }
                            }
                        }
                    }
                    break;

                case ValueToBeFilled.Span:
                    {
                        string valueAddition = string.Format("[{0}]={1}",
                            "Section ID", i);
                        DataRow[] requiredRow = sectionsTable.Select(valueAddition);
                        if (requiredRow.Length != 0)
                        {
                            if (measurement.MeasurementType == OtdrTextFileData.OTDR)
                            {
                                double loss = double.NaN;

                                if (!double.IsNaN((double)requiredRow[0][Ralsanex.FastReporter.Otdr.Properties.Resource.Loss]))
                                {
                                    loss = (double)requiredRow[0][Ralsanex.FastReporter.Otdr.Properties.Resource.Loss];
                                }

                                double attenuation = double.NaN;
                                if (!double.IsNaN((double)requiredRow[0][Ralsanex.FastReporter.Otdr.Properties.Resource.Attenuation]))
                                {
                                    attenuation = (double)requiredRow[0][Ralsanex.FastReporter.Otdr.Properties.Resource.Attenuation];
                                }
                                
                                // Section length is loss divided by attenuation, converted by
                                // Kernos.Convert.ToUnit from Unit.dB into the application distance
                                // unit. For example 2.0 / 0.2 gives 10 before conversion. Zero or
                                // NaN attenuation skips the value rather than dividing.
                                if (!double.IsNaN(loss) && !double.IsNaN(attenuation) && attenuation != 0)
                                {
                                    double lengthValue = Kernos.Convert.ToUnit((loss / attenuation),
                                          Unit.dB, ServiceRepository.ApplicationSetting.DistanceUnit);

                                    directionAToBValue = lengthValue.ToString("f" + properties.DistanceAndLengthPrecisionValue.ToString());
                                }
                            }
                            else
                            {
                                double forwardAttenuation = (double)requiredRow[0][Ralsanex.FastReporter.Otdr.Properties.Resource.Attenuation];
                                double reverseAttenuation = (double)requiredRow[1][Ralsanex.FastReporter.Otdr.Properties.Resource.Attenuation];
                                double averageAttenuation = (double)requiredRow[2][Ralsanex.FastReporter.Otdr.Properties.Resource.Attenuation];
                                double forwardLoss = (double)requiredRow[0][Ralsanex.FastReporter.Otdr.Properties.Resource.Loss];
                                double reverseLoss = (double)requiredRow[1][Ralsanex.FastReporter.Otdr.Properties.Resource.Loss];
                                double averageLoss = (double)requiredRow[2][Ralsanex.FastReporter.Otdr.Properties.Resource.Loss];

                                // The same loss-over-attenuation length is computed for each of
                                // the three bidirectional rows, with the same zero and NaN guards.
                                if (!double.IsNaN(averageLoss) && !double.IsNaN(averageAttenuation) && averageAttenuation != 0)
                                {
                                    double lengthValue = Kernos.Convert.ToUnit((averageLoss / averageAttenuation),
                                           Unit.dB, ServiceRepository.ApplicationSetting.DistanceUnit);

                                    directionAToBValue = lengthValue.ToString("f" + properties.DistanceAndLengthPrecisionValue.ToString());
                                }

                                if (!double.IsNaN(forwardLoss) && !double.IsNaN(forwardAttenuation) && forwardAttenuation != 0)
                                {
                                    double lengthValue = Kernos.Convert.ToUnit((forwardLoss / forwardAttenuation),
                                           Unit.dB, ServiceRepository.ApplicationSetting.DistanceUnit);

                                    directionBToAValue = lengthValue.ToString("f" + properties.DistanceAndLengthPrecisionValue.ToString());
                                }

                                if (!double.IsNaN(reverseLoss) && !double.IsNaN(reverseAttenuation) && reverseAttenuation != 0)
                                {
                                    double lengthValue = Kernos.Convert.ToUnit((reverseLoss / reverseAttenuation),
                                           Unit.dB, ServiceRepository.ApplicationSetting.DistanceUnit);

                                    averageValue = lengthValue.ToString("f" + properties.DistanceAndLengthPrecisionValue.ToString());
                                }
                            }
                        }
                    }
                    break;
            }

            // Each Event gets A-to-B and B-to-A elements tagged with the number i. Reflectance
            // events get no Average element, so they carry two values where the other kinds carry
            // three.
            this.AddDirectionAtoBNode(doc, nexteventNode, directionBToAValue, i.ToString());
            this.AddDirectionBtoANode(doc, nexteventNode, averageValue, i.ToString());
            if (filled != ValueToBeFilled.Reflectance)
            {
                this.AddAverageNode(doc, nexteventNode, directionAToBValue, i.ToString());
            }
        }

        /// <summary>
        /// Gets the rows for loss or reflectance for BDR.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <param name="eventsTable">The events table.</param>
        /// <param name="otdrProperties">The otdr properties.</param>
        /// <returns></returns>
        private DataRow[] GetRowsForLossOrReflectanceForBdr(int i, DataTable eventsTable, 
            OtdrProperties otdrProperties) 
        {
            // The bidirectional events table holds three rows per event, so the event total is the
            // row count divided by 3. The requested event i is mapped to an EventPosition filter
            // according to the global span-inclusion settings in the otdrProperties argument, not
            // per-file values.
            int rowsCount = eventsTable.Rows.Count / 3;
            int lowerLimit = -1;
            int uppperLimit = -1;

            int firstEvent = 1;
            int lastEvent = rowsCount;

            int currentEvent = i;
            DataRow[] requiredRows = null;
            // Both boundaries included: events 1 to N select EventPosition i directly.
            if (otdrProperties.IncludeSpanStartValues && otdrProperties.IncludeSpanEndValues) 
            {
                lowerLimit = firstEvent;
                uppperLimit = lastEvent;

                string valueAddition = string.Format("[{0}]={1}",
                    "EventPosition", currentEvent);
                if (currentEvent >= lowerLimit && currentEvent <= lastEvent)
                {
                    requiredRows = eventsTable.Select(valueAddition);
                }
            }
            else if (!otdrProperties.IncludeSpanStartValues && otdrProperties.IncludeSpanEndValues)
            {
                lowerLimit = firstEvent;
                uppperLimit = lastEvent;
                if (currentEvent >= lowerLimit && currentEvent <= uppperLimit)
                {
                    string valueAddition = string.Format("[{0}]={1}",
                        "EventPosition", currentEvent + 1);
                    if (currentEvent >= lowerLimit && currentEvent <= lastEvent)
                    {
                        requiredRows = eventsTable.Select(valueAddition);
                    }
                }
            }
            else if (otdrProperties.IncludeSpanStartValues && !otdrProperties.IncludeSpanEndValues)
            {
                lowerLimit = firstEvent;
                uppperLimit = lastEvent - 1;
                if (currentEvent >= lowerLimit && currentEvent <= uppperLimit)
                {
                    string valueAddition = string.Format("[{0}]={1}",
                        "EventPosition", currentEvent);
                    if (currentEvent >= lowerLimit && currentEvent <= lastEvent)
                    {
                        requiredRows = eventsTable.Select(valueAddition);
                    }
                }
            }
            else if (!otdrProperties.IncludeSpanStartValues && !otdrProperties.IncludeSpanEndValues) 
            {
                lowerLimit = firstEvent;
                uppperLimit = lastEvent - 1;
                if (currentEvent + 1 >= lowerLimit && currentEvent < uppperLimit)
                {
                    string valueAddition = string.Format("[{0}]={1}",
                        "EventPosition", currentEvent + 1);
                    if (currentEvent >= lowerLimit && currentEvent <= lastEvent)
                    {
                        requiredRows = eventsTable.Select(valueAddition);
                    }
                }
            }

            return requiredRows;
        }

        /// <summary>
        /// Gets the rows from measurement result table.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <returns></returns>
        private List<DataRow> GetRequiredRowsForLossAndReflectance(IMeasurement measurement)
        {
            // Turns the 1-based span IDs into 0-based row indices of the OTDR events table and
            // collects the rows between them. It reads only "Measurement Events Table", so it
            // serves OTDR files.
            int spanstartIndex = -1;
            int spanEndIndex = -1;

            bool includeSpanStartSelect = otdrProperties.IncludeSpanStartValues;
            bool includeSpanEndSelect = otdrProperties.IncludeSpanEndValues;

            OtdrBaseFileProcessing.GetSpanStartEndValues(measurement, out includeSpanStartSelect,
                out includeSpanEndSelect, true, false);

            this.GetSpanStartAndSpanEndPosition(ref spanstartIndex, ref spanEndIndex, measurement);

            int startIndex = -1;
            int lastIndex = -1;

            List<DataRow> requiredRows = new List<DataRow>();
            // With span start 2 and end 9: both included gives rows 1 to 8; start excluded gives 2
            // to 8; end excluded gives 1 to 7; neither gives 2 to 7. When lastIndex falls below
            // startIndex, the list is empty.
            if (includeSpanStartSelect && includeSpanEndSelect)
            {
                startIndex = spanstartIndex - 1;
                lastIndex = spanEndIndex - 1;
            }
            else if (!includeSpanStartSelect && includeSpanEndSelect)
            {
                startIndex = spanstartIndex;
                lastIndex = spanEndIndex - 1;
            }
            else if (includeSpanStartSelect && !includeSpanEndSelect)
            {
                startIndex = spanstartIndex - 1;
                lastIndex = spanEndIndex - 2;
            }
            else if (!includeSpanStartSelect && !includeSpanEndSelect)
            {
                startIndex = spanstartIndex;
                lastIndex = spanEndIndex - 2;
            }

            for (int i = startIndex; i <= lastIndex; i++)
            {
                requiredRows.Add(measurement.MeasurementResultData["Measurement Events Table"].Rows[i]);
            }
            return requiredRows;
        }

        /// <summary>
        /// Adds the event number node.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="eventnumber">The eventnumber.</param>
        private void AddEventNumberNode(XmlDocument doc, XmlNode parentNode, int eventnumber)
        {
            // Creates an EventID element holding the number and inserts it as the first child of
            // parentNode.
            XmlNode eventnode = doc.CreateNode(XmlNodeType.Element, EVENTID, null);
            eventnode.InnerText = eventnumber.ToString();
            parentNode.PrependChild(eventnode);
        }

        /// <summary>
        /// Adds the direction a to b node.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="textAttributeValue">The text attribute value.</param>
        /// <param name="value">The value.</param>
        private void AddDirectionAtoBNode(XmlDocument doc, XmlNode parentNode, string textAttributeValue, string value)
        {
            // The textAttributeValue argument becomes the element text, and the value argument
            // becomes the EventID attribute; the Text attribute always holds the fixed direction
            // label.
            XmlNode direction = doc.CreateNode(XmlNodeType.Element, DIRECTIONATOBTAG, null);
            direction.InnerText = textAttributeValue;

            XmlAttribute textAttribute = doc.CreateAttribute(TEXT);
            textAttribute.Value = DIRECTIONATOBTEXT;
            direction.Attributes.Append(textAttribute);

            XmlAttribute eventValueAttribute = doc.CreateAttribute(EVENTID);
            eventValueAttribute.Value = value;
            direction.Attributes.Append(eventValueAttribute);

            // Appended after the current last child, so the order of Add...Node calls decides the
            // element order inside each Event.
            parentNode.InsertAfter(direction, parentNode.LastChild);
        }

        /// <summary>
        /// Adds the direction b to a node.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="textAttributeValue">The text attribute value.</param>
        /// <param name="value">The value.</param>
        private void AddDirectionBtoANode(XmlDocument doc, XmlNode parentNode, string textAttributeValue, string value)
        {
            // Same layout as the A-to-B helper, with the B-to-A tag and label: the element text
            // carries the measured value and the EventID attribute carries the event number or
            // total-loss label.
            XmlNode direction = doc.CreateNode(XmlNodeType.Element, DIRECTIONBTOATAG, null);
            direction.InnerText = textAttributeValue;

            XmlAttribute textAttribute = doc.CreateAttribute(TEXT);
            textAttribute.Value = DIRECTIONBTOATEXT;
            direction.Attributes.Append(textAttribute);

            XmlAttribute eventValueAttribute = doc.CreateAttribute(EVENTID);
            eventValueAttribute.Value = value;
            direction.Attributes.Append(eventValueAttribute);

            parentNode.InsertAfter(direction, parentNode.LastChild);
        }

        /// <summary>
        /// Adds the average node.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="textAttributeValue">The text attribute value.</param>
        /// <param name="value">The value.</param>
        private void AddAverageNode(XmlDocument doc, XmlNode parentNode,
            string textAttributeValue, string value)
        {
            // Same layout as the direction helpers, with the average tag and label.
            XmlNode averageValue = doc.CreateNode(XmlNodeType.Element, AVERAGETAG, null);
            averageValue.InnerText = textAttributeValue;

            XmlAttribute textAttribute = doc.CreateAttribute(TEXT);
            textAttribute.Value = AVERAGETEXT;
            averageValue.Attributes.Append(textAttribute);

            XmlAttribute eventValueAttribute = doc.CreateAttribute(EVENTID);
            eventValueAttribute.Value = value.ToString();
            averageValue.Attributes.Append(eventValueAttribute);

            parentNode.InsertAfter(averageValue, parentNode.LastChild);
        }

        /// <summary>
        /// Appends the measurement event detail node.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="measurementNode">The measurement node.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="wavelength">The wavelength.</param>
        private void AppendMeasurementEventDetailNodes(XmlDocument doc, XmlNode parentNode, XmlNode measurementNode, 
            IMeasurement measurement, string wavelength)
        {
            // Adds cable ID, fibre ID and wavelength elements, in that order, to the measurement's
            // MeasurementDetailData block. A measurement that is neither an OtdrMeasurement nor a
            // BidirectionalMeasurement gets empty cable and fibre text.
            XmlNode cableNode = doc.CreateNode(XmlNodeType.Element, CABLEID_TAG, null);
            if (measurement is OtdrMeasurement)
            {
                cableNode.InnerText = (measurement as OtdrMeasurement).GetCableId();
            }
            else if (measurement is BidirectionalMeasurement)
            {
                cableNode.InnerText = (measurement as BidirectionalMeasurement).GetCableId();
            }

            XmlAttribute cableIDAttribute = doc.CreateAttribute(TEXT);
            cableIDAttribute.Value = CABLEID_TEXT;
            cableNode.Attributes.Append(cableIDAttribute);

            measurementNode.PrependChild(cableNode);

            XmlNode fiberNumber = doc.CreateNode(XmlNodeType.Element, FIBERID_TAG, null);
            if (measurement is OtdrMeasurement)
            {
                fiberNumber.InnerText = (measurement as OtdrMeasurement).GetFiberId();
            }
            else if (measurement is BidirectionalMeasurement)
            {
                fiberNumber.InnerText = (measurement as BidirectionalMeasurement).GetFiberId();
            }

            XmlAttribute fiberNumberAttribute = doc.CreateAttribute(TEXT);
            fiberNumberAttribute.Value = FIBERID_TEXT;
            fiberNumber.Attributes.Append(fiberNumberAttribute);

            measurementNode.InsertAfter(fiberNumber, measurementNode.LastChild);

            XmlNode lambda = doc.CreateNode(XmlNodeType.Element, LAMBDA_TAG, null);
            // The wavelength text is the dictionary key, meaning the displayed wavelength string
            // under which the file was grouped.
            lambda.InnerText = wavelength;

            XmlAttribute lambdaAttribute = doc.CreateAttribute(TEXT);
            lambdaAttribute.Value = LAMBDA_TEXT;
            lambda.Attributes.Append(lambdaAttribute);

            measurementNode.InsertAfter(lambda, measurementNode.LastChild);
        }        

        /// <summary>
        /// Fills the settings nodes.
        /// </summary>
        /// <param name="settingsNodes">The settings nodes.</param>
        private void FillSettingsNodes(List<XmlNode> settingsNodes, List<string> wavelengths)
        {
            // Like the summary pass: each settings node with a Tag gets its whole text replaced,
            // and nodes without a Tag are left alone.
            foreach (XmlNode childNode in settingsNodes)
            {
                XmlAttributeCollection attributeCollection = childNode.Attributes;

                if ((attributeCollection != null) &&
                    (attributeCollection.Count > 0))
                {
                    XmlAttribute attribute = attributeCollection[TAG];

                    if (attribute != null)
                    {
                        childNode.InnerText = this.GetValueOfSettingsNodes(attribute.Value, wavelengths);
                    }
                }
            }        
        }

        /// <summary>
        /// Gets the value of settings nodes.
        /// </summary>
        /// <param name="attributeText">The attribute text.</param>
        /// <returns></returns>
        private string GetValueOfSettingsNodes(string attributeText, List<string> wavelengths)
        {
            // Always queries the 1310, 1550 and 1625 thresholds, even when no selected file uses
            // them, then any other selected wavelength in sorted order. Each entry ends with the
            // delimiter, for example "0.5*0.5*0.5*0.3*".
            string value = string.Empty;
            this.GetSettingsData(attributeText, ref value, "1310");
            this.GetSettingsData(attributeText, ref value, "1550");
            this.GetSettingsData(attributeText, ref value, "1625");
            foreach (string wavelength in wavelengths)
            {
                if ((wavelength != "1310") && (wavelength != "1550") && (wavelength != "1625"))
                {
                    this.GetSettingsData(attributeText, ref value, wavelength);
                }
            }

            return value;
        }

        /// <summary>
        /// Gets the settings data.
        /// </summary>
        /// <param name="attributeText">The attribute text.</param>
        /// <param name="value">The value.</param>
        /// <param name="wavelength">The wavelength.</param>
        private void GetSettingsData(string attributeText, ref string value, string wavelength)
        {
            OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
            ThresholdItemCollection thresholds = null;
            double otdrWavelength = System.Convert.ToDouble(wavelength);
            thresholds = otdrProperties.ThresholdsList[otdrWavelength];
            
            // Each recognised tag selects one threshold fail value: connector loss, splice loss,
            // reflectance or fibre-section attenuation. Any other tag leaves the value unchanged,
            // so it adds no delimiter for that wavelength.
            if ((attributeText == CONNECTORTHRESHOLD) || (attributeText == AVERAGE_CONNECTORLOSS))
            {
                string connectorThreshold = thresholds[Ralsanex.FastReporter.Otdr.Properties.Resource.UniDirConnectorLoss].FailValue.DisplayValue;
                value = value + connectorThreshold + DELIMITTER;
            }
            else if ((attributeText == LOSSTHRESHOLDS) || (attributeText == AVERAGE_LOSS))
            {     
                string lossThreshold = thresholds[Ralsanex.FastReporter.Otdr.Properties.Resource.UniDirSpliceLoss].FailValue.DisplayValue;
                value = value + lossThreshold + DELIMITTER;
            }
            else if ((attributeText == REFLECTANCETHRESHOLD) || (attributeText == AVERAGE_REFLECTANCE))
            {
                string reflectanceThreshold = thresholds[Ralsanex.FastReporter.Otdr.Properties.Resource.ReflectanceThreshold].FailValue.DisplayValue;
                value = value + reflectanceThreshold + DELIMITTER;
            }
            else if ((attributeText == SLOPETHRESHOLDS) || (attributeText == AVERAGE_SLOPE))
            {
                string slopeThreshold = thresholds[Ralsanex.FastReporter.Otdr.Properties.Resource.FiberSectionAttenuation].FailValue.DisplayValue;
                value = value + slopeThreshold + DELIMITTER;
            }
        }

        /// <summary>
        /// Fills the identification.
        /// </summary>
        /// <param name="identificationNodes">The identification nodes.</param>
        private void FillIdentification(List<XmlNode> identificationNodes)
        {
            // Each identification node with a Tag gets its text replaced by the merged value for
            // that tag across all selected files.
            foreach (XmlNode childNode in identificationNodes)
            {
                XmlAttributeCollection attributeCollection = childNode.Attributes;

                if ((attributeCollection != null) &&
                    (attributeCollection.Count > 0))
                {
                    XmlAttribute attribute = attributeCollection[TAG];

                    if (attribute != null)
                    {
                        childNode.InnerText = this.GetValueOfIdentificationNodes(attribute.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the value of identification nodes.
        /// </summary>
        /// <param name="attributeText">The attribute text.</param>
        /// <returns></returns>
        private string GetValueOfIdentificationNodes(string attributeText)
        {
            // Merges one property from every selected file through AppendContentToValue, so
            // repeated values appear once. Files giving "A", "A", "B" produce "A*B". A tag outside
            // the six cases yields an empty string.
            string value = string.Empty;

            foreach (IMeasurement measurement in OtdrBaseFileProcessing.SelectedMeasurements)
            {
                if (measurement is OtdrMeasurement)
                {
                    switch (attributeText)
                    {
                        case CABLEMANUFACTURER:
                            {
                                string cableManufacturer = (measurement as OtdrMeasurement).
                                    GetCableManufacturer();
                                value = AppendContentToValue(value, cableManufacturer);
                            }
                            break;

                        case FIBERTYPE:
                            {
                                string fiberType = (measurement as OtdrMeasurement).GetFiberType();
                                value = AppendContentToValue(value, fiberType);
                            }
                            break;

                        case LOCATIONA:
                            {
                                // Location A and B are read with the AB and BA directions
                                // respectively. Module and module number are always read with AB.
                                string locationA = (measurement as OtdrMeasurement).
                                    GetLocation(MeasurementDirection.AB);
                                value = AppendContentToValue(value, locationA);
                            }
                            break;

                        case LOCATIONB:
                            {
                                string locationB = (measurement as OtdrMeasurement).
                                    GetLocation(MeasurementDirection.BA);
                                value = AppendContentToValue(value, locationB);
                            }
                            break;

                        case MODULE:
                            {
                                string module = (measurement as OtdrMeasurement).
                                    GetUnitModel(MeasurementDirection.AB);
                                value = AppendContentToValue(value, module);
                            }
                            break;

                        case MODULENUMBER:
                            {
                                string moduleNumber = (measurement as OtdrMeasurement).
                                    GetUnitSerialNo(MeasurementDirection.AB);
                                value = AppendContentToValue(value, moduleNumber);
                            }
                            break;
                    }
                }
                else
                {
                    // Any file that is not an OtdrMeasurement is treated as a
                    // BidirectionalMeasurement here.
                    switch (attributeText)
                    {
                        case CABLEMANUFACTURER:
                            {
                                string cableManufacturer = (measurement as BidirectionalMeasurement).
                                    GetCableManufacturer();
                                value = AppendContentToValue(value, cableManufacturer);
                            }
                            break;

                        case FIBERTYPE:
                            {
                                string fiberType = (measurement as BidirectionalMeasurement).GetFiberType();
                                value = AppendContentToValue(value, fiberType);
                            }
                            break;

                        case LOCATIONA:
                            {
                                string locationA = (measurement as BidirectionalMeasurement).
                                    GetLocation(MeasurementDirection.AB);
                                value = AppendContentToValue(value, locationA);
                            }
                            break;

                        case LOCATIONB:
                            {
                                string locationB = (measurement as BidirectionalMeasurement).
                                    GetLocation(MeasurementDirection.BA);
                                value = AppendContentToValue(value, locationB);
                            }
                            break;

                        case MODULE:
                            {
                                string module = (measurement as BidirectionalMeasurement).
                                    GetUnitModel(MeasurementDirection.AB);
                                value = AppendContentToValue(value, module);
                            }
                            break;

                        case MODULENUMBER:
                            {
                                string moduleNumber = (measurement as BidirectionalMeasurement).
                                    GetUnitSerialNo(MeasurementDirection.AB);
                                value = AppendContentToValue(value, moduleNumber);
                            }
                            break;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Finds the wavelength of selected files.
        /// </summary>
        /// <param name="wavelengthMeasurementsList">The wavelength measurements list.</param>
        /// <returns></returns>

        private List<string> FindWavelengthOfSelectedFiles
            (SortedDictionary<string, List<IMeasurement>> wavelengthMeasurementsList) 
        {
            // Groups the selected files by their Summary test-parameter wavelength display string,
            // in first-seen order, and returns the distinct strings sorted. The dictionary must
            // not already hold any of these keys, or SortedDictionary.Add throws
            // ArgumentException.
            List<string> wavelengths = new List<string>();
            foreach(IMeasurement measurement in OtdrBaseFileProcessing.SelectedMeasurements)
            {
                string wavelength = measurement.MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary].
                    GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.TestParameter].Fields[OtdrTextFileData.LAMBDA_TEXT].DisplayValue;
                // The first file at a wavelength creates the list, and later files at the same
                // wavelength are appended to it, so each list keeps selection order.
                if (!wavelengths.Contains(wavelength))
                {
                    List<IMeasurement> measurements = new List<IMeasurement>();
                    measurements.Add(measurement);
                    wavelengths.Add(wavelength);
                    wavelengthMeasurementsList.Add(wavelength, measurements);
                }
                else
                {
                        List<IMeasurement> measuremenList;
                    if (wavelengthMeasurementsList.TryGetValue(wavelength, out measuremenList)) 
                    {
                        if (measuremenList != null) 
                        {
                            measuremenList.Add(measurement);
                        }
                    }
                }
            }
            // Default string sort, the same order the sorted dictionary uses; for example
            // ["1550","1310"] becomes ["1310","1550"].
            wavelengths.Sort();
            return wavelengths;
        }

        /// <summary>
        /// Appends the content to value.
        /// </summary>
        /// <param name="mergedValue">The value.</param>
        /// <param name="currentValue">The current value.</param>
        /// <returns></returns>
        private string AppendContentToValue(string mergedValue, object currentValue)
        {
            string returnValue = string.Empty;
            // DBNull leaves the merged text unchanged. An empty merged text takes the new value's
            // string as it is, even when that is blank.
            if (currentValue == DBNull.Value)
            {
                returnValue = mergedValue;
            }
            else
            {
                if (!string.IsNullOrEmpty(mergedValue))
                {
                    // Otherwise the merged text is split on the delimiter, empty entries dropped,
                    // and the new value compared by exact string match. "1310 nm*1550 nm" plus
                    // "1550 nm" stays unchanged, while "1625 nm" gives "1310 nm*1550 nm*1625 nm".
                    string[] mergedStingArray = mergedValue.Split(new[] { DELIMITTER }, StringSplitOptions.RemoveEmptyEntries);
                    bool containsCurrentValue = false;
                    foreach (string currenctvalue in mergedStingArray)
                    {
                        if (currenctvalue == currentValue.ToString()) 
                        {
                            containsCurrentValue = true;
                            break;
                        }
                    }

                    // A value that is only whitespace is not appended once something has been
                    // merged.
                    if (containsCurrentValue || string.IsNullOrEmpty(currentValue.ToString().Trim()))
                    {
                        returnValue = mergedValue;
                    }
                    else
                    {
                        returnValue = mergedValue + DELIMITTER + currentValue.ToString();
                    }
                }
                else
                {
                    returnValue = currentValue.ToString();
                }
            }

            return returnValue;
        }
        #endregion

        /// <summary>
        /// Compars the wavelength in descending order.
        /// </summary>
        private class ReverseComparer : IComparer<string>
        {
            /// <summary>
            /// Orders numeric wavelength strings from high to low by comparing y with x as
            /// integers; Compare("1310","1550") is positive, so "1550" sorts first. Non-numeric
            /// strings throw FormatException.
            /// </summary>
            public int Compare(string x, string y)
            {
                int x1 = System.Convert.ToInt32(x);
                return System.Convert.ToInt32(y).CompareTo(x1);
            }
        }

        /// <summary>
        /// Chooses the quantity written into event-table rows. Loss and Reflectance iterate over
        /// events and use the events table, while Slope and Span iterate over sections and use the
        /// sections table.
        /// </summary>
        private enum ValueToBeFilled
        {
            Loss,
            Reflectance,
            Slope,
            Span,
        }
    }
}
