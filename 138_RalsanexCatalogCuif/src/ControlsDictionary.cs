/*
 * Remembers the WinForms control shown for each view ID, held weakly, and also records the
 * controls of the workspaces that enclose it. CacheControl stores the given control, finds its
 * parent workspace ID and the control type that workspace's builder produces, climbs the parent
 * chain to a control of that type and caches it by calling itself, until it reaches the first
 * registered workspace, where the form's DeckWorkspace is stored instead. Get hands back a cached
 * control while its reference is alive.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;
using System.Linq;
using Ralsanex.Kernos.Windows.Controls;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Cuif
{
    internal static class ControlsDictionary
    {
        private static readonly Dictionary<ViewID, WeakReference<Control>> DictOfControls = new Dictionary<ViewID, WeakReference<Control>>();

        /// <summary>
        /// Returns null both when the ID was never cached and when its reference is no longer
        /// alive.
        /// </summary>
        internal static Control Get(ViewID id)
        {
            Control control = null;
            WeakReference<Control> weakRef;
            if (DictOfControls.TryGetValue(id, out weakRef) && weakRef.IsAlive)
            {
                control = weakRef.Target;
            }

            return control;
        }

        internal static ViewID[] ViewIDs
        {
            get
            {
                return DictOfControls.Keys.ToArray();
            }
        }

        internal static void CacheControl(Control control, ViewID viewID, IRegisteredViewProviderService rvpSvc, IRegisteredWorkspaceProviderService rwpSvc)
        {
            // Add Control to Dictionary
            DictOfControls[viewID] = WeakReference<Control>.Create(control);

            // The control is stored before this check, so an unregistered ID is still cached, but
            // no parents are walked.
            if (!rvpSvc.GetRegisteredViews().Contains(viewID))
            {
                return;
            }

            IWorkspaceController workspaceController = rvpSvc.GetAssociatedWorkspace(viewID);
            if (workspaceController == null)
            {
                return;
            }
            
            // Add the Control's Parent to Dictionary
            ViewID parentID = workspaceController.WorkspaceID;

            // The first registered workspace is treated as the top level: its control is taken to
            // be the first DeckWorkspace directly inside the control's form, and the walk ends
            // here even if none is found.
            if (rwpSvc.GetRegisteredWorkspaces()[0] == parentID)
            {
                Form form = control.FindForm();
                if (form != null)
                {
                    foreach (Control c in form.Controls)
                    {
                        DeckWorkspace deckControl = c as DeckWorkspace;
                        if (deckControl != null)
                        {
                            DictOfControls[parentID] = WeakReference<Control>.Create(deckControl);
                            break;
                        }
                    }
                }

                return;
            }

            // Only these four builder types set parentType; for any other builder it stays null,
            // no parent can match, and nothing above this view is cached.
            IViewBuilder parentViewBuilder = rvpSvc.GetAssociatedWorkspace(parentID).GetViewBuilder(parentID);
            Type parentType = null;
            if (parentViewBuilder is TabWorkspaceBuilder)
            {
                parentType = typeof(TabWorkspace);
            }
            else if (parentViewBuilder is ZoneWorkspaceBuilder)
            {
                parentType = typeof(ZoneWorkspace);
            }
            else if (parentViewBuilder is DeckWorkspaceBuilder)
            {
                parentType = typeof(DeckWorkspace);
            }
            else if (parentViewBuilder is PageFolderWorkspaceBuilder)
            {
                parentType = typeof(PageFolderWorkspace);
            }

            // Climbs until a control of parentType or a Form is reached. For example, when the
            // parent builder is a TabWorkspaceBuilder, the nearest TabWorkspace above the control
            // is cached under the parent ID, and the recursive call repeats this for that
            // workspace's own parent.
            Control parent = control.Parent;
            while (parent != null && !(parent is Form || parent.GetType() == parentType))
            {
                parent = parent.Parent;
            }

            if (parent != null && parent.GetType() == parentType)
            {
                CacheControl(parent, parentID, rvpSvc, rwpSvc);
            }
        }
    }
}
