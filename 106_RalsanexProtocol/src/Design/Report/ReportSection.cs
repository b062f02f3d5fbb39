/*
 * Report composite whose element is named SECTION and which holds a title child, giving subclasses
 * the page model provider. The title is added to the children only when output is first generated,
 * after the components subclasses added. Which GenerateOutputNode overload runs first does not
 * matter, since both share one flag.
 */
using System.Xml; 

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Design.Report
{
	public class ReportSection : ReportComposite
	{
		#region Constructor/Destructor
        /// <summary>
        /// A section built this way has a null PageModelProvider.
        /// </summary>
        public ReportSection(ICommonServicesProvider servicesProvider)
			: this(null, servicesProvider)
		{
		}
        public ReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base("SECTION", servicesProvider)
        {
            // The title starts empty; Title reads and writes this component's text.
            m_title = new ReportTitle(string.Empty);
            m_provider = provider;
        }
		#endregion

		#region Public properties
		public string Title
		{
			get { return m_title.Text; }
			set { m_title.Text = value; }
		}

		protected IPageModelProvider PageModelProvider
		{
			get { return m_provider; }
		}

		public bool GetAvailableUSBFreeSpace
		{
			get { return m_getAvailableFreeSpace; }
			// Only subclasses can set this value; nothing in this class reads it.
			protected set
			{
				m_getAvailableFreeSpace = value;
			}
		}

		#endregion

		#region Virtual methods
		/// <summary>
		/// The title is added on the first call only, so generating twice does not add it twice. It lands after the
		/// sections already added, so with ignoreFirstItem it is not the first item.
		/// </summary>
		public override void GenerateOutputNode(XmlDocument inputData, XmlDocument outputDocument)
		{
			if (!m_titleAdded)
			{
				AddComponent(m_title);
				m_titleAdded = true;
			}

			base.GenerateOutputNode(inputData, outputDocument);
		}

        public override void GenerateOutputNode(XmlDocument outputDocument)
        {
            // Shares m_titleAdded with the other overload, so mixing overloads still adds the
            // title once.
            if (!m_titleAdded)
            {
                AddComponent(m_title);
                m_titleAdded = true;
            }

            base.GenerateOutputNode(outputDocument);
        }        
		#endregion 

        #region Member Variables
        private readonly IPageModelProvider m_provider;
		private readonly ReportTitle m_title;
		private bool m_getAvailableFreeSpace;
		private bool m_titleAdded;
        #endregion
	}
}
