/*
 * Makes the catalog's main menu, named "MnuMain", the source for the menu bar. It registers itself
 * as both the menu browser service and the menu builder service, keeping the services it replaces.
 * Browse calls go straight to the replaced browser service. Build calls create, insert or remove
 * items in the catalog menu. Once the application has started, menu selection changes, item state
 * changes and layer edits that name the menu each rebuild the menu bar. The rebuild walks the
 * catalog tree and adds, removes, enables and checks items through the replaced services.
 * Path-style IDs such as "Home/A/B" link each catalog item to its menu bar twin.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Action=Ralsanex.Kernos.Framework.Core.Action;

namespace Ralsanex.Catalog.Cuif
{
  /// <summary>
  /// Implements both interfaces on one object, so a single instance is registered under two service
  /// keys and Detach can reach it through either.
  /// </summary>
  internal class ProxyMenuService : IMenuBrowserService, IMenuBuilderService
  {
    #region Fields

    /// <summary>
    /// Name of the catalog menu that every build call writes into and that the rebuild reads from.
    /// </summary>
    private const string MENU = "MnuMain";

    /// <summary>
    /// The services that were registered before Attach. The rebuild writes through these, never
    /// through Context, because Context resolves to this proxy once it is attached.
    /// </summary>
    private readonly IMenuItemService cuifMenuItemSvc;
    private readonly IMenuBrowserService cuifMenuBrowserSvc;
    private readonly IMenuBuilderService cuifMenuBuilderSvc;

    #endregion

    #region Ctors

    /// <summary>
    /// Reads the services still registered and subscribes to application start. The menu and layer
    /// events are hooked only in OnApplicationStarted, since the catalog menu is looked up there.
    /// </summary>
    private ProxyMenuService()
    {
      cuifMenuItemSvc = Context.Get<IMenuItemService>();
      cuifMenuBrowserSvc = Context.Get<IMenuBrowserService>();
      cuifMenuBuilderSvc = Context.Get<IMenuBuilderService>();
      Context.ApplicationService.ApplicationStarted += OnApplicationStarted;
    }

    #endregion

    #region Internal methods

    /// <summary>
    /// The proxy is built before the Unregister calls, so its fields capture the services being
    /// replaced rather than itself.
    /// </summary>
    internal static void Attach()
    {
      var svc = new ProxyMenuService();
      Context.Unregister(ApplicationServices.MenuBuilderService);
      Context.Unregister(ApplicationServices.MenuBrowserService);
      Context.Register(svc, typeof(IMenuBrowserService),
                       ApplicationServices.MenuBrowserService);
      Context.Register(svc, typeof(IMenuBuilderService),
                       ApplicationServices.MenuBuilderService);
    }

    /// <summary>
    /// Undoes Attach by unhooking the menu and layer events and registering the saved services
    /// again. It assumes Attach ran, because the cast fails if the registered browser service is
    /// not this proxy.
    /// </summary>
    internal static void Detach()
    {
      var svc = (ProxyMenuService)Context.Get<IMenuBrowserService>();
      var app = MainApplication.Instance;
      app.LayerModified -= svc.OnLayerModified;
      var mnu = app.FindMenu(MENU);
      mnu.SelectionChanged -= svc.OnMenuSelectionChanged;
      mnu.ItemStateChanged -= svc.OnMenuItemStateChanged;
      Context.Unregister(ApplicationServices.MenuBuilderService);
      Context.Unregister(ApplicationServices.MenuBrowserService);
      Context.Register(svc.cuifMenuBrowserSvc, typeof(IMenuBrowserService),
                       ApplicationServices.MenuBrowserService);
      Context.Register(svc.cuifMenuBuilderSvc, typeof(IMenuBuilderService),
                       ApplicationServices.MenuBuilderService);
    }

    #endregion

    #region IMenuBrowserService Members

    /// <summary>
    /// Navigation and the current item come entirely from the replaced browser service, so IDs
    /// returned here use its own scheme.
    /// </summary>
    MenuItemID IMenuBrowserService.CurrentMenuItemID
    {
      get { return cuifMenuBrowserSvc.CurrentMenuItemID; }
    }

    void IMenuBrowserService.NavigateBack()
    {
      cuifMenuBrowserSvc.NavigateBack();
    }

    void IMenuBrowserService.NavigateHome()
    {
      cuifMenuBrowserSvc.NavigateHome();
    }

    void IMenuBrowserService.NavigateTo(MenuItemID destinationMenuItemId)
    {
      cuifMenuBrowserSvc.NavigateTo(destinationMenuItemId);
    }

    void IMenuBrowserService.NavigateToParent(MenuItemID menuItemID)
    {
      cuifMenuBrowserSvc.NavigateToParent(menuItemID);
    }
    #endregion

    #region IMenuBuilderService Members

    /// <summary>
    /// Creates a plain item in the catalog menu and wires its Click to the given action. It returns
    /// the item's path ID, not the ID the menu bar would assign. The menu bar copy appears only on
    /// the next rebuild.
    /// </summary>
    MenuItemID IMenuBuilderService.Add(string menuItemName,
                                       string displayName,
                                       MenuItemID parentMenuItemID,
                                       Action action)
    {
      var svc = Context.ApplicationBuilderService;
      // The parent is found by the last segment of its path ID, so "Home/A/B" finds the catalog
      // item named B. A null parent makes a top-level item.
      var parentItem = parentMenuItemID == null
                         ? null
                         : MainApplication.Instance.FindMenuItem
                             (GetLastID(parentMenuItemID));
      var catItem = svc.CreateMenuItem(MENU, menuItemName, parentItem,
                                       MenuItemType.Plain);
      catItem.Click += (sender, args) => action.Execute();
      svc.AddMenuItem(catItem);
      return GetMenuItemID(catItem);
    }

    /// <summary>
    /// Same as the overload above, but with no parent, so the item is always placed at the top
    /// level.
    /// </summary>
    MenuItemID IMenuBuilderService.Add(string menuItemName, string displayName, Action action)
    {
      var svc = Context.ApplicationBuilderService;
      var catItem = svc.CreateMenuItem(MENU, menuItemName, null,
                                       MenuItemType.Plain);
      catItem.Click += (sender, args) => action.Execute();
      svc.AddMenuItem(catItem);
      return GetMenuItemID(catItem);
    }

    /// <summary>
    /// Like the parented overload with an action, but no Click handler is attached.
    /// </summary>
    MenuItemID IMenuBuilderService.Add(string menuItemName, string displayName,
                                       MenuItemID parentMenuItemID)
    {
      var svc = Context.ApplicationBuilderService;
      var parentItem = parentMenuItemID == null
                         ? null
                         : MainApplication.Instance.FindMenuItem
                             (GetLastID(parentMenuItemID));
      var catItem = svc.CreateMenuItem(MENU, menuItemName, parentItem,
                                       MenuItemType.Plain);
      svc.AddMenuItem(catItem);
      return GetMenuItemID(catItem);
    }

    MenuItemID IMenuBuilderService.Add(string menuItemName, string displayName)
    {
      var svc = Context.ApplicationBuilderService;
      var catItem = svc.CreateMenuItem(MENU, menuItemName, null,
                                       MenuItemType.Plain);
      svc.AddMenuItem(catItem);
      return GetMenuItemID(catItem);
    }

    /// <summary>
    /// Places the new item before the sibling currently at insertionIndex under the same parent,
    /// and appends it otherwise. Example: with three children, index 1 inserts before the second
    /// child, while index 3 or -1 appends at the end.
    /// </summary>
    MenuItemID IMenuBuilderService.Insert(string menuItemName, int insertionIndex,
                                          string displayName, MenuItemID parentMenuItemID,
                                          Action action)
    {
      var svc = Context.ApplicationBuilderService;
      var app = MainApplication.Instance;
      var parentItem = parentMenuItemID == null ? null :
          app.FindMenuItem(GetLastID(parentMenuItemID));
      var catItem = svc.CreateMenuItem(MENU, menuItemName, parentItem,
                                       MenuItemType.Plain);
      catItem.Click += (sender, args) => action.Execute();
      // The siblings are read after CreateMenuItem but before the item is added, so the index
      // counts only the existing children.
      var children = app.FindMenu(MENU).GetItems(parentItem);
      if (insertionIndex >= 0 && insertionIndex < children.Count())
      {
        svc.InsertMenuItem(catItem, children[insertionIndex]);
      }
      else
      {
        svc.AddMenuItem(catItem);
      }
      return GetMenuItemID(catItem);
    }

    MenuItemID IMenuBuilderService.Insert(string menuItemName, int insertionIndex,
                                          string displayName, Action action)
    {
      var svc = Context.ApplicationBuilderService;
      var catItem = svc.CreateMenuItem(MENU, menuItemName, null,
                                       MenuItemType.Plain);
      catItem.Click += (sender, args) => action.Execute();
      var children = MainApplication.Instance.FindMenu(MENU).GetItems(null);
      if (insertionIndex >= 0 && insertionIndex < children.Count())
      {
        svc.InsertMenuItem(catItem, children[insertionIndex]);
      }
      else
      {
        svc.AddMenuItem(catItem);
      }
      return GetMenuItemID(catItem);
    }

    /// <summary>
    /// An ID whose last segment matches no catalog item is silently ignored.
    /// </summary>
    void IMenuBuilderService.Remove(MenuItemID menuItemId)
    {
      var svc = Context.ApplicationBuilderService;
      var catItem = MainApplication.Instance.FindMenuItem(GetLastID(menuItemId));
      if (catItem != null)
      {
        svc.RemoveMenuItem(catItem);
      }
    }
    /// <summary>
    /// Text and alignment are not part of the catalog menu and go straight to the replaced builder
    /// service.
    /// </summary>
    string IMenuBuilderService.Text
    {
      get { return cuifMenuBuilderSvc.Text; }
      set { cuifMenuBuilderSvc.Text = value; }
    }

    ContentAlignment IMenuBuilderService.TextAlign
    {
      get { return cuifMenuBuilderSvc.TextAlign; }
      set { cuifMenuBuilderSvc.TextAlign = value; }
    }
    #endregion

    #region Private methods

    /// <summary>
    /// Hooks the menu and layer events now that the catalog menu can be found, and runs a first
    /// rebuild so the menu bar matches the menu before any change.
    /// </summary>
    private void OnApplicationStarted(object sender, EventArgs e)
    {
      var app = MainApplication.Instance;
      app.LayerModified += OnLayerModified;
      var mnu = app.FindMenu(MENU);
      mnu.SelectionChanged += OnMenuSelectionChanged;
      mnu.ItemStateChanged += OnMenuItemStateChanged;
      UpdateCuifMenu();
    }

    private void OnMenuItemStateChanged(object sender, MenuChangedEventArgs e)
    {
      UpdateCuifMenu();
    }

    private void OnMenuSelectionChanged(object sender, MenuChangedEventArgs e)
    {
      UpdateCuifMenu();
    }

    /// <summary>
    /// Layer edits touching other objects are ignored. Only a change that lists "MnuMain" triggers
    /// a rebuild.
    /// </summary>
    private void OnLayerModified(object sender, ModifiedObjectsEventArgs e)
    {
      if (e.Objects.Contains(MENU))
      {
        UpdateCuifMenu();
      }
    }

    /// <summary>
    /// Skips the sync while the menu bar does not exist, since every other level is reached from
    /// the bar's root collection.
    /// </summary>
    private void UpdateCuifMenu()
    {
      if (CuifApplication.MenuBar != null)
      {
        RecursiveUpdateCuifMenu(null, MainApplication.Instance.GetAllMenuItems(MENU));
      }
    }

    /// <summary>
    /// Syncs one level, the visible children of parentCatItem, into the matching menu bar
    /// collection, then recurses into each visible child. A null parentCatItem means the top level.
    /// Hidden items and their subtrees are left out, and any twins they have are removed as stale.
    /// </summary>
    private void RecursiveUpdateCuifMenu(MenuItem parentCatItem,
                                         IEnumerable<MenuItem> allCatItems)
    {
      var catItems = new List<MenuItem>();
      var associates = new Dictionary<MenuItem, MenuItemID>();
      // Scans the flat list of all items for direct children, so each level costs one pass over
      // the whole menu.
      foreach (var item in allCatItems)
      {
        if (item.Parent == parentCatItem && item.Visible)
        {
          catItems.Add(item);
          // Maps each visible child to its path ID, which is the key used both to spot stale twins
          // and to find existing ones.
          associates[item] = GetMenuItemID(item);
        }
      }
      MenuItemsCollection cuifItems = null;
      MenuItemID cuifParentId = null;
      if (parentCatItem == null)
      {
        // The root of the menu.
        cuifItems = ((IMenuItem)CuifApplication.MenuBar).MenuItems;
      }
      else 
      {
        // Best to reuse the IDs, otherwise the state of some items (like the check mark)
        // will not be displayed.
        cuifParentId = GetMenuItemID(parentCatItem);
        // If the parent has no twin yet, cuifItems stays null and this level is skipped. Its
        // children are still visited, but their parent twin is missing too, so they are skipped as
        // well.
        if (cuifMenuItemSvc.Contains(cuifParentId))
        {
          cuifItems = ((IMenuItem)cuifMenuItemSvc.GetMenuItem(cuifParentId)).MenuItems;
        }
      }
      if (cuifItems != null)
      {
        // Remove the items which may no longer exist.
        var toRemove = new List<ActionExecutingMenuItem>();
        var cuifItemIds = new List<MenuItemID>();
        // Only ActionExecutingMenuItem entries are matched by ID. Other entries in the collection
        // are neither removed nor counted as existing.
        foreach (var item in cuifItems)
        {
          var c = item as ActionExecutingMenuItem;
          if (c != null)
          {
            if (!associates.ContainsValue(c.MenuItemID))
            {
              toRemove.Add(c);
            }
            else
            {
              cuifItemIds.Add(c.MenuItemID);
            }
          }
        }
        foreach (var item in toRemove)
        {
          // Stale twins are removed before anything is inserted, so the positions used below count
          // only surviving items.
          cuifMenuBuilderSvc.Remove(item.MenuItemID);
        }
        // Add new items and update existing ones.
        int position = 0;
        // position is the child's index among the visible siblings. Example: if B is the second
        // visible child and has no twin, it is inserted at index 1 under the parent's twin.
        foreach (var item in catItems)
        {
          MenuItemID cuifItemId = associates[item];
          // Only missing twins are created. An existing twin is kept even if it now sits at
          // another index, which preserves its check state.
          if (!cuifItemIds.Contains(cuifItemId))
          {
            // Add new items.
            var action = new CuifOverCatalogAction(item);
            // The catalog item's own ID is passed as the new name. The lookup below assumes the
            // replaced services then answer to the path ID built by GetMenuItemID.
            var id = item.MenuItemId.ToString();
            if (cuifParentId == null)
            {
              cuifMenuBuilderSvc.Insert(id, position, item.Text, action);
            }
            else
            {
              cuifMenuBuilderSvc.Insert(id, position, item.Text, cuifParentId, action);
            }
          }
          // Runs for both new and existing twins, so Enabled and Checked follow the catalog state
          // after every rebuild.
          var cuifItem = cuifMenuItemSvc.GetMenuItem(cuifItemId)
                         as Ralsanex.Kernos.UI.Framework.Controls.MenuItem;
          if (cuifItem != null)
          {
            var state = item.State;
            cuifItem.Enabled = state.Enabled;
            // Check marks are copied only for checked and toggle items. Other twins keep whatever
            // Checked value they already have.
            if (item.Type == MenuItemType.CheckedItem ||
                item.Type == MenuItemType.ToggleItem)
            {
              cuifItem.Checked = state.Toggled;
            }
          }
          position++;
        }
      }
      // Recursion happens after this level is synced, so a new child's twin exists before its own
      // children look it up as their parent.
      foreach (var item in catItems)
      {
        RecursiveUpdateCuifMenu(item, allCatItems);
      }
    }

    /// <summary>
    /// Builds the ID by walking up the parents and prepending each ID with "/" between them.
    /// Example: item B under top-level A gives "A/B", then "Home/A/B".
    /// </summary>
    private static MenuItemID GetMenuItemID(MenuItem catItem)
    {
      var stringId = new StringBuilder();
      var work = catItem;
      while (work != null)
      {
        if (stringId.Length > 0)
        {
          stringId.Insert(0, "/");
        }
        stringId.Insert(0, work.MenuItemId.ToString());
        work = work.Parent;
      }
      stringId.Insert(0, "Home/");
      return new MenuItemID(stringId.ToString());
    }

    /// <summary>
    /// Returns the text after the last "/", so "Home/A/B" gives "B". With no "/", LastIndexOf
    /// returns -1 and the whole string is returned.
    /// </summary>
    private static string GetLastID(MenuItemID id)
    {
      var index = id.ToString().LastIndexOf('/');
      return id.ToString().Substring(index + 1);
    }
    #endregion
  }
}
