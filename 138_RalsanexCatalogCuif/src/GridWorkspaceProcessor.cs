using System.Collections.Generic;
using System.Text;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using MdiBorder = System.Windows.Forms.BorderStyle;

namespace Ralsanex.Catalog.Cuif
{
	internal static class GridWorkspaceProcessor
	{
		/// <summary>
		/// Swaps the generic view for a zone workspace that has one zone per grid cell. The grid is
		/// validated before the cell bounds are used, so the bounds come from the final
		/// percentages.
		/// </summary>
		internal static void BuildWorkspace(GenericViewBuilder genericBuilder,
			ContentProcessor processor, IGridControl grid)
		{
			ViewID workspaceId = genericBuilder.ViewID;
			ViewID parentId = processor.GetHostID(workspaceId);
			processor.Unregister(workspaceId);
			grid.Validate();
			List<GridCell> cells = grid.Cells;

			// Create new window and workspace with a layout of freeform zones
			IWorkspaceRegistrationService workspaces =
				processor.Root.WorkspaceRegistration;
			// keepAlive is always true for grid workspaces.
			ZoneWorkspaceBuilder builder = CreateZoneWorkspaceBuilder(workspaceId, processor, true, grid);
			workspaces.Add(builder, genericBuilder.ViewInfo, parentId);

			ZoneLayout layout = builder.GetLayout<ResizableFreeFormZoneLayout>();
			MvpManager boundMvp = genericBuilder.Mvp;

			grid.SetLayoutController(layout);

			// Assign each cell its ID and add a zone for it to the layout
			Dictionary<GridCell, ViewID> cellIDs =
				new Dictionary<GridCell, ViewID>();
			// Every zone is added to the layout before any cell content is created, so all zones
			// exist when the content is built.
			foreach (GridCell cell in cells)
			{
				ViewID cellId = CreateViewID<GridCell>(parentId, workspaceId, cell);
				cell.ID = cellId;
				cellIDs[cell] = cellId;
				layout.AddZone(cellId.ToString(), (System.Drawing.Rectangle)grid.GetBoundaries(cell));
			}

			foreach (GridCell cell in cells)
			{
				ViewID cellId = cellIDs[cell];
				ViewInfo cellInfo = new ZoneViewInfo(cellId.ToString());
				processor.GetOrCreate(cellId, cell.ContentFactory, workspaceId,
					cellInfo, boundMvp);
			}
		}

		/// <summary>
		/// Creates and returns a freeform zone workspace for grid
		/// </summary>
		/// <returns>
		/// A NavigableZoneWorkspaceBuilder with a ResizableFreeFormZoneLayout
		/// </returns>
		/// <remarks>
		/// NOTE: This follows code from the CreateZoneWorkspaceBuilder in
		/// UniversalBuildProcessor, but uses NavigableZoneWorkspaceBuilder
		/// instead of the ZoneWorkspaceBuilder.  This is necessary due to a
		/// limitation in our framework, otherwise some other solution would
		/// be preferred in GridWorkspaceProcessor.
		/// </remarks>
		private static ZoneWorkspaceBuilder CreateZoneWorkspaceBuilder(
			ViewID workspaceId, ContentProcessor processor, bool keepAlive, IGridControl grid)
		{
			return new NavigableZoneWorkspaceBuilder(workspaceId, null, 0,
				keepAlive, new ResizableFreeFormZoneLayout(), grid, MdiBorder.None);
		}

		/// <summary>
		/// The ID is host.workspace.row.column. Because cells cannot overlap, row and column are
		/// unique within a grid. TView is not used.
		/// </summary>
		private static ViewID CreateViewID<TView>(ViewID hostId,
			ViewID workspaceId, GridCell cell)
		{
			StringBuilder builder = new StringBuilder(hostId.ToString());
			builder.Append(".");
			builder.Append(workspaceId.ToString());
			builder.AppendFormat(".{0}", cell.Row);
			builder.AppendFormat(".{0}", cell.Column);
			return new ContentViewID(builder.ToString());
		}
	}
}
