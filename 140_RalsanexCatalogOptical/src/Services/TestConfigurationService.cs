/*
 * Keeps two registries: configuration providers and view providers keyed by element type.
 * Configuration providers sit in an ordered list that GetRootProvider hands to a
 * ListTestConfigProvider as a single root. A view provider is found for an element by its exact
 * runtime type first, then by any registered type the element is assignable to. ReleaseAllViews
 * forwards to every registered view provider.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Views;
using Ralsanex.Catalog.Optical.Views.Elements;
using Ralsanex.Catalog.Optical.Model.Elements;

namespace Ralsanex.Catalog.Optical.Services
{
    public class TestConfigurationService
    {
        private readonly List<ITestConfigurationProvider> _testConfigurationProviders;
        private readonly Dictionary<Type, ITestConfigurationViewProvider> _testConfigurationViewProviders;

        /// <summary>
        /// Starts as ApplyMode.Next; the shown service only stores it and never reads it.
        /// </summary>
        public ApplyMode LastUsedMode { get; set; }

        public TestConfigurationService()
        {
            _testConfigurationProviders = new List<ITestConfigurationProvider>();
            _testConfigurationViewProviders = new Dictionary<Type, ITestConfigurationViewProvider>();
            LastUsedMode = ApplyMode.Next;
        }

        #region Methods

        /// <summary>
        /// The list allows duplicates, so adding the same provider twice puts it twice in the list
        /// given to the root provider.
        /// </summary>
        public void AddProvider(ITestConfigurationProvider provider)
        {
            _testConfigurationProviders.Add(provider);
        }

        /// <summary>
        /// Removes only the first occurrence; an absent provider is ignored.
        /// </summary>
        public void RemoveProvider(ITestConfigurationProvider provider)
        {
            _testConfigurationProviders.Remove(provider);
        }

        public ITestConfigurationProvider GetRootProvider()
        {
            return new ListTestConfigProvider(_testConfigurationProviders);
        }

        /// <summary>
        /// The indexer assignment replaces any provider already registered for the same type
        /// instead of throwing.
        /// </summary>
        public void AddViewProvider(ITestConfigurationViewProvider provider, Type elementType)
        {
            _testConfigurationViewProviders[elementType] = provider;
        }

        public void RemoveViewProvider(Type elementType)
        {
            if (!_testConfigurationViewProviders.ContainsKey(elementType))
                return;
            _testConfigurationViewProviders.Remove(elementType);
        }

        /// <summary>
        /// The element must not be null, since its runtime type is read. Example: with providers
        /// registered for a base class and for an interface, a derived element with no exact entry
        /// gets whichever of the two the dictionary enumeration reaches first.
        /// </summary>
        public ITestConfigurationViewProvider GetViewProvider(IElement element)
        {
            ITestConfigurationViewProvider viewProvider;
            if (_testConfigurationViewProviders.TryGetValue(element.GetType(), out viewProvider))
                return viewProvider;

            foreach (var kvp in _testConfigurationViewProviders)
            {
                if (kvp.Key.IsInstanceOfType(element))
                    return kvp.Value;
            }

            // Neither an exact nor an assignable type matched, so callers must handle null.
            return null;
        }

        public void ReleaseAllViews()
        {
            foreach (var provider in _testConfigurationViewProviders.Values)
            {
                provider.ReleaseAllViews();
            }
        }

        #endregion
    }
}
