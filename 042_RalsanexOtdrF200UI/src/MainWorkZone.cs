/*
 * Builds a workspace split into a graphic zone above an event zone, registers it with the
 * workspace registration service, and then creates the two child zones under the same view id.
 * Load later asks the view activation service to load that id. Create must therefore run before
 * Load, and both reach services only through the context given to the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Otdr.F200.UI
{
   public class MainWorkZone
   {

      #region Constructors

      [CLSCompliant(false)]
      public MainWorkZone(IWorkContext mainContext)
      {
         // Every step in Create and Load reads services through this context, so a null one is
         // rejected here instead of surfacing later as a null dereference.
         if (mainContext == null)
         {
            throw new ArgumentNullException("mainContext");
         }

         this.mainContext = mainContext;
      }

      #endregion Constructors

      #region Methods

      public void Create()
      {
         ZoneWorkspaceBuilder zoneWorkspaceBuilder = new ZoneWorkspaceBuilder((ViewID)mainZoneViewId, false, new ResizableFreeFormZoneLayout());
         ResizableFreeFormZoneLayout layout = zoneWorkspaceBuilder.GetLayout<ResizableFreeFormZoneLayout>();

         // Zone
         layout.AddZone("GraphicWorkZone", new Rectangle(0, 0, 100, 55));
         // The zones stack vertically: the graphic zone spans y 0 to 55, and the event zone starts
         // at 55 with height 45, so together they cover 0 to 100 with no gap or overlap.
         layout.AddZone("EventWorkZone", new Rectangle(0, 55, 100, 45));

         IWorkspaceRegistrationService workspaceRegistration = 
            mainContext.Services.GetService<IWorkspaceRegistrationService>(ApplicationServices.WorkspaceRegistrationService);
         workspaceRegistration.Add(zoneWorkspaceBuilder, new ViewInfo("MainWorkZone", string.Empty));

         // The child zones are created only after the workspace is registered, and each receives
         // the same view id as the builder above.
         graphicWorkZone = new GraphicWorkZone(mainContext, (ViewID)mainZoneViewId);
         graphicWorkZone.Create();
         eventWorkZone = new EventWorkZone(mainContext, (ViewID)mainZoneViewId); 
         eventWorkZone.Create();
      }      

      public void Load()
      {
         IViewActivationService viewActivationService = mainContext.Services.GetService<IViewActivationService>(ApplicationServices.ViewActivationService);
         viewActivationService.LoadView(mainZoneViewId);

      }

      #endregion Methods

      #region Fields

      private IWorkContext mainContext;
      /// <summary>
      /// Create and Load share this one id, so the view that Load activates is the one that Create
      /// registered.
      /// </summary>
      private ViewID mainZoneViewId = new ViewID(typeof(ZoneWorkspace), 1);
      
      private GraphicWorkZone graphicWorkZone;
      private EventWorkZone eventWorkZone;
        
      #endregion Fields
   }
}
