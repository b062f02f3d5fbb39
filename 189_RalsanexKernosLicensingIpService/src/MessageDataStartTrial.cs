/*
 * Carries a trial identifier and duration, and writes its own XML through IXmlSerializable, with
 * the TimeSpan sent as a tick count. WriteXml emits Identifier and Duration as invariant-culture
 * numbers. ReadXml accepts the two child elements in any order, skips anything else, and throws
 * XmlException unless both were read.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    [System.Serializable]
    [XmlRoot("Data", ElementName = "Data")]
    public class MessageDataStartTrial : MessageData, IXmlSerializable
    {
        public MessageDataStartTrial()
        {
        }

        public MessageDataStartTrial(int identifier, TimeSpan duration)
        {
            Identifier = identifier;
            Duration = duration;
        }

        public int Identifier
        { get; set; }

        public TimeSpan Duration
        { get; set; }


        #region IXmlSerializable Members

        /// <summary>
        /// Returning null is the expected IXmlSerializable behaviour; no schema is used.
        /// </summary>
        public XmlSchema GetSchema() 
        { 
            return null; 
        }


        /// <summary>
        /// On entry the reader sits on the Data element. An empty &lt;Data/&gt; reads neither field
        /// and so fails the final check.
        /// </summary>
        public void ReadXml(XmlReader reader) 
        {
            bool identifierRead = false;
            bool durationRead = false;

            if (!reader.IsEmptyElement)
            {
                reader.Read();

                while (XmlNodeType.EndElement != reader.NodeType)
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:

                            // An empty <Identifier/> or <Duration/> is skipped rather than read,
                            // so it counts as missing. If an element appears twice, the later
                            // value overwrites the earlier one.
                            if (reader.IsStartElement("Identifier") && !reader.IsEmptyElement)
                            {
                                this.Identifier = reader.ReadElementContentAsInt();
                                identifierRead = true;
                            }
                            else if (reader.IsStartElement("Duration") && !reader.IsEmptyElement)
                            {
                                // Ticks are 100-nanosecond units; for example, 864000000000 ticks
                                // is one day.
                                long ticks = reader.ReadElementContentAsLong();
                                this.Duration = TimeSpan.FromTicks(ticks);
                                durationRead = true;
                            }
                            else
                            {
                                reader.Skip();
                            }

                            break;

                        // A node type of None means the input ended before the closing tag of
                        // Data.
                        case XmlNodeType.None:
                            throw new XmlException("XML data too short.");

                        default:
                            reader.Skip();
                            break;
                    }
                }

                // Consumes the Data end tag so the caller's reader is left positioned after this
                // payload.
                reader.ReadEndElement();
            }

            if ((!identifierRead) || (!durationRead))
            {
                throw new XmlException("Identifier and duration must be specified.");
            }
        }


        public void WriteXml(XmlWriter writer) 
        { 
            writer.WriteElementString("Identifier", this.Identifier.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Writing Ticks keeps full precision; for example, 90 minutes is written as
            // 54000000000.
            writer.WriteElementString("Duration", this.Duration.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }


        #endregion
    }
}
