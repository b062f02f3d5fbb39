/*
 * Base for layouts that decide which shared UI items a screen supports and give each one a
 * suitable builder. For each ViewID, derived classes register one delegate that creates a builder
 * and one that configures it. Definelayout then walks the screen's managers: it reuses or replaces
 * each manager's builder, configures it and hands it the manager's presenter builder. Managers
 * whose ViewID is not registered lose their builder. ResetLayout runs first on every call as a
 * hook for derived classes.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
    public abstract class SharedUILayout : ISharedUILayout
    {
        #region ISharedUILayout

        void ISharedUILayout.Definelayout(ref Dictionary<ViewID, ISharedUIItemManager> sharedUIItemManagers)
        {
            // Runs before any manager is touched. It does not clear the registrations, so items
            // registered earlier stay supported.
            ResetLayout();

            foreach (KeyValuePair<ViewID, ISharedUIItemManager> kvp in sharedUIItemManagers)
            {
                ViewID viewID = kvp.Key;
                ISharedUIItemManager sharedUIItemManager = kvp.Value;
                
                ISharedUIItemBuilderInfo builderInfo;
                bool supported = TryGetSharedUIItemBuilderManager(viewID, out builderInfo);
                
                if (supported)
                {
                    // Keeps an existing builder only if it implements the generic builder
                    // interface recorded at registration; otherwise a new builder comes from the
                    // creator delegate.
                    if (sharedUIItemManager.ItemBuilder == null || (sharedUIItemManager.ItemBuilder != null && !builderInfo.IsBuilderCompatible(sharedUIItemManager.ItemBuilder)))
                    {
                        sharedUIItemManager.ItemBuilder = builderInfo.CreateItemBuilder();
                    }
                    
                    // Configuration and presenter setup run on every call, for kept and new
                    // builders alike, so repeated Definelayout calls apply the settings again.
                    builderInfo.ConfigureItemBuilder(sharedUIItemManager.ItemBuilder);
                    sharedUIItemManager.SetPresenterBuilderOnItem();
                }
                else
                {
                    // Unsupported views get a null builder, so later create, destroy and
                    // configuration requests on their manager fail its guard checks.
                    sharedUIItemManager.ItemBuilder = null;
                }
            }
        }

        private readonly Dictionary<ViewID, ISharedUIItemBuilderInfo> m_supportedSharedUIItemBuilderManagers = new Dictionary<ViewID, ISharedUIItemBuilderInfo>();

        private bool TryGetSharedUIItemBuilderManager(ViewID id, out ISharedUIItemBuilderInfo itemBuilderInfo)
        {
            return m_supportedSharedUIItemBuilderManagers.TryGetValue(id, out itemBuilderInfo);
        }
        #endregion

        // Generic methods for the derived classes
        #region Support methods
        protected delegate ISharedUIItemBuilder<TSharedUIItem, TSharedUIItemConfiguration> SharedUIItemBuilderCreatorDelegate<TSharedUIItem, TSharedUIItemConfiguration>()
            where TSharedUIItem : class, ISharedUIItem<TSharedUIItemConfiguration>
            where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration;

        protected delegate void SharedUIItemBuilderConfiguratorDelegate<TSharedUIItemConfiguration>(ISharedUIItemBuilderConfiguration<TSharedUIItemConfiguration> itemBuilderConfiguration)
            where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration;

        /// <summary>
        /// Records the builder interface type for TSharedUIItem and TSharedUIItemConfiguration
        /// together with both delegates. Dictionary.Add throws ArgumentException if the same ViewID
        /// is registered twice.
        /// </summary>
        protected void RegisterItem<TSharedUIItem, TSharedUIItemConfiguration>(ViewID id, SharedUIItemBuilderCreatorDelegate<TSharedUIItem, TSharedUIItemConfiguration> itemBuilderCreatorDelegate, SharedUIItemBuilderConfiguratorDelegate<TSharedUIItemConfiguration> itemBuilderConfiguratorDelegate)
            where TSharedUIItem : class, ISharedUIItem<TSharedUIItemConfiguration>
            where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration
        {
            SharedUIItemBuilderInfo<TSharedUIItem, TSharedUIItemConfiguration> itemInfo = new SharedUIItemBuilderInfo<TSharedUIItem, TSharedUIItemConfiguration>(typeof(ISharedUIItemBuilder<TSharedUIItem, TSharedUIItemConfiguration>), itemBuilderCreatorDelegate, itemBuilderConfiguratorDelegate);
            m_supportedSharedUIItemBuilderManagers.Add(id, itemInfo);
        }
        /// <summary>
        /// A non-generic view of a registration, so entries with different type arguments can share
        /// one dictionary.
        /// </summary>
        private interface ISharedUIItemBuilderInfo
        {
            ISharedUIItemBuilder CreateItemBuilder();
            void ConfigureItemBuilder(ISharedUIItemBuilder itemBuilderController);
            bool IsBuilderCompatible(ISharedUIItemBuilder itemBuilderController);
        }
        private sealed class SharedUIItemBuilderInfo<TSharedUIItem, TSharedUIItemConfiguration> : ISharedUIItemBuilderInfo
            where TSharedUIItem : class, ISharedUIItem<TSharedUIItemConfiguration>
            where TSharedUIItemConfiguration : class, ISharedUIItemConfiguration
        {
            private Type TypeOfItemBuilder { get; set; }
            private SharedUIItemBuilderCreatorDelegate<TSharedUIItem, TSharedUIItemConfiguration> ItemBuilderCreatorDelegate { get; set; }
            private SharedUIItemBuilderConfiguratorDelegate<TSharedUIItemConfiguration> ItemBuilderConfiguratorDelegate { get; set; }
            internal SharedUIItemBuilderInfo(Type typeOfItemBuilder, 
                                             SharedUIItemBuilderCreatorDelegate<TSharedUIItem, 
                                             TSharedUIItemConfiguration> itemBuilderCreatorDelegate, 
                                             SharedUIItemBuilderConfiguratorDelegate<TSharedUIItemConfiguration> itemBuilderConfiguratorDelegate)
            {
                TypeOfItemBuilder = typeOfItemBuilder;
                ItemBuilderCreatorDelegate = itemBuilderCreatorDelegate;
                ItemBuilderConfiguratorDelegate = itemBuilderConfiguratorDelegate;
            }
            #region ISharedUIItemBuilderInfo
            ISharedUIItemBuilder SharedUILayout.ISharedUIItemBuilderInfo.CreateItemBuilder()
            {
                return ItemBuilderCreatorDelegate();
            }
            void SharedUILayout.ISharedUIItemBuilderInfo.ConfigureItemBuilder(ISharedUIItemBuilder itemBuilderController)
            {
                // The as-cast passes null to the configurator if the builder lacks the matching
                // configuration interface.
                ItemBuilderConfiguratorDelegate(itemBuilderController as ISharedUIItemBuilderConfiguration<TSharedUIItemConfiguration>);
            }
            bool SharedUILayout.ISharedUIItemBuilderInfo.IsBuilderCompatible(ISharedUIItemBuilder itemBuilder)
            {
                // True when the builder's runtime type implements
                // ISharedUIItemBuilder<TSharedUIItem, TSharedUIItemConfiguration>; Definelayout
                // calls this only with a non-null builder.
                return TypeOfItemBuilder.IsAssignableFrom(itemBuilder.GetType());
            }
            #endregion
        }

        /// <summary>
        /// Empty by default; it is called at the start of each Definelayout.
        /// </summary>
        protected virtual void ResetLayout()
        {
        }
        #endregion
    }
}
