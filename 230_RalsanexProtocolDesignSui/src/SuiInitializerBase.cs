/*
 * Shows the command-line help dialog and, when the parsed command line carries a nonzero
 * application id, initializes an AppStubClass with it and stores it on SuiBase.Instance; if that
 * fails, a translated PLC error box is shown instead.
 */
namespace Ralsanex.Protocol.Design.Sui
{
	using System;
	using System.Windows.Forms;
	using Ralsanex.Protocol.Design.ReportGenerator;
	using Ralsanex.Kernos.Plc.PlcKernOSAppStub.Interop;

	public class SuiInitializerBase
	{
		protected CommandLineParserBase m_cmdLineParser   = null;

		public SuiInitializerBase()
		{
		}

		public void PopupCmdLineHelpDlg()
		{
			PopupCommandLineHelp dlg = new PopupCommandLineHelp();
			if (dlg != null)
			{
				dlg.ShowDialog();
				dlg.Dispose();
			}
		}

		protected void NotifyPLC()
		{
			// m_cmdLineParser must be assigned before this runs, because this check sits outside
			// the try; an id of zero skips the PLC entirely.
			if (this.m_cmdLineParser.ApplicationId != 0)
			{
				try
				{
					AppStubClass appStub = new AppStubClass();   
					appStub.Initialize(this.m_cmdLineParser.ApplicationId, 0);

					// Keep the appStub reference inside SuiBase.
					SuiBase.Instance.AppStub = appStub;
				}
				catch (Exception)
				{
					MessageBox.Show(SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Presentation.Message.PLCError"),
						SuiBase.Instance.ProtocolTranslator.GetString("Protocol.Presentation.Message.Title.PLCError"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}			
		}
	}
}
