/*
 * Hosts a single active view that can be reported as a screen-space navigable area, and refuses
 * construction unless its builder is a DeckWorkspaceBuilder.
 */
namespace Ralsanex.Kernos.UI.Framework
{
	using System.Windows.Forms;
	using System;
	using System.Drawing;
	using System.Security.Permissions;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.UI.Framework.Controls;
	using Ralsanex.Kernos.UI.Automation;
	using Ralsanex.Kernos.Windows.Controls;

	public sealed class DeckWorkspace : SingleViewWorkspace
	{
		public DeckWorkspace(UserControlWorkspaceBuilder workspaceBuilder) :
		    base(workspaceBuilder)
		{
			DeckWorkspaceBuilder builder = Builder as DeckWorkspaceBuilder;
			// Construction fails with ArgumentException when Builder is not a
			// DeckWorkspaceBuilder, which includes when it is null.
			Guard.ThrowIfTrue(builder == null, new ArgumentException("This workspace expects a builder of type DeckWorkspaceBuilder!", "workspaceBuilder"));
		}

		public override ViewInfo ConvertFrom(IViewInfo source)
		{
			return ViewInfo.ConvertTo<ViewInfo>(source);
		}

		/// <summary>
		/// Runs the builder check first through this(...), then stores the zone manager and
		/// priority.
		/// </summary>
		public DeckWorkspace(UserControlWorkspaceBuilder workspaceBuilder, IZoneActivationManager zoneActivationManager, int zonePriority) :
		    this(workspaceBuilder)
		{
			ZoneActivationManager = zoneActivationManager;
			ZonePriority = zonePriority;
		}

		public override Rectangle GetScreenNavigableArea()
		{
			if (ActiveView != null)
			{
				// A NavigableZone view supplies its own screen area, while a plain Control's
				// Bounds are mapped from this workspace's client coordinates to the screen.
				if (ActiveView is NavigableZone)
				{
					NavigableZone zone = (NavigableZone) ActiveView;
					return zone.GetScreenNavigableArea();
				}
				Control control = ActiveView as Control;
				if (control != null)
				{
					return RectangleToScreen(control.Bounds);
				}
			}
			// When no view is active, or it is neither a NavigableZone nor a Control, the client
			// rectangle is returned after conversion to screen coordinates.
			return RectangleToScreen(ClientRectangle);
		}
	}
}
