/*
 * Batches registrations of shared UI item presenter builders and applies them to a shared UI
 * layout. Callers Initialize, then Activate with a layout, which applies pending changes. Later
 * ApplyModifications calls apply further batches, Deactivate only clears the active flag, and
 * Uninitialize, allowed only when deactivated, destroys every current item. Applying builds a
 * proposed manager per view ID from current items and pending adds and lets the layout assign item
 * builders through Definelayout. It then destroys items left without a builder, updates, replaces
 * or creates the rest, and clears the pending lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
	public class SharedUILayoutManager : ISharedUILayoutRegistration,
										ISharedUILayoutController,
										ISharedUILayoutActivator,
										ISharedUILayoutInitializer
	{
		/// <summary>
		/// Pending presenter builders by view ID; Add throws on an ID already pending until the
		/// batch is applied.
		/// </summary>
		private readonly Dictionary<ViewID, ISharedUIItemPresenterBuilder> m_presenterBuildersToAdd = new Dictionary<ViewID, ISharedUIItemPresenterBuilder>();
		/// <summary>
		/// Pending removals, only for IDs not pending an add; the same ID can appear more than
		/// once.
		/// </summary>
		private readonly List<ViewID> m_presenterBuildersToRemove = new List<ViewID>();

		private readonly Dictionary<ViewID, ISharedUIItemManager> m_currentSharedUIItemManagers = new Dictionary<ViewID, ISharedUIItemManager>();

		private ISharedUILayout m_currentLayout;

		private bool m_isActive;
		private bool m_isInitialized;

		#region ISharedUILayoutActivator implementation

		void ISharedUILayoutActivator.Activate(ISharedUILayout sharedUILayout)
		{
			Guard.ThrowIfFalse(m_isInitialized, new ApplicationException("SharedUILayoutManager should be initialized before calling Activate"));
			Guard.ThrowIfParamNull(sharedUILayout, "sharedUILayout");

			m_isActive = true;
			m_currentLayout = sharedUILayout;

			// Registrations made before activation take effect here.
			ApplyModificationOnLayout();
		}

		void ISharedUILayoutActivator.Deactivate()
		{
			Guard.ThrowIfFalse(m_isActive, new ApplicationException("SharedUILayoutManager should be active before calling Deactivate"));

			// Items stay built; only further applies are blocked.
			m_isActive = false;
		}

		#endregion

		#region IInitializable implementation

		void IInitializable.Initialize()
		{
			m_isInitialized = true;
		}

		void IInitializable.Uninitialize()
		{
			Guard.ThrowIfFalse(m_isInitialized, new ApplicationException("SharedUILayoutManager should be initialized before calling Uninitialize"));
			Guard.ThrowIfTrue(m_isActive, new ApplicationException("SharedUILayoutManager should be Deactivated before calling Uninitialize"));

			// Destroys and forgets every current item; the last layout reference is kept.
			DestroyItemsBuilderFromCurrent(m_currentSharedUIItemManagers);
			m_isInitialized = false;
		}

		#endregion

		#region ISharedUILayoutController implementation

		public bool CanApplyModifications
		{
			get { return m_isActive && m_isInitialized; }
		}

		#endregion

		#region ISharedUILayoutRegistration  implementation

		IList<ViewID> ISharedUILayoutRegistration.AppliedSharedUIItemIDs
		{
			// Returns a copy, so callers cannot change the live key set.
			get { return new List<ViewID>(m_currentSharedUIItemManagers.Keys); }
		}

		void ISharedUILayoutRegistration.AddItemPresenterBuilder(ViewID id, ISharedUIItemPresenterBuilder presenterBuilder)
		{
			Guard.ThrowIfParamNull(id, "ViewId should not be null when adding a presenter builder in the SharedUIItemManager");
			Guard.ThrowIfParamNull(presenterBuilder, "PresenterBuilder should not be null when adding a presenter builder in the SharedUIItemManager");

			m_presenterBuildersToAdd.Add(id, presenterBuilder);
		}

		void ISharedUILayoutRegistration.RemoveItemPresenterBuilder(ViewID id)
		{
			Guard.ThrowIfParamNull(id, "ViewId should not be null when removing a presenter builder from the SharedUIItemManager");

			// Removing an ID still pending an add just cancels the add, so Add(A) then Remove(A)
			// before applying leaves nothing to do. Remove(A) then Add(A) leaves A in both lists,
			// so the removal pass skips it and the proposal carries the new presenter builder.
			if (m_presenterBuildersToAdd.ContainsKey(id))
			{
				m_presenterBuildersToAdd.Remove(id);
			}
			else
			{
				m_presenterBuildersToRemove.Add(id);
			}
		}

		void ISharedUILayoutRegistration.ApplyModifications()
		{
			ApplyModificationOnLayout();
		}


		#endregion

		#region Private methods

		private void ApplyModificationOnLayout()
		{
			// Example: current {A, B}, pending remove {A}, pending add {C}. A is destroyed first.
			// The proposal holds B with its item builder and presenter, and C with no item
			// builder. After Definelayout, B is destroyed if the layout left its builder null, and
			// C is created only if the layout gave it one. The second destroy pass indexes the
			// proposal by every current key, so Definelayout must keep those keys in the
			// dictionary.
			Guard.ThrowIfFalse(m_isActive, new Exception("SharedUILayoutManager should be active before applying modification on its layout"));

			//item managers to define in the layout
			var sharedUIItemManagers = new Dictionary<ViewID, ISharedUIItemManager>();

			//destroy and remove from current all the previous items that will be removed or reused
			DestroyItemsBuilderFromCurrent(m_currentSharedUIItemManagers.Where((pair) => m_presenterBuildersToRemove.Contains(pair.Key) && !m_presenterBuildersToAdd.ContainsKey(pair.Key)));

			//build a new dictionnary of all the item managers
			BuildItemManagersToDefine(ref sharedUIItemManagers);

			//call Definelayout to specifie the UI into wich manager will insert new Item
			m_currentLayout.Definelayout(ref sharedUIItemManagers);

			//destroy and remove from current all the previous items that were not redefined by the current configuration
			DestroyItemsBuilderFromCurrent(m_currentSharedUIItemManagers.Where((pair) => sharedUIItemManagers[pair.Key].ItemBuilder == null));

			//Try to update old item whe are the same (no destroy no recreate) or create new one if old was removed
			UpdateOldItemsAndCreateNew(sharedUIItemManagers);

			//empty intermediate value
			m_presenterBuildersToAdd.Clear();
			// Pending lists are cleared only at the end, so an exception earlier leaves them for
			// the next apply.
			m_presenterBuildersToRemove.Clear();
		}

		/// <summary>
		/// Proposals without an item builder are skipped. An existing item with the same item
		/// builder reference is kept and updated in place, taking the new presenter builder if it
		/// differs. A different item builder destroys the old item and creates one from the new
		/// manager, and an unseen ID is created and added.
		/// </summary>
		private void UpdateOldItemsAndCreateNew(Dictionary<ViewID, ISharedUIItemManager> sharedUIItemManagers)
		{
			foreach (var sharedUIItemManager in sharedUIItemManagers)
			{
				if (sharedUIItemManager.Value.ItemBuilder != null)
				{
					ISharedUIItemManager oldSharedUIItemManager;
					m_currentSharedUIItemManagers.TryGetValue(sharedUIItemManager.Key, out oldSharedUIItemManager);

					if (oldSharedUIItemManager != null)
					{
						if (ReferenceEquals(sharedUIItemManager.Value.ItemBuilder, m_currentSharedUIItemManagers[sharedUIItemManager.Key].ItemBuilder))
						{
							if (!ReferenceEquals(sharedUIItemManager.Value.PresenterBuilder, m_currentSharedUIItemManagers[sharedUIItemManager.Key].PresenterBuilder))
							{
								m_currentSharedUIItemManagers[sharedUIItemManager.Key].PresenterBuilder = sharedUIItemManager.Value.PresenterBuilder;
							}

							m_currentSharedUIItemManagers[sharedUIItemManager.Key].ApplyConfigurationChangesOnItem();
						}
						else
						{
							m_currentSharedUIItemManagers[sharedUIItemManager.Key].DestroyItem();
							m_currentSharedUIItemManagers[sharedUIItemManager.Key] = sharedUIItemManager.Value;
							m_currentSharedUIItemManagers[sharedUIItemManager.Key].CreateItem();
						}
					}
					else if (sharedUIItemManager.Value.ItemBuilder != null)
					{
						sharedUIItemManager.Value.CreateItem();
						m_currentSharedUIItemManagers.Add(sharedUIItemManager.Key, sharedUIItemManager.Value);
					}
				}
			}
		}

		private void BuildItemManagersToDefine(ref Dictionary<ViewID, ISharedUIItemManager> sharedUIItemManagers)
		{
			foreach (var item in m_currentSharedUIItemManagers)
			{
				// Each current item gets a fresh manager with its item builder and the pending
				// presenter builder if one exists, otherwise its current one.
				var presenter = m_presenterBuildersToAdd.ContainsKey(item.Key) ? m_presenterBuildersToAdd[item.Key] : item.Value.PresenterBuilder;
				var value = (ISharedUIItemManager)new SharedUIItemManager(item.Value.ItemBuilder, presenter);

				sharedUIItemManagers.Add(item.Key, value);
			}

			foreach (var newItem in m_presenterBuildersToAdd)
			{
				if (!m_currentSharedUIItemManagers.ContainsKey(newItem.Key))
				{
					// New IDs start without an item builder; Definelayout decides whether they get
					// one.
					var value = (ISharedUIItemManager)new SharedUIItemManager(null, newItem.Value);
					sharedUIItemManagers.Add(newItem.Key, value);
				}
			}
		}

		private void DestroyItemsBuilderFromCurrent(IEnumerable<KeyValuePair<ViewID, ISharedUIItemManager>> itemsToRemove)
		{
			// Keys are collected and removed after the loop because callers pass lazy Where
			// queries over m_currentSharedUIItemManagers, and removing during that enumeration
			// would throw.
			var keysOfItemToRemove = new List<ViewID>();
			foreach (KeyValuePair<ViewID, ISharedUIItemManager> item in itemsToRemove)
			{
				var value = item.Value;
				value.DestroyItem();
				value.ItemBuilder = null;
				keysOfItemToRemove.Add(item.Key);
			}

			foreach (var key in keysOfItemToRemove)
			{
				m_currentSharedUIItemManagers.Remove(key);
			}
		}

		#endregion
	}
}
