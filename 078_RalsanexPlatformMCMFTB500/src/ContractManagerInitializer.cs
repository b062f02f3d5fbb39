/*
 * Registers the application's workspace, main page, toolbar and help with the UI framework's
 * services through one Initialize call. That call needs to run before the main form's Load event
 * fires, because the Load handler it attaches is what activates the page. Initialize stores the
 * work context and reads the current device type, which picks the page class behind view 100. It
 * then sets the title, builds the toolbar, and ties a help page to the same view ID that Load
 * later activates. A lazily created static instance gives callers one shared initializer.
 */
using LicenseInstrument.FTB500;
using Ralsanex.Kernos.UI.Framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Platform.MCM.FTB500
{
    public class ContractManagerInitializer
    {
        /// <summary>
        /// These statics are overwritten by each Initialize call, so they hold only the most recent
        /// context and a fresh, empty button ID list.
        /// </summary>
        static private IWorkContext m_wContext;
        static private List<ToolBarItemID> m_ItemIDs;

        //Work context of the application.
        private IWorkContext workContext;

        private ViewID zoneWorkspace;
        private ViewID testView100;

        #region CM
        static ContractManagerInitializer m_initializer;
        /// <summary>
        /// Creates the shared instance on the first read and returns that same object on every
        /// later read.
        /// </summary>
        public static ContractManagerInitializer GetInstance
        {
            get
            {
                if (m_initializer == null)
                {
                    m_initializer = new ContractManagerInitializer();
                }
                return m_initializer;
            }

        } 
        #endregion

        /// <summary>
        /// Read once per Initialize; it selects which page class backs view 100.
        /// </summary>
        private string m_deviceType;

        public void Initialize(IWorkContext wContext)
        {
            m_wContext = wContext;

            m_ItemIDs = new List<ToolBarItemID>();

            //Store the work context of the appplicaiton.
            this.workContext = m_wContext;

            //Store the work context of the appplicaiton.
            this.workContext = m_wContext;

            //Get Current Device Typpe
            m_deviceType = MaintenanceContractManagerConstants.GetCurrentDeviceType();

            //================== Add ZoneWorkspace==============================             
            this.zoneWorkspace = new ViewID(typeof(ZoneWorkspace), 1);

            // The two rectangles split the full width of 100 vertically, 0 to 55 and 55 to 100, so
            // the zones meet without overlapping.
            ZoneWorkspaceBuilder zoneWorkspaceBuilder = new ZoneWorkspaceBuilder(zoneWorkspace, false, new ResizableFreeFormZoneLayout());

            ((ZoneLayout)zoneWorkspaceBuilder.GetLayout<ResizableFreeFormZoneLayout>()).AddZone("zone1", new Rectangle(0, 0, 100, 55));
            ((ZoneLayout)zoneWorkspaceBuilder.GetLayout<ResizableFreeFormZoneLayout>()).AddZone("zone2", new Rectangle(0, 55, 100, 45));

            //Name of the Zone workspace
            ViewInfo zi = new ViewInfo("Zone Workspace", string.Empty);

            workContext.Services.GetService<IWorkspaceRegistrationService>().Add(zoneWorkspaceBuilder, zi);


            //============= Add VIew 100  =====================
            if (m_deviceType == MaintenanceContractManagerConstants.DeviceFTB200v2)
            {
                //Set the view ID.
                this.testView100 = new ViewID(typeof(MainViewFTB200v2), 100);

                //Create Page for view 100.
                IViewBuilder pageViewBuilder100 = new PageBuilder<MainViewFTB200v2>(workContext, this.testView100, false);

                //Name of Page in View 100
                ViewInfo viewInfo100 = new ViewInfo("View 100", string.Empty);

                // Each branch registers the same ViewID (MainViewFTB200v2, 100). Only the page
                // class given to PageBuilder differs, so the Load handler and help registration
                // work for any device type.
                workContext.Services.GetService<IViewRegistrationService>().Add(pageViewBuilder100, viewInfo100);
            }
            else if (m_deviceType == MaintenanceContractManagerConstants.DeviceFTB1)
            {
                //Set the view ID.
                this.testView100 = new ViewID(typeof(MainViewFTB200v2), 100);

                //Create Page for view 100.
                IViewBuilder pageViewBuilder100 = new PageBuilder<MainView_FTB1>(workContext, this.testView100, false);

                //Name of Page in View 100
                ViewInfo viewInfo100 = new ViewInfo("View 100", string.Empty);

                // For the FTB1 device type, the MainView_FTB1 page is built under that shared ID.
                workContext.Services.GetService<IViewRegistrationService>().Add(pageViewBuilder100, viewInfo100);
            }
            else
            {
                //Set the view ID.
                testView100 = new ViewID(typeof(MainViewFTB200v2), 100);

                //Create Page for view 100.
                IViewBuilder pageViewBuilder100 = new PageBuilder<MainView>(workContext, testView100, false);

                //Name of Page in View 100
                ViewInfo viewInfo100 = new ViewInfo("View 100", string.Empty);

                // Any device type matching neither constant gets the generic MainView page.
                workContext.Services.GetService<IViewRegistrationService>().Add(pageViewBuilder100, viewInfo100);
            }


            //For the Form's title
            workContext.Services.GetService<ITitleBarService>().TitleText = Ralsanex.Platform.MCM.FTB500.Properties.Resources.MainView_header;

            //For the Form's Load Method
            workContext.Services.GetService<IMainFormService>().GetMainForm().Load += new EventHandler(MainForm_Load);
            // KeyPreview makes the main form receive key events before the focused control does.
            workContext.Services.GetService<IMainFormService>().GetMainForm().KeyPreview = true;

            //Create Toopl Bar Buttons
            CreateToolBarButtons(workContext);

            // Add help support.
            IHelpPage help = workContext.Services.GetService<IHelpService>(ApplicationServices.HelpService).GetHelpPageFactory().CreateHelpPage(2000);
            // Help page 2000 is bound to testView100. Every device branch has set that ID by now,
            // so help follows whichever page was registered.
            workContext.Services.GetService<IHelpRegistrationService>(ApplicationServices.HelpRegistrationService).Register(testView100, help);
        }

        /// <summary>
        /// Points the information button at an about action, enables the side toolbar and fixes the
        /// grid cell size at 123 by 45. It then adds a single wizard button at grid position (5, 0)
        /// with normal, pressed, disabled and hover images.
        /// </summary>
        private void CreateToolBarButtons(IWorkContext context)
        {
            ISideBarService sideBarService = context.Services.GetService<ISideBarService>();
            IApplicationButtonsService serv = context.Services.GetService<IApplicationButtonsService>();
            serv.InformationButtonAction = new AboutAction(this.workContext);

            sideBarService.EnableToolBar(4, 1, 26, 500);

            IToolBarLayoutConfigurationService layoutConf = context.Services.GetService<IToolBarLayoutConfigurationService>();
            layoutConf.GridCellSize = new System.Drawing.Size(123, 45);

            IToolBarBuilderService tbBuilderService = context.Services.GetService<IToolBarBuilderService>();
            IToolBarItemService itemService = context.Services.GetService<IToolBarItemService>();

            //First Button
            ToolBarItemID id1; 

            id1 = tbBuilderService.Add("ToolBarButton.",
                Ralsanex.Platform.MCM.FTB500.Properties.Resources.MainView_Button + Environment.NewLine
                    + Ralsanex.Platform.MCM.FTB500.Properties.Resources.MainView_Button1, 
                new GridPosition(5, 0),
                Ralsanex.Platform.MCM.FTB500.Properties.Resources.ToolBarButton_Normal,
                Ralsanex.Platform.MCM.FTB500.Properties.Resources.ToolBarButton_Pressed,
                Ralsanex.Platform.MCM.FTB500.Properties.Resources.ToolBarButton_Disabled,
                Ralsanex.Platform.MCM.FTB500.Properties.Resources.ToolBarButton_Hover,
                new ContractManagerWizardAction(this.workContext)
            );


            // m_ItemIDs must already have been created by Initialize, or Insert would throw on
            // null; the ID goes in at index 0.
            m_ItemIDs.Insert(0, id1);
            // The item is looked up again by the ID that Add returned, to place its image above
            // its two-line caption.
            itemService.GetItem(id1).ImageTextRelation = Ralsanex.Kernos.UI.Framework.Controls.ImageAndTextRelation.ImageAboveText;
            
        }

        #region Event Handlers
        /// <summary>
        /// Runs when the main form loads and activates testView100, which Initialize sets in every
        /// branch before attaching this handler.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            workContext.Services.GetService<IViewActivationService>().LoadView(this.testView100);
        } 
        #endregion
    }
}
