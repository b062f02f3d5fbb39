/*
 * Maps a control's context identifier to a topic in a compiled HTML help file and opens it with
 * the Windows Forms help viewer. The mapping comes from an XML resource embedded in the entry
 * assembly, where each Context element pairs a ControlID with a HelpTopic. Setting the help file
 * path or the culture recomputes a localized path, which both ShowHelp overloads use, so set those
 * properties before showing help.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Ralsanex.Selnerix.UI.Controls.Win
{
    /// <summary>
    /// Summary description for HelpResolver.
    /// </summary>
    public class HelpResolver: System.ComponentModel.Component
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private string m_Url = String.Empty;
        /// <summary>
        /// Localized path derived from m_Url and m_culture; recomputed by both setters and handed
        /// to the help viewer.
        /// </summary>
        private string m_realUrl = String.Empty;
        private string m_relationshipXml = String.Empty;
        private CultureInfo m_culture = null;
        /// <summary>
        /// Only this constructor sets a default resource name; with the parameterless one, TopicURL
        /// returns an empty string until RelationshipXml is set.
        /// </summary>
        public HelpResolver(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
            m_relationshipXml = "HelpRelationship.xml";
        }

        public HelpResolver()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Public Properties
        [DescriptionAttribute("Gets or sets the URL of the HTMLHelp file.")]
        [Editor(typeof(ChmFileNameEditor), typeof(UITypeEditor))]
        public string HelpfileURL
        {
            get
            {
                return m_Url;
            }
            set
            {
                m_Url = value;
                // Recomputed here because ShowHelp reads the cached path, not m_Url; the Culture
                // setter does the same.
                m_realUrl = GetRealUrl();
            }
        }
        [DescriptionAttribute("Gets or sets the XML filename that is included in the project.")]
        public string RelationshipXml
        {
            get
            {
                return m_relationshipXml;
            }
            set
            {
                m_relationshipXml = value;
            }
        }
        public CultureInfo Culture
        {
            get
            {
                return m_culture;
            }
            set
            {
                m_culture = value;
                m_realUrl = GetRealUrl();
            }
        }
        #endregion
        #region Public Methods
        public void ShowHelp(Control parent, string ContextID)
        {
            string topicURL = TopicURL(ContextID);
            // An unknown context ID yields an empty topic, and then no help window is opened.
            if(topicURL.Length > 0)	System.Windows.Forms.Help.ShowHelp(parent, 
                m_realUrl,
                HelpNavigator.Topic,
                topicURL);
        }
        public void ShowHelp(Control parent, int TopicID)
        {
            // The topic number is passed as text, the form TopicId expects.
            System.Windows.Forms.Help.ShowHelp(parent, 
                m_realUrl,
                HelpNavigator.TopicId,
                TopicID.ToString(CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Reads the named resource from the entry assembly on every call and returns the HelpTopic
        /// text of the first matching Context, or an empty string when resource, context or topic
        /// is absent.
        /// </summary>
        public string TopicURL(string ContextID)
        {
            Assembly asm = Assembly.GetEntryAssembly();
            string asmName = asm.GetName().Name;
            Stream xmlStream = String.IsNullOrEmpty(m_relationshipXml) ? null : asm.GetManifestResourceStream(m_relationshipXml);
            if (null == xmlStream) return string.Empty;
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities referenced by the resource are not fetched.
            doc.XmlResolver = null;
            using (xmlStream) doc.Load(xmlStream);
            if (null == doc) return string.Empty;
            if (doc.HasChildNodes)
            {
                // The ID is quoted by XPathLiteral so quotes inside it cannot break the
                // expression; ID ab gives descendant::Context[ControlID='ab'].
                string strXpath = "descendant::Context[ControlID=" + XPathLiteral(ContextID) + "]";
                XmlNode node = doc.SelectSingleNode(strXpath);
                if(null != node)
                {
                    XmlNode topicNode = node.SelectSingleNode(@"HelpTopic");
                    if(null != topicNode)
                    {
                        return topicNode.InnerText;
                    }
                }
            }
            return string.Empty;
        }
        #endregion

        #region Private Member functions
        /// <summary>
        /// Picks single quotes, else double quotes, else a concat call; it's"x has both kinds, so
        /// each ' is split out: concat('it',"'",'s"x'). Null becomes ''.
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (value == null) value = string.Empty;
            if (value.IndexOf('\'') < 0) return "'" + value + "'";
            if (value.IndexOf('"') < 0) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Probes the help file's folder for variants in a fixed order and returns the first that
        /// exists, else the original path; for C:\h\app.chm and culture de-DE it tries app
        /// (de-DE).chm, app (de).chm, app_1031.chm, then app_1033.chm.
        /// </summary>
        private string GetRealUrl()
        {
            // With no culture or an empty path nothing is probed and the path is used as given.
            if (null == m_culture || m_Url.Length == 0) return m_Url;
            try
            {
                string dir = Path.GetDirectoryName(m_Url);
                string ext = Path.GetExtension(m_Url);
                string fname = Path.GetFileNameWithoutExtension(m_Url);
                string newName = fname + @" (" + m_culture.Name + @")";
                string newFile = Path.Combine(dir, newName + ext);
                if (File.Exists(newFile)) return newFile;
                newName = fname + @" (" + m_culture.TwoLetterISOLanguageName + @")";
                newFile = Path.Combine(dir, newName + ext);
                if (File.Exists(newFile)) return newFile;
                newName = fname + @"_" + m_culture.LCID;
                newFile = Path.Combine(dir, newName + ext);
                if (File.Exists(newFile)) return newFile;
                newName = fname + @"_1033";
                newFile = Path.Combine(dir, newName + ext);
                if (File.Exists(newFile)) return newFile;
                return m_Url;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

    }
}
