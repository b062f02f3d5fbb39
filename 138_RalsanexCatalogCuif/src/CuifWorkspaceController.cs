/*
 * Decorates another workspace controller, passing most calls straight through to it and adding
 * behaviour around views. Builder lookups return null for a view whose content processor is
 * unregistering. Loading a view built by a GenericViewBuilder first captures a splash for its
 * workspace. Removing a view also drops its entry from the shared Topics build-info map. The inner
 * controller is cast to IViewInformable, IViewLoadable and IContextualObject where those members
 * are used, so it must implement them.
 */
namespace Ralsanex.Catalog.Cuif
{
	using System.Collections.Generic;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.UI.Framework;

	internal class CuifWorkspaceController : IWorkspaceController, IViewInformable, IViewLoadable, IContextualObject
	{
		private readonly IWorkspaceController innerController;

		internal CuifWorkspaceController(IWorkspaceController innerController)
		{
			this.innerController = innerController;
		}

		void IWorkspaceController.AddView(IViewBuilder viewBuilder, IViewInfo viewInfo)
		{
			this.innerController.AddView(viewBuilder, viewInfo);
		}

		IList<ViewID> IWorkspaceController.GetRegisteredViews()
		{
			return this.innerController.GetRegisteredViews();
		}

		IViewBuilder IWorkspaceController.GetViewBuilder(ViewID viewID)
		{
			ContentProcessor processor = ContentProcessor.GetContentProcessor(viewID);
			// A null processor means no content processor manages the view, so the inner lookup
			// proceeds; only a processor in the middle of unregistering hides its builder.
			if ((processor != null) && processor.IsUnregistering)
			{
				return null;
			}
			return this.innerController.GetViewBuilder(viewID);
		}

		bool IViewLoadable.LoadView(ViewID viewID)
		{
			ContentProcessor processor = ContentProcessor.GetContentProcessor(viewID);
			if (processor != null)
			{
				// This resolves the workspace that owns the view, which may differ from this
				// controller; its builder and ID, not this controller's, decide whether a splash
				// is captured.
				IWorkspaceController workspaceId = processor.Root.RegisteredViewProvider.GetAssociatedWorkspace(viewID);
				if (workspaceId.GetViewBuilder(viewID) is GenericViewBuilder)
				{
					SplashExtension.Capture(workspaceId.WorkspaceID);
				}
			}
			// Loading always goes to the inner controller, whether or not a splash was captured.
			return this.innerController.LoadView(viewID);
		}

		void IViewRegistrationService.Remove(ViewID viewID)
		{
			// The inner removal runs first; the build-info entry keyed by the view ID is removed
			// afterwards, and the ContainsKey check skips views that have none.
			this.innerController.Remove(viewID);

			TopicsWorkspaceData topicsWorkspaceData = TopicsWorkspaceData.Get();

			// If we removed a view but don't remove the associated build info enhanced name some Topics may not show.
			if (topicsWorkspaceData.BuildInfoByWorkspaceID.ContainsKey(viewID))
			{
				topicsWorkspaceData.BuildInfoByWorkspaceID.Remove(viewID);
			}
		}

		ViewID IWorkspaceController.SelectedView
		{
			get
			{
				return this.innerController.SelectedView;
			}
			set
			{
				this.innerController.SelectedView = value;
			}
		}

		IWorkContext IWorkspaceController.WorkContext
		{
			get
			{
				return this.innerController.WorkContext;
			}
		}

		IWorkspace IWorkspaceController.Workspace
		{
			get
			{
				return this.innerController.Workspace;
			}
		}

		void IWorkspaceController.AttachWorkspace(IWorkspace workspace)
		{
			this.innerController.AttachWorkspace(workspace);
		}

		IList<ViewID> IWorkspaceController.RegisteredViews
		{
			get
			{
				return this.innerController.RegisteredViews;
			}
		}

		bool IWorkspaceController.Contains(ViewID viewID)
		{
			return this.innerController.Contains(viewID);
		}

		IViewInfo IWorkspaceController.GetRegisteredViewInfo(ViewID viewID)
		{
			return this.innerController.GetRegisteredViewInfo(viewID);
		}

		void IViewRegistrationService.Add(IViewBuilder viewBuilder, IViewInfo viewInfo)
		{
			this.innerController.Add(viewBuilder, viewInfo);
		}

		void IViewRegistrationService.Add(IViewBuilder viewBuilder, IViewInfo viewInfo, ViewID workspaceID)
		{
			this.innerController.Add(viewBuilder, viewInfo, workspaceID);
		}

		ViewID IWorkspaceController.WorkspaceID
		{
			get
			{
				return this.innerController.WorkspaceID;
			}
		}

		TViewInfo IViewInformable.GetViewInfo<TViewInfo>(ViewID viewID)
		{
			// This cast throws InvalidCastException if the inner controller does not implement
			// IViewInformable.
			return ((IViewInformable)this.innerController).GetViewInfo<TViewInfo>(viewID);
		}

		void IViewInformable.SetViewInfo<TViewInfo>(ViewID viewID, TViewInfo newViewInfo)
		{
			((IViewInformable)this.innerController).SetViewInfo<TViewInfo>(viewID, newViewInfo);
		}

		private void CreateAndShowSelectedView(ViewID viewID)
		{
			((IViewLoadable)this.innerController).LoadView(viewID);
		}

		private void CancelWorkspaceAsynchronousActivation()
		{
		}

		private bool IsCurrentlyAsynchronouslySwitchingAwayFromChildView(ViewID viewID)
		{
			return false;
		}

		IWorkContext IContextualObject.WorkContext
		{
			get
			{
				return ((IContextualObject)this.innerController).WorkContext;
			}
		}
	}
}
