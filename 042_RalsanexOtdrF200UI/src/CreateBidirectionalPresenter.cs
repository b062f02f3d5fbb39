/*
 * Presenter that turns two unidirectional trace files into one bidirectional trace file and makes
 * it the active one. The constructor pulls its services and clones the stored Storage, so folder
 * changes made through Storage stay local until ApplyConfiguration succeeds. The page fills in
 * both file names and calls SetDirty, which raises Dirty once both are known. ApplyConfiguration
 * loads and checks both files, builds the bidirectional traces, and names the new file after file
 * A inside the bidirectional folder. It then swaps it in for the current trace file, refreshes the
 * toolbar, menus and views, and writes the two remembered folders back to the saved configuration.
 */
using System;
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Otdr.F200.UI.Action;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;
using Ralsanex.Otdr.SignalProcessing;
using ServicesName = Ralsanex.Otdr.F200.UI.Service.Name;

namespace Ralsanex.Otdr.F200.UI
{
	public class CreateBidirectionalPresenter : ICreateBidirectionalPresenter
	{
		#region Fields
		/// <summary>
		/// Holds the main configuration, which is saved at the end of ApplyConfiguration.
		/// </summary>
		private ConfigurationStorage configurationStorage;

		/// <summary>
		/// A clone of the main Storage: the page edits its A and B folders, BidirectionalPath gives
		/// the output folder, and only the A and B folders are copied back.
		/// </summary>
		private Storage storage;

        /// <summary>
        /// Guards the dirty delegate in the event accessors and in OnDirty.
        /// </summary>
        private object syncRoot = new object();
		
		private EventHandler dirty;

		/// <summary>
		/// Set by SetDirty and cleared by ClearDirty, so Dirty fires once per clean-to-dirty
		/// change.
		/// </summary>
		private bool isDirty;
		
		/// <summary>
		/// Factory service.
		/// </summary>
		private Factory presenterFactory;

		/// <summary>
		/// Starts empty, so SetDirty does nothing until both names are set.
		/// </summary>
		private string unidirectionalAFilename = String.Empty;

		private string unidirectionalBFilename = String.Empty;

		private TraceManager traceManager;

		private IWorkContext workContext;

		private string applicationTitle = String.Empty;
		#endregion
		
		/// <summary>
		/// Only workContext and view are null-checked; traceManager is stored as given.
		/// </summary>
		[CLSCompliant(false)]
		public CreateBidirectionalPresenter(IWorkContext workContext, ICreateBidirectionalView view, TraceManager traceManager)
		{
			// Checks the params.
			if(workContext == null)
			{
				throw new ArgumentNullException("workContext");
			}
			if(view == null)
			{
				throw new ArgumentNullException("view");
			}

			// Keeps things in their place.
			this.workContext			= workContext;
			this.configurationStorage	= this.workContext.Services.GetService<ConfigurationStorage>(ServicesName.ConfigurationStorage);
			// Cloning keeps path edits out of the main configuration until ApplyConfiguration
			// copies them back.
			this.storage				= this.configurationStorage.MainConfiguration.Storage.Clone() as Storage;
			this.traceManager			= traceManager;
			this.presenterFactory		= this.workContext.Services.GetService<Factory>(ServicesName.PresenterFactory);
			// Read once here and used as the caption of the partial-build message.
			this.applicationTitle		= this.workContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Text;
		}

		#region ICreateBidirectionalPresenter
		public Storage Storage
		{
			get
			{
				return this.storage;
			}
		}

		public string UnidirectionalAFilename
		{
			get
			{
				return this.unidirectionalAFilename;
			}
			set
			{
				this.unidirectionalAFilename = value;
			}
		}

		public string UnidirectionalBFilename
		{
			get
			{
				return this.unidirectionalBFilename;
			}
			set
			{
				this.unidirectionalBFilename = value;
			}
		}
		#endregion

		#region IDirtyable
		/// <summary>
		/// The accessors lock syncRoot so subscriptions are serialized with the read in OnDirty.
		/// </summary>
		public event EventHandler Dirty
		{
            add
            {
                lock(this.syncRoot)
                {
                    this.dirty += value;
                }
            }
            remove
            {
                lock(this.syncRoot)
                {
                    this.dirty -= value;
                }
            }
		}
		#endregion
		
		/// <summary>
		/// The loads and checks come first, so an exception from them leaves the active trace file
		/// and configuration unchanged.
		/// </summary>
		public void ApplyConfiguration()
		{
			FileConverter fileConverter				= new FileConverter();
			OtdrData unidirectionalA				= fileConverter.Load(this.unidirectionalAFilename);
			// A file with no single-pulse traces is treated as an unrecognised file type.
			if(unidirectionalA.SinglePulseTraces.Count == 0)
			{
				throw new UnknownFileTypeException(this.unidirectionalAFilename);
			}

			OtdrData unidirectionalB				= fileConverter.Load(this.unidirectionalBFilename);
			if(unidirectionalB.SinglePulseTraces.Count == 0)
			{
				throw new UnknownFileTypeException(this.unidirectionalBFilename);
			}

			foreach(SinglePulseTrace trace in unidirectionalA.SinglePulseTraces)
			{
				// The AND isolates the BidirectionalManagement flag, so other flags on a trace
				// don't matter; the first trace lacking it aborts with an exception naming its
				// file, and file A is checked fully before file B.
				if((Permission.CheckPermission(trace) & OtdrTracePermission.BidirectionalManagement) != OtdrTracePermission.BidirectionalManagement)
				{
					throw new BidirectionalManagementException(this.unidirectionalAFilename, unidirectionalA);
				}
			}
			foreach(SinglePulseTrace trace in unidirectionalB.SinglePulseTraces)
			{
				if((Permission.CheckPermission(trace) & OtdrTracePermission.BidirectionalManagement) != OtdrTracePermission.BidirectionalManagement)
				{
					throw new BidirectionalManagementException(this.unidirectionalBFilename, unidirectionalB);
				}
			}
			
			BidirectionalAnalysis bidirectionalAnalyzer     = new BidirectionalAnalysis();
			bidirectionalAnalyzer.CheckCompatiblePulse      = true;
			bidirectionalAnalyzer.CheckDifferentIorHelixRbs = true;
			// ThrowOnBuildError makes build problems arrive as BuildBidirectionalTraceException,
			// which is handled below.
			bidirectionalAnalyzer.ThrowOnBuildError         = true;

			BidirectionalTraceCollection builtTraces;
			try
			{
				builtTraces = bidirectionalAnalyzer.BuildBidirectionalTrace(unidirectionalA.OtdrTraces, unidirectionalB.OtdrTraces);
			}
			catch(BuildBidirectionalTraceException ex)
			{
				// If nothing was built, the exception is rethrown with its original stack;
				// otherwise its message is shown and the partial result is used.
				if(ex.BuiltTraces.Count == 0)
				{
					throw;
				}

				// We display this message in the MessageBox.ShowWithKeypadNavigation() method to gain the same style
				// as the "MessageBoxIcon.Information".
				MessageBox.ShowWithKeypadNavigation(ex.Message,
													this.applicationTitle,
													String.Empty,
													MessageBoxButtons.OK,
													MessageBoxIcon.Information);

				builtTraces = ex.BuiltTraces;
			}

			BidirectionalTraceFile traceFile = new BidirectionalTraceFile();
			// The output name comes from file A: fiber1.sor, with extension .sor, becomes fiber1
			// plus the bidirectional extension, and a name with no extension is kept as is.
			FileInfo unidirectionalAFileInfo = new FileInfo(this.unidirectionalAFilename);
			string filename                  = unidirectionalAFileInfo.Name;
			if(!String.IsNullOrEmpty(unidirectionalAFileInfo.Extension))
			{
				// Only the trailing extension of the name is replaced.
				filename = filename.Substring(0, filename.Length - unidirectionalAFileInfo.Extension.Length) + Properties.Resources.BidirectionalFileExtension;
			}
			
			// Uses BidirectionalPath from the cloned storage.
			traceFile.Filename = Path.Combine(this.storage.BidirectionalPath, filename);
			
			traceFile.OtdrData = new OtdrData();

			// We add each bidirectional trace in the OTDR data.
			foreach(BidirectionalTrace bidirectionalTrace in builtTraces)
			{
				traceFile.OtdrData.Measures.Add(bidirectionalTrace);
			}

			// The active wavelength is taken from the first bidirectional trace in the new data.
			traceFile.ActiveWavelength = traceFile.OtdrData.BidirectionalTraces[0].Wavelength;

			// First, we identify the trace file has not been identified.
			traceFile.IsDirty = true;

			// The file infos are updated first, and each one then gets a new SoftwareContext.
			this.traceManager.UpdateTraceFileInfos(traceFile);
			foreach(TraceFileInfo traceFileInfo in traceFile.Info)
			{
				traceFileInfo.SoftwareContext = new SoftwareContext();
			}
		
			// Then, we close the current opening trace file, not bidirectional.
			TraceFile oldTraceFile   = this.traceManager.ActiveTraceFile;
			// The new file becomes active before CloseTraceFile is given the previously active
			// file.
			this.traceManager.ActiveTraceFile = traceFile;
			this.traceManager.CloseTraceFile(oldTraceFile);

			// Runs after the swap, so menu states reflect the new active file.
			this.RefreshUserInterface();

			// We save the unidirectional A and B paths in user settings.

            Storage applicationStorage      = this.configurationStorage.MainConfiguration.Storage;
            // Only the two unidirectional folders are copied from the clone before the
            // configuration is saved.
            applicationStorage.UnidirectionalAPath  = this.storage.UnidirectionalAPath;
            applicationStorage.UnidirectionalBPath  = this.storage.UnidirectionalBPath;
			this.configurationStorage.SaveConfiguration();

			// The dirty state is cleared only after every earlier step has succeeded.
			this.ClearDirty();
		}

		public void ClearDirty()
		{
			this.isDirty = false;
		}

		public void SetDirty()
		{
			// For example, choosing A alone does nothing, then choosing B raises Dirty; a later
			// change raises nothing until ClearDirty.
			if(!this.isDirty && !String.IsNullOrEmpty(this.unidirectionalAFilename) && !String.IsNullOrEmpty(this.unidirectionalBFilename))
			{
				this.isDirty = true;
				this.OnDirty(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The previous and next wavelength toolbar items are enabled only when the active file has
		/// more than one wavelength; Save As, Report and both exports depend only on there being an
		/// active file.
		/// </summary>
		private void RefreshUserInterface()
		{
			#region ToolBar
			// Checks if multilambda is activated.
			bool multiLambdaActivated = false;
			// We consider the number of wavelength, not the number of PulseWidth in the trace file.
			if(this.traceManager.ActiveTraceFile != null && this.traceManager.ActiveTraceFile.WavelengthCount > 1)
			{
				multiLambdaActivated = true;
			}

            IToolBarItemService toolBarService   = this.workContext.Services.GetService<IToolBarItemService>(ApplicationServices.ToolBarItemService);
            ToolBarItemID previousWavelengthID   = new ToolBarItemID(@"ToolBarPrevious");
            IActionExecutingToolBarItem itemToUpdate = toolBarService.GetItem(previousWavelengthID);
            itemToUpdate.Enabled                 = multiLambdaActivated;
            ToolBarItemID nextWavelengthID       = new ToolBarItemID(@"ToolBarNext");
            itemToUpdate                         = toolBarService.GetItem(nextWavelengthID);
			itemToUpdate.Enabled                 = multiLambdaActivated;
			#endregion

			#region MenuBar
            IMenuItemService menuService                 = this.workContext.Services.GetService<IMenuItemService>(ApplicationServices.MenuItemService);
            // File Group
            MenuItemID menuSaveAsID                      = new MenuItemID(@"Home/File/MenuSaveAs");
            IActionExecutingMenuItem menuSaveAs          = menuService.GetMenuItem(menuSaveAsID);
			menuSaveAs.Enabled                           = this.traceManager.ActiveTraceFile != null;

            // Export Group
            MenuItemID menuReportID                      = new MenuItemID(@"Home/Export/MenuReport");
            IActionExecutingMenuItem menuReport          = menuService.GetMenuItem(menuReportID);
			menuReport.Enabled                           = this.traceManager.ActiveTraceFile != null;

			MenuItemID menuExportABID                    = new MenuItemID(@"Home/Export/MenuExportAB");
			IActionExecutingMenuItem menuExportAB        = menuService.GetMenuItem(menuExportABID);
			menuExportAB.Enabled                         = this.traceManager.ActiveTraceFile != null;

			MenuItemID menuExportBAID                    = new MenuItemID(@"Home/Export/MenuExportBA");
			IActionExecutingMenuItem menuExportBA		 = menuService.GetMenuItem(menuExportBAID);
			menuExportBA.Enabled                         = this.traceManager.ActiveTraceFile != null;
			#endregion

			#region - Select Page -
			// We select the first page of the folder.
            IPageFolderItemService folderService = this.workContext.Services.GetService<IPageFolderItemService>(ApplicationServices.PageFolderItemService);
			// Selects the first folder page, applies the bidirectional view, then loads the event
			// page and the graphic page in that order.
			folderService.SelectedIndex          = 0;
			#endregion
			#region - Acquisition -
			// Set the bidirectional view.
			SetBidirectionalView bidirectionalViewAction = new SetBidirectionalView(this.workContext);
			bidirectionalViewAction.Execute();

			// Load the Page the user user should see the first.
            IViewActivationService viewActivationService = this.workContext.Services.GetService<IViewActivationService>(ApplicationServices.ViewActivationService);
            ViewID eventPageView                         = new ViewID(typeof(EventPage), new ViewContext("eventPageViewId"));
            viewActivationService.LoadView(eventPageView);

			ViewID graphicView = new ViewID(typeof(GraphicPage), new ViewContext("graphicPageViewId"));
			viewActivationService.LoadView(graphicView);
			#endregion
		}

		protected void OnDirty(EventArgs e)
		{
            EventHandler dirtyTemp;
            lock(this.syncRoot)
            {
                // The delegate is copied under the lock and called outside it, so handlers run
                // without holding syncRoot and a concurrent unsubscribe can't clear it between the
                // null check and the call.
                dirtyTemp = this.dirty;
            }

			if(dirtyTemp != null)
			{
				dirtyTemp(this, e);
			}
		}
	}
}
