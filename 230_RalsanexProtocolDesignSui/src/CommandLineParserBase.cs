using System.Windows.Forms;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// What a SUI application was started with: the application's parser derives from this class, fills
	/// these values from its command line and becomes the Instance when it is created.
	/// </summary>
	public abstract class CommandLineParserBase
	{
		private static CommandLineParserBase s_instance = null;

		protected string m_applicationName = Application.ProductName;
		protected int m_applicationId = 0;
		protected bool m_isShellPresent = false;
		protected bool m_isNoHosted = false;
		protected bool m_isDemoModeEnabled = false;

		protected CommandLineParserBase()
		{
			s_instance = this;
		}

		/// <summary>The parser last created, null before the application creates one.</summary>
		public static CommandLineParserBase Instance
		{
			get { return s_instance; }
		}

		public string ApplicationName
		{
			get { return m_applicationName; }
		}

		/// <summary>The id under which the application registers with the platform controller; 0 for none.</summary>
		public int ApplicationId
		{
			get { return m_applicationId; }
		}

		public bool IsShellPresent
		{
			get { return m_isShellPresent; }
		}

		public bool IsNoHosted
		{
			get { return m_isNoHosted; }
		}

		public bool IsDemoModeEnabled
		{
			get { return m_isDemoModeEnabled; }
		}
	}
}
