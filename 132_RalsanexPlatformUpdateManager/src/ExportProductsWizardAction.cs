namespace Ralsanex.Platform.UpdateManager
{
	using System;
	using System.IO;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.UI.Framework.Controls;
	using System.Diagnostics;	
	using System.Reflection;

	#region ExportProducts Wizard Action Class

		/// <summary>
		/// Represents an action that launches the ExportProducts wizard.
		/// </summary>
		public class ExportProductsWizardAction : Ralsanex.Kernos.Framework.Core.Action, IContextualObject
		{
			private ExportProductsWorkSpace m_exportProducts;
			private readonly IWorkContext m_workContext;

			/// <summary>
			/// Initializes a new instance of the <see cref="ExportProductsWizardAction"/> class.
			/// </summary>
			/// <param name="workContext">The work context to which this instance applies.</param>
			public ExportProductsWizardAction(IWorkContext workContext)
				: this(workContext, null)
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="ExportProductsWizardAction"/> class.
			/// </summary>
			/// <param name="workContext">The work context to which this instance applies.</param>
			/// <param name="popup">The view which will be shown by this action.</param>
			public ExportProductsWizardAction(IWorkContext workContext, ExportProductsWorkSpace popup)
			{
				// workContext is required, while popup may be null.
				Guard.ThrowIfParamNull(workContext, "workContext");

				m_workContext = workContext;
				m_exportProducts = popup;
			}

			/// <summary>
			/// Executes this instance for the specified context.
			/// </summary>
			public override void Execute()
			{
                // This starts the separate care program and does not open the wizard;
                // m_exportProducts plays no part here.
                try
                {         
                    ProcessStartInfo processStartInfo = new ProcessStartInfo();
                    // With UseShellExecute false the file is started directly as a process, so
                    // FileName must name an executable.
                    processStartInfo.UseShellExecute = false;

                    string executablePath = Assembly.GetExecutingAssembly().Location;
                    FileInfo executableFileInfo = new FileInfo(executablePath);

                    // The program is looked for in the same directory as the executing assembly's
                    // file.
                    processStartInfo.FileName = executableFileInfo.DirectoryName + "\\FTB-Care.exe";

                    using (Process.Start(processStartInfo))
                    {
                    }
                }
                catch (Exception)
                {
                    // Any failure to start, such as a missing file, is shown in a message box
                    // instead of being thrown.
                    MessageBox.Show(Properties.Resources.MCM_Error, Properties.Resources.MCM_ErrorCaption);
                }           
			}

			/// <summary>
			/// Gets or sets the view displayed by this action.
			/// </summary>
			public ExportProductsWorkSpace ExportProducts
			{
				get
				{
					return m_exportProducts;
				}
				set
				{
					m_exportProducts = value;
				}
			}

			/// <summary>
			/// Gets the work context to which this instance applies.
			/// </summary>
			public IWorkContext WorkContext
			{
				get
				{
					return m_workContext;
				}
			}
		}
		#endregion
}
