/*
 * Makes the catalog menu "MnuTbar" the source for the toolbar grid. Add and Remove calls on the
 * toolbar builder service become plain items in that menu, each with a remembered suggested cell.
 * After the application starts, item state changes and layer edits that name the menu trigger
 * UpdateCuifToolbar. It lays the visible items out on the configured grid, first by suggestion and
 * then by scanning for free cells. It then diffs the result against CurrentItems, removes or adds
 * buttons through the replaced builder service, and copies enabled, toggle, image, text and color
 * state onto them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Action=Ralsanex.Kernos.Framework.Core.Action;

namespace Ralsanex.Catalog.Cuif
{
  /// <summary>
  /// Only the builder service is replaced, and items are read back through the toolbar item service
  /// fetched at construction.
  /// </summary>
  internal class ProxyToolBarService : IToolBarBuilderService
  {
    #region Fields

    /// <summary>
    /// Name of the catalog menu holding the toolbar items, used by Add, Remove and the layout pass.
    /// </summary>
    private const string MENU2 = "MnuTbar";

    private readonly IToolBarItemService cuifToolBarItemSvc;
    private readonly IToolBarBuilderService cuifToolBarBuilderSvc;
    /// <summary>
    /// Suggested cell for each catalog item added through this service. Items placed in the menu by
    /// other means have no entry and are always auto-placed.
    /// </summary>
    private readonly Dictionary<MenuItem, GridPosition> suggPositions =
      new Dictionary<MenuItem, GridPosition>();
    /// <summary>
    /// One CatalogOverCuifAction per catalog item added here, keyed like suggPositions and trimmed
    /// by the layout pass.
    /// </summary>
    private readonly Dictionary<MenuItem, CatalogOverCuifAction> actions =
      new Dictionary<MenuItem, CatalogOverCuifAction>();
    /// <summary>
    /// Catalog items that currently have a button on the replaced toolbar, with the cell they were
    /// added at. It is the baseline the layout pass diffs against.
    /// </summary>
    internal readonly Dictionary<MenuItem, GridPosition> CurrentItems =
      new Dictionary<MenuItem, GridPosition>();
    #endregion

    #region Ctors

    /// <summary>
    /// Captures the replaced services before Attach unregisters them. Events are hooked only after
    /// start, when the menu can be found.
    /// </summary>
    private ProxyToolBarService()
    {
      cuifToolBarItemSvc = Context.Get<IToolBarItemService>();
      cuifToolBarBuilderSvc = Context.Get<IToolBarBuilderService>();
      Context.ApplicationService.ApplicationStarted += OnApplicationStarted;
    }

    #endregion

    #region Internal methods

    /// <summary>
    /// The instance is created before Unregister, so its fields hold the previous builder service
    /// rather than the proxy.
    /// </summary>
    internal static void Attach()
    {
      var svc = new ProxyToolBarService();
      Context.Unregister(ApplicationServices.ToolBarBuilderService);
      Context.Register(svc, typeof(IToolBarBuilderService),
                       ApplicationServices.ToolBarBuilderService);
    }

    /// <summary>
    /// Restores the saved builder service and unhooks the events added in OnApplicationStarted.
    /// </summary>
    internal static void Detach()
    {
      // Assumes Attach ran, otherwise the cast to ProxyToolBarService fails.
      var svc = (ProxyToolBarService)Context.Get<IToolBarBuilderService>();
      var app = MainApplication.Instance;
      app.LayerModified -= svc.OnLayerModified;
      app.FindMenu("MnuTbar").ItemStateChanged -= svc.OnMenuItemChanged;
      Context.Unregister(ApplicationServices.ToolBarBuilderService);
      Context.Register(svc.cuifToolBarBuilderSvc, typeof(IToolBarBuilderService),
                       ApplicationServices.ToolBarBuilderService);
    }

    #endregion

    #region IToolBarBuilderService Members

    /// <summary>
    /// Every Add overload follows the same steps: create a plain catalog item, set its text and
    /// image, and record an action and a suggested cell. Nothing reaches the toolbar until the next
    /// layout pass.
    /// </summary>
    ToolBarItemID IToolBarBuilderService.Add(
      string name, string text, GridPosition location,
      Size buttonSize, Image image, Action action)
    {
      var svc = Context.ApplicationBuilderService;
      var tbItem = svc.CreateMenuItem(MENU2, name, null, MenuItemType.Plain);
      tbItem.Text = text;
      tbItem.Image = image;
      actions[tbItem] = new CatalogOverCuifAction(action, tbItem);
      suggPositions[tbItem] = location;
      svc.AddMenuItem(tbItem);
      // The returned ID wraps the same name given to CreateMenuItem, which Remove looks up again.
      return new ToolBarItemID(name);
    }

    ToolBarItemID IToolBarBuilderService.Add(
      string name, string text, GridPosition location, Image image, Action action)
    {
      var svc = Context.ApplicationBuilderService;
      var tbItem = svc.CreateMenuItem(MENU2, name, null, MenuItemType.Plain);
      tbItem.Text = text;
      tbItem.Image = image;
      actions[tbItem] = new CatalogOverCuifAction(action, tbItem);
      suggPositions[tbItem] = location;
      svc.AddMenuItem(tbItem);
      return new ToolBarItemID(name);
    }

    ToolBarItemID IToolBarBuilderService.Add(
      string name, string displayText, ScaledImages autoScalingImage,
      GridPosition location, Size buttonSize, Action action)
    {
      var svc = Context.ApplicationBuilderService;
      var tbItem = svc.CreateMenuItem(MENU2, name, null, MenuItemType.Plain);
      tbItem.Text = displayText;
      tbItem.Image = autoScalingImage;
      actions[tbItem] = new CatalogOverCuifAction(action, tbItem);
      suggPositions[tbItem] = location;
      svc.AddMenuItem(tbItem);
      return new ToolBarItemID(name);
    }

    ToolBarItemID IToolBarBuilderService.Add(
      string name, string displayText, ScaledImages autoScalingImage,
      GridPosition location, Action action)
    {
      var svc = Context.ApplicationBuilderService;
      var tbItem = svc.CreateMenuItem(MENU2, name, null, MenuItemType.Plain);
      tbItem.Text = displayText;
      tbItem.Image = autoScalingImage;
      actions[tbItem] = new CatalogOverCuifAction(action, tbItem);
      suggPositions[tbItem] = location;
      svc.AddMenuItem(tbItem);
      return new ToolBarItemID(name);
    }

    ToolBarItemID IToolBarBuilderService.Add(
      string name, string text, GridPosition location, Image image,
      Image pressedImage, Image disabledImage, Action action)
    {
      var svc = Context.ApplicationBuilderService;
      var tbItem = svc.CreateMenuItem(MENU2, name, null, MenuItemType.Plain);
      tbItem.Text = text;
      tbItem.Image = image;
      actions[tbItem] = new CatalogOverCuifAction(action, tbItem);
      suggPositions[tbItem] = location;
      svc.AddMenuItem(tbItem);
      return new ToolBarItemID(name);
    }

    ToolBarItemID IToolBarBuilderService.Add(
      string name, string text, GridPosition location, Image image,
      Image pressedImage, Image disabledImage, Image hoverImage, Action action)
    {
      var svc = Context.ApplicationBuilderService;
      var tbItem = svc.CreateMenuItem(MENU2, name, null, MenuItemType.Plain);
      tbItem.Text = text;
      tbItem.Image = image;
      actions[tbItem] = new CatalogOverCuifAction(action, tbItem);
      suggPositions[tbItem] = location;
      svc.AddMenuItem(tbItem);
      return new ToolBarItemID(name);
    }

    /// <summary>
    /// An unknown ID is ignored. Otherwise the bookkeeping entries go first and the catalog item is
    /// removed, so the next layout pass removes its button.
    /// </summary>
    void IToolBarBuilderService.Remove(ToolBarItemID id)
    {
      var svc = Context.ApplicationBuilderService;
      var tbItem = MainApplication.Instance.FindMenuItem(id.ToString());
      if (tbItem != null)
      {
        suggPositions.Remove(tbItem);
        actions.Remove(tbItem);
        svc.RemoveMenuItem(tbItem);
      }
    }
    #endregion

    #region Private methods

    /// <summary>
    /// Hooks the item state and layer events now that the menu exists, then lays out the toolbar
    /// once.
    /// </summary>
    private void OnApplicationStarted(object sender, EventArgs e)
    {
      var app = MainApplication.Instance;
      app.LayerModified += OnLayerModified;
      app.FindMenu("MnuTbar").ItemStateChanged += OnMenuItemChanged;
      UpdateCuifToolbar();
    }

    private void OnMenuItemChanged(object sender, MenuChangedEventArgs e)
    {
      UpdateCuifToolbar();
    }

    /// <summary>
    /// Only layer edits that list "MnuTbar" cause a new layout.
    /// </summary>
    private void OnLayerModified(object sender, ModifiedObjectsEventArgs e)
    {
      if (e.Objects.Contains(MENU2))
      {
        UpdateCuifToolbar();
      }
    }

    /// <summary>
    /// Recomputes the whole grid on each call and then applies only the differences, so repeated
    /// calls with no changes add and remove nothing.
    /// </summary>
    private void UpdateCuifToolbar()
    {
      var toolBarLayout = Context.Get<IToolBarLayoutConfigurationService>();
      int row;
      int column;
      var rows = toolBarLayout.NumberOfRows;
      var cols = toolBarLayout.NumberOfColumns;
      // One slot per cell. The grid size comes from the layout configuration, so a smaller grid
      // drops items that no longer fit.
      var finalPositions = new MenuItem[rows, cols];
      var allItems = new List<MenuItem>(MainApplication.Instance.GetAllMenuItems(MENU2));
      // Suggestions first:
      var recursing = new List<MenuItem>(allItems);
      // A suggestion counts only while its item is still in the menu and visible. Hidden items
      // keep no cell.
      foreach (var item in suggPositions.Keys)
      {
        if (allItems.Contains(item) && item.Visible)
        {
          var pos = suggPositions[item];
          row = pos.Row;
          column = pos.Column;
          // The first item (in dictionary order) to claim a cell keeps it. The losers and unplaced
          // items fall through to auto-placement. A suggestion outside the grid also falls
          // through to auto-placement.
          if (row >= 0 && row < rows && column >= 0 && column < cols &&
              finalPositions[row, column] == null)
          {
            finalPositions[row, column] = item;
            recursing.Remove(item);
          }
        }
      }
      // Auto-placement:
      row = 0;
      column = 0;
      // Invisible items are skipped. The scan position carries over between items, so cells are
      // filled left to right and then top to bottom.
      foreach (var item in recursing)
      {
        if (!item.Visible)
          continue;
        // Steps past taken cells. Example: in a 2x2 grid with (0,0) and (0,1) suggested, the first
        // auto item lands at (1,0).
        while (row < rows && finalPositions[row, column] != null)
        {
          column++;
          if (column == cols)
          {
            row++;
            column = 0;
          }
          if (row == rows)
          {
            break;
          }
        }
        // Once the scan runs past the last row, row equals rows, so this check fails and every
        // remaining item gets no cell.
        if (row >= 0 && row < rows && column >= 0 && column < cols)
        {
          finalPositions[row, column] = item;
        }
      }
      // Removing
      recursing = new List<MenuItem>(CurrentItems.Keys);
      // Removes a button if its item lost its cell, moved to another cell, or now sits outside a
      // shrunken grid. The first two checks guard the array access against cells that no longer
      // exist.
      foreach (var item in recursing)
      {
        var pos = CurrentItems[item];
        // Example: an item recorded at row 2 when rows drops to 2 fails pos.Row >= rows and is
        // removed before finalPositions is indexed.
        if (pos.Row >= rows || pos.Column >= cols || finalPositions[pos.Row, pos.Column] != item)
        {
          cuifToolBarBuilderSvc.Remove(new ToolBarItemID(item.MenuItemId.ToString()));
          CurrentItems.Remove(item);
        }
      }
      // Adding
      for (var r = 0; r < rows; r++)
      {
        for (var c = 0; c < cols; c++)
        {
          var item = finalPositions[r, c];
          GridPosition pos;
          // Only items without a current button are added. A moved item was removed above, so it
          // is added here again at its new cell.
          if (item != null && !CurrentItems.TryGetValue(item, out pos))
          {
            pos = new GridPosition(r, c);
            // scaled images property caution!
            if (item.Image is ScaledImages)
            {
            // ScaledImages goes through its own overload, and any other image is passed as Image.
            // A null or non-Image value becomes a null image.
            cuifToolBarBuilderSvc.Add(
              item.MenuItemId.ToString(),
              string.IsNullOrEmpty(item.ShortText) ? item.Text : item.ShortText,
              item.Image as ScaledImages, pos, new CuifOverCatalogAction(item));
            }
            else
            {
            cuifToolBarBuilderSvc.Add(
              item.MenuItemId.ToString(),
              string.IsNullOrEmpty(item.ShortText) ? item.Text : item.ShortText,
              pos, item.Image as Image, new CuifOverCatalogAction(item));
            }
            // Records the cell so the next pass can detect a move or removal.
            CurrentItems[item] = pos;
          }
        }
      }
      // Updates
      for (var r = 0; r < rows; r++)
      {
        for (var c = 0; c < cols; c++)
        {
          var item = finalPositions[r, c];
          if (item != null)
          {
            // State is copied on every pass, for new and existing buttons alike. Items whose
            // button cannot be found as a ToolBarItem are skipped.
            var tbItem = cuifToolBarItemSvc.GetItem(new ToolBarItemID(
                                                      item.MenuItemId.ToString()))
                         as ToolBarItem;
            if (tbItem != null)
            {
              tbItem.Enabled = item.State.Enabled;
              if (item.Type == MenuItemType.ToggleItem ||
                  item.Type == MenuItemType.CheckedItem)
              {
                // A toggled-state image that is not an Image leaves the current image in place.
                // Text is switched either way.
                object image = item.Toggled ? item.ImageToggled : item.Image;
                if (image is Image)
                {
                  tbItem.Image = image as Image;
                }
                tbItem.Text = item.Toggled ? item.TextToggled : item.Text;
                // Colors are applied only when both colors are set, since the cast to Color needs
                // whichever one is chosen to be non-null.
                if (item.BackColorToggled != null && item.BackColor != null)
                {
                  var color = (Color) (item.Toggled
                                         ? item.BackColorToggled
                                         : item.BackColor);
                  tbItem.BackColor = color;
                  tbItem.ButtonBackColor = color;
                }
              }
            }
          }
        }
      }
      // Garbage collection
      foreach (var item in new List<MenuItem>(actions.Keys))
      {
        // Keeps action and suggestion entries only for items that now have a button, so an entry
        // for an item without a cell is dropped here.
        if (!CurrentItems.ContainsKey(item))
        {
          actions.Remove(item);
        }
      }
      // Same trimming as for actions, keyed by the same catalog items.
      foreach (var item in new List<MenuItem>(suggPositions.Keys))
      {
        if (!CurrentItems.ContainsKey(item))
        {
          suggPositions.Remove(item);
        }
      }
    }
    #endregion
  }
}
