using System.Collections;
using System.Xml;

namespace Ralsanex.Protocol.Design.Report
{
    /// <summary>
    /// Report Component that displays an image that is diplayed as text
    /// </summary>
    public sealed class ReportComponentImageEx : ReportComponent
    {
        /// <summary>
        /// Defines used as type of image component in the mapping file
        /// </summary>
        public const string TypeImage = "IMAGE";

        /// <summary>
        /// ModifierList
        /// </summary>
        private ArrayList m_modifierList = new ArrayList();
        /// <summary>
        /// Initializes a new instance of the ReportComponentImageEx class
        /// </summary>
        /// <param name="name">Name of the component</param>
        public ReportComponentImageEx(string name)
            : base(name)
        {
            // Starts with empty text so that CreateNode never receives null from this constructor.
            Text = "";
        }

        /// <summary>
        /// Initializes a new instance of the ReportComponentImageEx class
        /// </summary>
        /// <param name="name">Name of the component</param>
        /// <param name="text">Image to be displayed</param>
        public ReportComponentImageEx(string name, string text)
            : base(name)
        {
            Text = text;
        }

        /// <summary>
        /// Gets or sets the image to be displayed
        /// </summary>
        public string Text
        {
            get;
            set;
        }

        /// <summary>
        /// Set Modifierlist
        /// </summary>
        public ArrayList ModfiersList
        {
            set
            {
                // Replaces the whole list. Setting it to null makes node generation throw in
                // ModifyNode.
                m_modifierList = value;
            }
        }

        /// <summary>
        /// Generate the XmlNode contained by this ReportComponentImage
        /// </summary>
        /// <param name="inputData">
        /// Xml document containing the input data
        /// </param>
        /// <param name="outputDocument">
        /// Output document containing the output node
        /// </param>
        public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
        {
            if (outputDocument != null)
            {
                m_xmlNode = CreateNode(outputDocument, Name, Text);
                // Modifiers run only after the node exists, and they are applied in list order to
                // that same node.
                ModifyNode(m_xmlNode, outputDocument);
            }
        }

        /// <summary>
        /// The overload without input data produces exactly the same output, since inputData is
        /// unused by the other overload as well.
        /// </summary>
        public override void GenerateOutputNode(XmlDocument outputDocument)
        {
            if (outputDocument != null)
            {
                m_xmlNode = CreateNode(outputDocument, Name, Text);
                ModifyNode(m_xmlNode, outputDocument);
            }
        }

        /// <summary>
        /// Modify Node
        /// </summary>
        /// <param name="outputNode">Node to modify</param>
        private void ModifyNode(XmlNode outputNode, XmlDocument outputDocument)
        {
            // Every entry in the list must be a ReportComponentTextModifier; any other type throws
            // an InvalidCastException during the foreach cast.
            foreach (ReportComponentTextModifier item in m_modifierList)
            {
                item.modifyNode(outputNode, outputDocument);
            }
        }

    }
}
