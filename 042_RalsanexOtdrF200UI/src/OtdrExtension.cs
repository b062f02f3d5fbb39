/*
 * Acts as the OTDR application extension. Load reads the application mode and the main form from
 * the context's services and sets the form's title, icon and border from the mode and the screen
 * size. It then creates and registers the shared services before building the title, status bar,
 * menu, toolbar, page folder and zone workspace. The shared actions object is filled while the
 * menu and toolbar are built, and the key handler reads it later. After that, form events drive
 * the work: Load activates the main zone and picks the tab for the mode, Shown closes the form
 * when the option check fails, Closing may be cancelled, and keys F22 to F24 run shortcuts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.Format;
using ToolBarItemID = Ralsanex.Kernos.UI.Framework.ToolBarItemID;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

using Platform = Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;


namespace Ralsanex.Otdr.F200.UI
{
   using Platform = Ralsanex.Kernos.Platform;
   using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
   public class OtdrExtension: IDisposable, IApplicationExtension
   {
      #region Constructors

      public OtdrExtension()
      {
      }

      #endregion Constructors

      #region Properties

      public IList<ApplicationExtensionID> Dependencies
      {
         // No dependencies are declared, and the property yields null rather than an empty list.
         get { return null; }
      }

      [CLSCompliant(false)]
      public ApplicationExtensionID ID
      {
         get { return otdrExtensionID; }
      }

      #endregion Properties

      #region Methods

      [CLSCompliant(false)]
      public void BeginUnload(IWorkContext workContext)
      {
         // Nothing is released here, and completion is raised synchronously, so UnloadComplete
         // handlers run before BeginUnload returns.
         OnUnloadComplete(EventArgs.Empty);
      }


      [CLSCompliant(false)]
      public bool CanLoad(IWorkContext workContext)
      {
         // Loading is never refused, whatever the context.
         return true;
      }


      [CLSCompliant(false)]
      public void Load(IWorkContext workContext)
      {
         if (workContext == null)
         {
            throw new ArgumentNullException("workContext");
         }

         // Stored first because every later Create step and every form event handler reaches
         // services through this field.
         mainContext = workContext;
         // The mode is read twice: here to choose the title, and again in mainForm_Load to choose
         // the page folder tab.
         applicationMode = mainContext.Services.GetService<ApplicationMode>(Ralsanex.Otdr.F200.UI.Service.Name.ApplicationMode);

         #region Creation Service

         // Create Service
         IMainFormService mainFormService = mainContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService);
         mainForm = mainFormService.GetMainForm();
         
         // Only the title depends on the mode; the icon set below is the same in both cases.
         if (applicationMode.IsBidirectional)
         {
            mainForm.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ApplicationTitleBidirectional;
         }
         else
         {
            mainForm.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.ApplicationTitle;
         }
         mainForm.Icon = Ralsanex.Otdr.F200.UI.Properties.Resources.BidirectionalIcon;
         // Border and minimum size depend on the primary screen size, as worked out in
         // SetFormBounds.
         SetFormBounds();
         

         // The order matters: the trace manager must exist before the presenter factory is given
         // it and before Led is built with it.
         defaultValue = new DefaultValue(mainContext);
         mainContext.Services.RegisterService(defaultValue, typeof(DefaultValue), Name.DefaultValue);

         presenterFactory = new Factory();
         mainContext.Services.RegisterService(presenterFactory, typeof(Factory), Name.PresenterFactory);

         traceManager = new TraceManager(mainContext);
         mainContext.Services.RegisterService(traceManager, typeof(TraceManager), Name.TraceManager);

         presenterFactory.TraceManager = traceManager;

         configurationStorage = new ConfigurationStorage(mainContext);
         // The configuration is loaded before it is registered and before its distance unit is
         // read just below.
         configurationStorage.LoadConfiguration();
         mainContext.Services.RegisterService(configurationStorage, typeof(ConfigurationStorage), Name.ConfigurationStorage);
         
         // Copies the configured unit into the formatter's static setting; a later change to the
         // configuration does not flow through this line.
         OtdrFormatter.DistanceUnit = configurationStorage.MainConfiguration.General.UnitDistance;
         led = new Led(mainForm, traceManager);
         mainContext.Services.RegisterService(led, typeof(Led), Name.LedService);

         // Must exist before CreateMenu and CreateToolBar, which store actions in its members for
         // the key handler to reuse.
         actions = new Ralsanex.Otdr.F200.UI.Service.Actions();
         mainContext.Services.RegisterService(actions, typeof(Ralsanex.Otdr.F200.UI.Service.Actions), Name.Actions);
         #endregion

         // The order is significant: CreateTitle copies mainForm.Text as set above, and
         // CreateZoneWorkspace fills mainWorkZone, which mainForm_Load needs.
         CreateTitle();
         CreateStatusBar();
         CreateMenu();
         CreateToolBar();
         CreatePageFolder();
         CreateZoneWorkspace();

         // Runs after CreateZoneWorkspace, so the zones already exist when the first one is
         // activated.
         EnableKeypadNavigation();

         #region Event
         mainForm.Closing += new System.ComponentModel.CancelEventHandler(mainForm_Closing);
         mainForm.Load += new EventHandler(mainForm_Load);
         // KeyPreview makes the form receive KeyDown before the focused child control, so the F22
         // to F24 shortcuts work wherever focus is.
         mainForm.KeyPreview = true;
         mainForm.KeyDown += new KeyEventHandler(mainForm_KeyDown);
        mainForm.Shown += new EventHandler(mainForm_Shown);
         #endregion
      }

      public event EventHandler UnloadComplete
      {
         add
         {
            // Add and remove lock syncRoot, so subscriptions from several threads do not lose one
            // another.
            lock (syncRoot)
            {
               unloadComplete += value;
            }
         }

         remove
         {
            lock (syncRoot)
            {
               unloadComplete -= value;
            }
         }
      }

      protected void OnUnloadComplete(EventArgs e)
      {
         EventHandler handler;
         // The delegate is copied under the lock and invoked outside it, so an unsubscribe between
         // the null check and the call cannot cause a null invoke.
         lock (syncRoot)
         {
            handler = unloadComplete;
         }

         if (handler != null)
         {
            handler(this, e);
         }
      }

      #region region IDisposable Membres

      protected virtual void Dispose(bool disposing)
      {

      }
      
      public void Dispose()
      {
            Dispose(true);

      }

      #endregion

      #endregion Methods

      #region Event handling methods
      /// <summary>
      /// Every close attempt, including the one from mainForm_Shown, runs the close-trace action,
      /// and its Cancel flag decides whether the form actually closes.
      /// </summary>
      void mainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
           Action.CloseActiveTrace closeActiveTrace = new Action.CloseActiveTrace(mainContext);
           closeActiveTrace.Execute();
           e.Cancel = closeActiveTrace.Cancel;
        }

      void mainForm_KeyDown(object sender, KeyEventArgs e)
      {
            if (e.KeyCode == Keys.F22)
            {
                // The "as" cast yields null when the factory returns something that is not a
                // graphic presenter, and in that case F22 does nothing.
                Presenter.IGraphicPresenter graphicPresenter = presenterFactory.GetPresenter(Presenter.Name.Graphic) as Presenter.IGraphicPresenter;
                if (graphicPresenter != null)
                {
                    //Show Graphic Page
                    IViewActivationService svcViewActivation = mainContext.Services.GetService<IViewActivationService>(ApplicationServices.ViewActivationService);
                    svcViewActivation.LoadView(new ViewID(typeof(GraphicPage), new ViewContext("graphicPageViewId")));
                    graphicPresenter.GraphicMode = GraphicMode.Select;
                }
            }
            else if (e.KeyCode == Keys.F23)
            {
                // These members are set only in CreateToolBar and CreateMenu, so the null checks
                // cover a key press that arrives before those have run.
                if (actions.SetNextWavelength != null)
                {
                    actions.SetNextWavelength.Execute();
                }
            }
            else if (e.KeyCode == Keys.F24)
            {
                if (actions.SaveActiveTrace != null)
                {
                    actions.SaveActiveTrace.Execute();
                }
            }
        }

      void mainForm_Load(object sender, EventArgs e)
      {
         // Loads the view that MainWorkZone.Create registered, so this handler depends on
         // CreateZoneWorkspace having run during Load.
         mainWorkZone.Load();

         // Select the correct Page Folder tab
         IPageFolderItemService _pageFolderItemService = mainContext.Services.GetService<IPageFolderItemService>(ApplicationServices.PageFolderItemService);
         // Indices 0, 1 and 2 follow the order in which CreatePageFolder adds the tabs. Any other
         // view value leaves the selection unchanged.
         switch (applicationMode.ApplicationView)
         {
            case ApplicationView.Bidirectional:
               _pageFolderItemService.SelectedIndex = 0;
               break;

            case ApplicationView.UnidirectionalA:
               _pageFolderItemService.SelectedIndex = 1;
               break;

            case ApplicationView.UnidirectionalB:
               _pageFolderItemService.SelectedIndex = 2;
               break;
            }
         }


        void mainForm_Shown(object sender, EventArgs e)
        {
            // The option check runs after the form is visible, so the warning has a window to sit
            // over. Closing afterwards still goes through mainForm_Closing.
            if (!IsSoftwareOptionActivated)
            {
                MessageBox.ShowWithKeypadNavigation(Properties.Resources.SoftwareOptionNotActivated, mainForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mainForm.Close();
            }
        }
        #endregion

      #region Privates methods
      private void SetFormBounds()
      {
         mainForm.StartPosition = FormStartPosition.CenterScreen;
         Rectangle screenBounds = Screen.PrimaryScreen.Bounds;
         // Either dimension at or below the limit selects the borderless layout. For example,
         // 800x600 and 1280x480 both become borderless with a 640x480 minimum, while 1024x768
         // stays sizable with a 655x510 minimum.
         if (screenBounds.Width <= 800 || screenBounds.Height <= 480)
         {
            mainForm.FormBorderStyle = FormBorderStyle.None;
            mainForm.ControlBox = false;
            mainForm.MinimizeBox = false;
            mainForm.MaximizeBox = false;
            mainForm.MinimumSize = new Size(640, 480);

         }
         else
         {
            mainForm.FormBorderStyle = FormBorderStyle.Sizable;
            mainForm.ControlBox = true;
            mainForm.MinimizeBox = true;
            mainForm.MaximizeBox = true;
            mainForm.MinimumSize = new Size(655, 510);
         }
      }


      private void SetToolBarPosition(ISideBarService sideBarService)
      {
         // Fixed preferred sizes in pixels for the toolbar area, passed straight to the side bar
         // service.
         int preferredToolBarWidth = 206;
         int preferredToolBarHeight = 40;
         sideBarService.EnableToolBar(1, 2, preferredToolBarWidth, preferredToolBarHeight);
      }

      private void SetTabBarPosition(ISideBarService sideBarService)
      {
         int preferredPageFolderWidth = 252;
         int preferredPageFolderHeight = 132;

         sideBarService.EnablePageFolder(preferredPageFolderWidth, preferredPageFolderHeight);
      }

      private void CreateStatusBar()
      {
         statusBarStripView = new StatusBarStripView(mainContext);
      }

      private void CreateToolBar()
      {
         ISideBarService sideBarService = mainContext.Services.GetService<ISideBarService>(ApplicationServices.SideBarService);
         SetToolBarPosition(sideBarService);

         #region ToolBarLayout
         IToolBarLayoutConfigurationService toolBarLayoutService =
            mainContext.Services.GetService<IToolBarLayoutConfigurationService>(ApplicationServices.ToolBarLayoutConfigurationService);

         // Sets the cell size of the grid that the GridPosition values below index into; the
         // previous and next buttons occupy row 0, columns 0 and 1.
         toolBarLayoutService.GridCellSize = new Size(59, 52);
         #endregion

         #region ToolBarBuilder
         // Arg Previous
         IToolBarBuilderService argToolBarBuilder = mainContext.Services.GetService<IToolBarBuilderService>(ApplicationServices.ToolBarBuilderService);
         // Kept in actions so that the same action instance serves both the button and, for the
         // next wavelength, the F23 key.
         actions.SetPreviousWavelength = new Action.SetPreviousWavelength(mainContext);
         ToolBarItemID argPreviousButtonId = argToolBarBuilder.Add(
            "ToolBarPrevious",
            string.Empty,
            new GridPosition(0, 0),
            Ralsanex.Otdr.F200.UI.Properties.Resources.PreviousButtonNormal,
            actions.SetPreviousWavelength);

         actions.SetNextWavelength = new Action.SetNextWavelength(mainContext);
         ToolBarItemID argNextButtonId = argToolBarBuilder.Add(
            "ToolBarNext",
            string.Empty,
            new GridPosition(0, 1),
            Ralsanex.Otdr.F200.UI.Properties.Resources.NextButtonNormal,
            actions.SetNextWavelength);

         IToolBarItemService toolBarService = mainContext.Services.GetService<IToolBarItemService>(ApplicationServices.ToolBarItemService);
         IActionExecutingToolBarItem buttonPreviousWavelength = toolBarService.GetItem(argPreviousButtonId);
         // Both wavelength buttons start disabled; nothing in this class turns them back on.
         buttonPreviousWavelength.Enabled = false;
         IActionExecutingToolBarItem buttonNextWavelength = toolBarService.GetItem(argNextButtonId);
         buttonNextWavelength.Enabled = false;
         #endregion

         #region Application Keys

         IApplicationButtonsService _applicationButtonsService =
            mainContext.Services.GetService<IApplicationButtonsService>(ApplicationServices.ApplicationButtonsService);

         _applicationButtonsService.Mode = ApplicationButtonsMode.ApplicationAndKeyboardIcons;
         // The keyboard button opens the virtual keyboard action, which matches the combined
         // application-and-keyboard icon mode set just above.
         _applicationButtonsService.KeyboardButtonAction = new Action.VirtualKeyboardAction(mainContext);

         #endregion

      }

      private void EnableKeypadNavigation()
      {
         // Zone navigation
         // Enable navigation by keypad
         IPrimaryApplicationWorkspaceService primWorkSpaceSvc = mainContext.Services.GetService<IPrimaryApplicationWorkspaceService>();
         // Activation is enabled before the first zone is activated; the side bar is then attached
         // to zone navigation.
         primWorkSpaceSvc.ZoneActivationManager.Enabled = true;
         primWorkSpaceSvc.ZoneActivationManager.ActivateFirstZone();

         // Attach navigation of keypad 
         ISideBarService sideBarSvc = mainContext.Services.GetService<ISideBarService>();
         sideBarSvc.ZoneNavigationEnabled = true;
         sideBarSvc.ZoneNavigationPriority = 0;
      }

      /// <summary> Check if software option is enabled</summary>
      private bool IsSoftwareOptionActivated
      {
         get
         {
            // The property is evaluated on every get and performs a fresh detection each time, so
            // callers should not read it repeatedly.
            Ralsanex.Kernos.Platform.Detection.Detection detection = new Ralsanex.Kernos.Platform.Detection.Detection();

            FtbPlatformManifest platform = detection.GetPlatform() as FtbPlatformManifest;
            // Only this platform id is checked. On any other platform, or when detection returns
            // no FtbPlatformManifest, the result is true.
            if (platform != null && platform.Id == 24584)
            {
               ModuleManifestCollection moduleManifestCollection =
	                    detection.GetModuleCatalog(typeof(Ralsanex.Otdr.Detection.ModuleManifest));

               foreach (Ralsanex.Otdr.Detection.ModuleManifest otdModule in moduleManifestCollection)
               {
                  if (otdModule.OptionsInformation != null)
                  {
                     foreach (Platform.Option option in otdModule.OptionsInformation.Options)
                     {
                        Ralsanex.Otdr.Detection.EventCharacterizationOption eventCharacterizationOption =
                           option as Ralsanex.Otdr.Detection.EventCharacterizationOption;
                        if (eventCharacterizationOption != null)
                        {
                           // The first event characterization option found in any module decides
                           // the result. Modules without option information are skipped.
                           return eventCharacterizationOption.Status;
                        }
                     }
                  }
               }
               // On the matching platform, the absence of such an option counts as not activated.
               return false;               
            }
            return true;
        }
      }
      #endregion

      #region Privates Methods

      private void CreateMenu()
      {
         ISideBarService menuBarService = mainContext.Services.GetService<ISideBarService>(ApplicationServices.SideBarService);
         menuBarService.EnableMenuBar(1, 207);

         IMenuBuilderService menuBuilder = mainContext.Services.GetService<IMenuBuilderService>(ApplicationServices.MenuBuilderService);
         #region File Menu
         MenuItemID fileMenu = menuBuilder.Add("File", Ralsanex.Otdr.F200.UI.Properties.Resources.MenuFile);

         // New Menu
         menuBuilder.Add("MenuCreate", Ralsanex.Otdr.F200.UI.Properties.Resources.MenuCreate, fileMenu, 
                         new Action.ShowCreateBidirectional(mainContext));

         // Open Menu
         menuBuilder.Add("MenuOpen", Ralsanex.Otdr.F200.UI.Properties.Resources.MenuOpen, fileMenu,
                         new Action.OpenBidirectionalTrace(mainContext));

         // Save As
         actions.SaveActiveTrace = new Action.SaveActiveTrace(mainContext);
         // Stored in actions so that F24 runs the same save action; the menu item starts disabled,
         // as do the report and export items below.
         MenuItemID argSaveMenu = menuBuilder.Add("MenuSaveAs", Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonSave, fileMenu, 
                         actions.SaveActiveTrace);
         // Fetched once and reused for every menu item that is disabled below.
         IMenuItemService menuItemService = mainContext.Services.GetService<IMenuItemService>(ApplicationServices.MenuItemService);
         IActionExecutingMenuItem menuSaveAs = menuItemService.GetMenuItem(argSaveMenu);
         menuSaveAs.Enabled = false;
         
         // About
         menuBuilder.Add("MenuAbout", Ralsanex.Otdr.F200.UI.Properties.Resources.MenuAbout, fileMenu,
                          new ShowAboutPageAction(new ApplicationInfo(), true));
         #endregion

         #region Export
         MenuItemID exportMenuFolder = menuBuilder.Add("Export", Ralsanex.Otdr.F200.UI.Properties.Resources.MenuExport);

         // Report
         MenuItemID reportId = menuBuilder.Add("MenuReport", 
                                               Ralsanex.Otdr.F200.UI.Properties.Resources.MenuReport, 
                                               exportMenuFolder,
                                               new Action.SaveReport(mainContext));
         IActionExecutingMenuItem menuItemReport = menuItemService.GetMenuItem(reportId);
         menuItemReport.Enabled = false;

         // Export A->B
         MenuItemID exportABId = menuBuilder.Add("MenuExportAB", 
                                                 Ralsanex.Otdr.F200.UI.Properties.Resources.MenuExportAB, 
                                                 exportMenuFolder,
                                                 new Action.ExportABTrace(mainContext));
         IActionExecutingMenuItem menuItemAB = menuItemService.GetMenuItem(exportABId);
         menuItemAB.Enabled = false;
         
         // Export B->A
         MenuItemID exportBAId = menuBuilder.Add("MenuExportBA", 
                                                 Ralsanex.Otdr.F200.UI.Properties.Resources.MenuExportBA, 
                                                 exportMenuFolder,
                                                 new Action.ExportBATrace(mainContext));
         IActionExecutingMenuItem menuItemBA = menuItemService.GetMenuItem(exportBAId);
         menuItemBA.Enabled = false;
         #endregion

         #region Setup
         //Setup
         menuBuilder.Add("MenuSetup", Ralsanex.Otdr.F200.UI.Properties.Resources.MenuSetup, 
                         new Action.ShowSetup(mainContext));
         #endregion
      }

      private void CreatePageFolder()
      {
         ISideBarService sideBarService = mainContext.Services.GetService<ISideBarService>(ApplicationServices.SideBarService);
         SetTabBarPosition(sideBarService);

         IPageFolderBuilderService pageFolderBuilder = mainContext.Services.GetService<IPageFolderBuilderService>(ApplicationServices.PageFolderBuilderService);
         pageFolderBuilder.Text = Ralsanex.Otdr.F200.UI.Properties.Resources.PageFolderTitle;

         // The order of these three adds fixes the tab indices that mainForm_Load selects from the
         // application view.
         pageFolderBuilder.Add("PageFolderBidirectional", Ralsanex.Otdr.F200.UI.Properties.Resources.PageFolderBidirectional, new Action.SetBidirectionalView(mainContext));
         pageFolderBuilder.Add("PageFolderUnidirectionalA", Ralsanex.Otdr.F200.UI.Properties.Resources.PageFolderUnidirectionalA, new Action.SetUnidirectionalAView(mainContext));
         pageFolderBuilder.Add("PageFolderUnidirectionalB", Ralsanex.Otdr.F200.UI.Properties.Resources.PageFolderUnidirectionalB, new Action.SetUnidirectionalBView(mainContext));
      }

      private void CreateTitle()
      {
         ITitleBarService titleBarService = mainContext.Services.GetService<ITitleBarService>(ApplicationServices.TitleBarService);
         // Copies the form text at this moment, so it must run after Load has chosen the title.
         titleBarService.TitleText = mainForm.Text;
      }

      private void CreateZoneWorkspace()
      {
         // Kept in a field because mainForm_Load later calls its Load.
         mainWorkZone = new MainWorkZone(mainContext);
         mainWorkZone.Create();
      }

      #endregion

      #region Fields

      /// <summary>
      /// Guards only the unloadComplete delegate, through the event accessors and OnUnloadComplete.
      /// </summary>
      private object syncRoot = new object();
      private readonly ApplicationExtensionID otdrExtensionID = new ApplicationExtensionID("OtdrExtension");
      private StatusBarStripView statusBarStripView;
      private Ralsanex.Otdr.F200.UI.Service.ApplicationMode applicationMode;
      private ConfigurationStorage configurationStorage;
      private DefaultValue defaultValue;
      private Factory presenterFactory;
      private Ralsanex.Otdr.F200.UI.Service.Actions actions;
      private IWorkContext mainContext;
      private Form mainForm;
      private event EventHandler unloadComplete;
      private MainWorkZone mainWorkZone;
      private TraceManager traceManager;
      private Led led;      
      #endregion Fields
   }
}
