using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using System.Xml;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Design.Report
{
    /// <summary>
    /// Represents a line of test, with its label and value.
    /// </summary>
    public class ReportLine : ReportComposite
    {
        /// <summary>
        /// The label of the line.
        /// </summary>
        readonly ReportLineLabel m_label;

        /// <summary>
        /// The parameter for the value of the line.
        /// </summary>
        readonly ReportLineValue m_value;

        #region construction
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="label">The string for the text of the label. A colon (':') is not
        /// automatically appended to the label when text is generated.</param>
        /// <param name="valueString">The single string for the value.</param>
        /// <param name="servicesProvider">The service provider.</param>
        public ReportLine(string label, string valueString, ICommonServicesProvider servicesProvider)
            : base("LINE", servicesProvider)
        {
            // The label is added before the value, so it takes the earlier position among this
            // line's components.
            m_label = new ReportLineLabel(label);
            AddComponent(m_label);

            // The value is given its own text component so it can be read and changed apart from
            // the label through Value.
            m_value = new ReportLineValue(valueString);
            AddComponent(m_value);            
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="label">The string for the text of the label. A colon (':') is not
        /// automatically appended to the label when text is generated.</param>
        /// <param name="valueString">The single string for the value.</param>
        /// <param name="servicesProvider">The service provider.</param>
        public ReportLine(string label, string valueString, bool showColon, ICommonServicesProvider servicesProvider)
            : base("LINE", servicesProvider)
        {
            // The label is added before the value here too, so every constructor gives the same
            // component order.
            m_label = new ReportLineLabel(label, showColon);
            AddComponent(m_label);

            m_value = new ReportLineValue(valueString);
            AddComponent(m_value);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="label">The string for the text of the label. A colon (':') is not
        /// automatically appended to the label when text is generated.</param>
        /// <param name="lineValue">A ReportLine derived value component.</param>
        /// <param name="servicesProvider">The service provider.</param>
        public ReportLine(string label, ReportLineValue lineValue, ICommonServicesProvider servicesProvider)
            : base("LINE", servicesProvider)
        {
            // The label is built here, but the caller builds the value, so a ReportLineValue
            // subclass with its own output can be used.
            m_label = new ReportLineLabel(label);
            AddComponent(m_label);

            // The caller's instance is kept, not copied, so later changes the caller makes to
            // lineValue show up in this line.
            m_value = lineValue;
            AddComponent(m_value);
        }

        #endregion construction

        #region public methods

        /// <summary>
        /// Gets or sets the label of the line.
        /// </summary>
        public string Label
        {
            get { return m_label.Text; }
            set { m_label.Text = value; }
        }

        /// <summary>
        /// The value of the report line as a string.
        /// </summary>
        public string Value
        {
            get { return m_value.Text; }
            set 
            {
                m_value.Text = value; 
            }
        }

        /// <summary>
        /// This method sets the text of both the label and value.
        /// </summary>
        /// <param name="label">The text for the label of the report line.</param>
        /// <param name="valueString">The text for the value of the report line.</param>
        public void SetLine(string label, string valueString)
        {
            // The label is set before the value; the two assignments do not depend on each other.
            Label = label;
            Value = valueString;
        }

        /// <summary>
        /// This override only calls the base, so a line writes its label and value as composite
        /// children.
        /// </summary>
        public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
        {
            base.GenerateOutputNode(inputData, outputDocument);
        }

        #endregion
    }
}
